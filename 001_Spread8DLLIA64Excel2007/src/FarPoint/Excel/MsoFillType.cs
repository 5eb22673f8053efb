/*
 * Lists the eight fill types as MSOFILLTYPE values 0 to 7, from solid through scaled shade.
 */
namespace FarPoint.Excel
{
    /// <summary>
    /// Fill types (MSOFILLTYPE, MS-ODRAW 2.4.11).
    /// </summary>
    public enum MsoFillType
    {
        MSO_FILL_SOLID = 0,
        MSO_FILL_PATTERN = 1,
        MSO_FILL_TEXTURE = 2,
        MSO_FILL_PICTURE = 3,
        MSO_FILL_SHADE = 4,
        MSO_FILL_SHADE_CENTER = 5,
        MSO_FILL_SHADE_SHAPE = 6,
        MSO_FILL_SHADE_SCALE = 7
    }
}
