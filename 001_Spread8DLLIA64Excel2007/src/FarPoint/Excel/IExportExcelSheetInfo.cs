namespace FarPoint.Excel
{
    /// <summary>
    /// The sheet a <see cref="FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Worksheet"/> is written from
    /// (its <c>sheetInfo</c> field); it names the source, no member is called through it.
    /// </summary>
    internal interface IExportExcelSheetInfo
    {
    }
}
