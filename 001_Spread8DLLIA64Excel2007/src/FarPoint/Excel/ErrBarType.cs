namespace FarPoint.Excel
{
    /// <summary>
    /// The source of an error bar's values (MS-XLS 2.4.279 SerAuxErrBar, ebsrc).
    /// </summary>
    public enum ErrBarType : byte
    {
        Percentage = 0x01,
        FixedValue = 0x02,
        StandardDeviation = 0x03,
        Custom = 0x04,
        StandardError = 0x05
    }
}
