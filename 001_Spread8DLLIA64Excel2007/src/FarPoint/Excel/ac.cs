namespace FarPoint.Excel
{
    /// <summary>
    /// The flag byte of an OfficeArtCOLORREF (MS-ODRAW 2.2.2): how the other three bytes name the colour.
    /// a: RGB, b: fPaletteIndex, c: fPaletteRGB, d: fSystemRGB, e: fSchemeIndex (an index into the workbook palette), f: fSysIndex.
    /// </summary>
    internal enum ac
    {
        a = 0x00,
        b = 0x01,
        c = 0x02,
        d = 0x04,
        e = 0x08,
        f = 0x10
    }
}
