namespace FarPoint.Excel
{
    /// <summary>
    /// The product a reader or writer belongs to.
    /// </summary>
    public enum SupportedProduct
    {
        SpreadWin,
        SpreadWeb,
        Document,
        ExcelApi,
        excel
    }
}
