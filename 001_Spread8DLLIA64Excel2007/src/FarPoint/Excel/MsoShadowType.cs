namespace FarPoint.Excel
{
    /// <summary>
    /// Shadow types (MSOSHADOWTYPE, MS-ODRAW 2.4.27); OUTER is msoshadowOffset, the default.
    /// </summary>
    public enum MsoShadowType
    {
        OUTER = 0
    }
}
