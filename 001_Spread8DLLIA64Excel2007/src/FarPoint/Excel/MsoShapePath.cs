namespace FarPoint.Excel
{
    /// <summary>
    /// Shape path kinds (MSOSHAPEPATH, MS-ODRAW 2.4.28).
    /// </summary>
    public enum MsoShapePath
    {
        MSO_SHAPE_LINES_CLOSED = 1
    }
}
