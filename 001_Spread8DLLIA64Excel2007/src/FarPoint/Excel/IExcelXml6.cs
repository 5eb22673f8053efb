namespace FarPoint.Excel
{
    /// <summary>
    /// Optional interface of a workbook that converts a column or row index plus an offset into the offset a VML
    /// anchor stores.
    /// </summary>
    public interface IExcelXml6
    {
        int ExcelGetOffset(short sheet, int index, double offset, bool isRowOffset);
    }
}
