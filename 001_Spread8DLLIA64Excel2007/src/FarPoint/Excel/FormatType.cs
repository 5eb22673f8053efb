namespace FarPoint.Excel
{
    /// <summary>
    /// The kind of number format a cell format carries.
    /// </summary>
    public enum FormatType
    {
        General
    }
}
