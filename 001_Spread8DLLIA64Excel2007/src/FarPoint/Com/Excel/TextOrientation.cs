namespace FarPoint.Com.Excel
{
    /// <summary>
    /// Text orientation of a cell; the values are the SSS_TEXTORIENT_* style bits shifted right by 24.
    /// </summary>
    internal enum TextOrientation : int
    {
        VertLTR = 1,
        Down = 2,
        Up = 3,
        Invert = 4,
        VertRTL = 5,
    }
}
