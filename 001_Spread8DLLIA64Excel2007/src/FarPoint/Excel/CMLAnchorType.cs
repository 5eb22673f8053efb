namespace FarPoint.Excel
{
    /// <summary>
    /// Line end decorations (MSOLINEEND, MS-ODRAW 2.4.19).
    /// </summary>
    public enum CMLAnchorType
    {
        None = 0,
        Arrow = 1,
        Stealth = 2,
        Diamond = 3,
        Oval = 4,
        Open = 5
    }
}
