/*
 * Print orientation held in a 16-bit short; DEFAULT is 0.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadOrientation : short
    {
        SS_PRINTORIENT_DEFAULT = 0,
        SS_PRINTORIENT_PORTRAIT = 1,
        SS_PRINTORIENT_LANDSCAPE = 2,
    }
}
