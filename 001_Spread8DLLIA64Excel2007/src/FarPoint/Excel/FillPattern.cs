namespace FarPoint.Excel
{
    /// <summary>
    /// Cell fill patterns, with the values of MS-XLS FillPattern (fls).
    /// </summary>
    public enum FillPattern
    {
        NoFill = 0,
        Solid = 1
    }
}
