/*
 * Vertical alignment values, numbered 0 for top through 2 for bottom.
 */
namespace FarPoint.Com.Excel
{
    internal enum VerticalAlignment : int
    {
        Top = 0,
        Middle = 1,
        Bottom = 2,
    }
}
