namespace FarPoint.Excel
{
    /// <summary>
    /// Why an ExcelException was thrown.
    /// </summary>
    public enum ExcelExceptionCode
    {
        Unknown,
        SharingViolation,
        IncorrectPassword,
        BiffStreamError,
        NotStructuredStorage
    }
}
