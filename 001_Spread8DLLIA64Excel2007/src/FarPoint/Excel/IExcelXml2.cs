namespace FarPoint.Excel
{
    /// <summary>
    /// Optional interface of a workbook that converts a column or row index plus an offset into a position, and an
    /// error text into its value.
    /// </summary>
    public interface IExcelXml2
    {
        double ExcelGetBasedIndexPosition(short sheet, int index, int offset, bool isRow);
        object GetErrorValue(string error);
    }
}
