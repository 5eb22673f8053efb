namespace FarPoint.Excel
{
    /// <summary>
    /// The flag byte of an OfficeArtCOLORREF (MS-ODRAW 2.2.2): how the other three bytes name the colour.
    /// Rgb: plain RGB; the others are the flags fPaletteIndex, fPaletteRGB, fSystemRGB, fSchemeIndex (an index into the workbook palette), fSysIndex.
    /// </summary>
    internal enum OfficeArtColorType
    {
        Rgb = 0x00,
        PaletteIndex = 0x01,
        PaletteRgb = 0x02,
        SystemRgb = 0x04,
        SchemeIndex = 0x08,
        SysIndex = 0x10
    }
}
