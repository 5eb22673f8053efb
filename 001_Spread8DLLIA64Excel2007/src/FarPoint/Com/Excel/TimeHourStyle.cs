/*
 * Hour style for times: Hour12 is 0, Hour24 is 1.
 */
namespace FarPoint.Com.Excel
{
    internal enum TimeHourStyle : int
    {
        Hour12 = 0,
        Hour24 = 1,
    }
}
