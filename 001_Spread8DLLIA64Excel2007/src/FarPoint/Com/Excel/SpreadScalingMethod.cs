/*
 * Print scaling method stored as a short, two bytes when marshaled.
 */
namespace FarPoint.Com.Excel
{
    internal enum SpreadScalingMethod : short
    {
        SS_PRINTSCALINGMETHOD_NONE = 0,
        SS_PRINTSCALINGMETHOD_SMARTPRINT = 1,
    }
}
