/*
 * Bit flags for grid lines; they combine, e.g. HORIZONTAL | VERTICAL gives 3.
 */
namespace FarPoint.Com.Excel
{
    [System.Flags()]
    internal enum SpreadGridType : int
    {
        SS_GRID_HORIZONTAL = 0x01,
        SS_GRID_VERTICAL = 0x02,
        SS_GRID_SOLID = 0x04,
    }
}
