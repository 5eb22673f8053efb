using System.Drawing;

namespace FarPoint.Excel
{
    internal static class Util
    {
        // Excel's background when a shape has no fill or no line: nothing drawn, as the Spread control's Transparent
        public static Color DEFAULT_EXCEL_BG = Color.Transparent;

        // A colour as a comparable key: its ARGB value, so that equal colours from names and from numbers match
        public static int GetColorKey(Color color)
        {
            return color.ToArgb();
        }
    }
}
