namespace FarPoint.Com.Excel
{
    /// <summary>
    /// The first coordinate of the axis model keys of DataArea.
    /// </summary>
    internal enum AxisName : int
    {
        Column = 0,
        Row = 1,
    }
}
