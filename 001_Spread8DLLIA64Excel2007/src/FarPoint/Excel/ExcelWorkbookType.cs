namespace FarPoint.Excel
{
    /// <summary>
    /// The file format of the workbook being opened.
    /// </summary>
    public enum ExcelWorkbookType
    {
        None,
        BIFF,
        OOXML
    }
}
