/*
 * Reference style: A1 is 1, R1C1 is 2; 0 has no name.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadRefStyle : int
    {
        SS_REFSTYLE_A1 = 1,
        SS_REFSTYLE_R1C1 = 2,
    }
}
