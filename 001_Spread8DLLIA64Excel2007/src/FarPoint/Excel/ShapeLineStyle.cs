namespace FarPoint.Excel
{
    /// <summary>
    /// Line dashing (MSOLINEDASHING, MS-ODRAW 2.4.17), under the names ExcelShape uses.
    /// </summary>
    public enum ShapeLineStyle
    {
        msolineSolid = 0,
        msolineDash = 1,
        msolineDot = 2,
        msolineDashSys = 3,
        msolineDashDot = 4,
        msolineDotSysGEL = 5,
        msolineDashGEL = 6,
        msolineLongDashSys = 7,
        msolineDashDotGEL = 8,
        msolineLongDashDotSys = 9,
        msolineLongDashDotGEL = 10
    }
}
