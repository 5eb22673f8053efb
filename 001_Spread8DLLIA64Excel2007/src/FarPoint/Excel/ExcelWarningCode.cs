namespace FarPoint.Excel
{
    /// <summary>
    /// The kind of an ExcelWarning.
    /// </summary>
    public enum ExcelWarningCode
    {
        General,
        CannotOpen
    }
}
