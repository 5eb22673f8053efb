namespace FarPoint.Excel
{
    /// <summary>
    /// Date axis units (MS-XLS 2.5.39).
    /// </summary>
    public enum DateUnit : ushort
    {
        Days = 0,
        Months = 1,
        Years = 2
    }
}
