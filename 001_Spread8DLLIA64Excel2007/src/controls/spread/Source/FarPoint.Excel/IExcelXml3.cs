namespace FarPoint.Excel
{
    /// <summary>
    /// Optional interface of a workbook that takes the pictures of a VML drawing as shapes.
    /// </summary>
    public interface IExcelXml3
    {
        void ExcelAddPictShape(short sheet, ExcelPictShape shape);
    }
}
