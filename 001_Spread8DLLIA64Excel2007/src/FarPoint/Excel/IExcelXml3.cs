namespace FarPoint.Excel
{
    /// <summary>
    /// Optional interface of a workbook that takes the pictures of a sheet's VML drawing (camera and formula pictures).
    /// </summary>
    public interface IExcelXml3
    {
        bool ExcelAddPictShape(short sheet, ExcelPictShape shape);
    }
}
