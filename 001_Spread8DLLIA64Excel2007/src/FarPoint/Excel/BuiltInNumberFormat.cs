using System.Collections.Generic;

namespace FarPoint.Excel
{
    /// <summary>
    /// The built-in number formats of SpreadsheetML (ECMA-376 Part 1, 18.8.30 numFmt): the id a format code has
    /// when it is one of them, as the chart reader passes it with an axis's c:numFmt.
    /// </summary>
    internal static class BuiltInNumberFormat
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>
        {
            { "General", 0 }, { "0", 1 }, { "0.00", 2 }, { "#,##0", 3 }, { "#,##0.00", 4 }, { "0%", 9 }, { "0.00%", 10 },
            { "0.00E+00", 11 }, { "# ?/?", 12 }, { "# ??/??", 13 }, { "mm-dd-yy", 14 }, { "m/d/yyyy", 14 }, { "d-mmm-yy", 15 },
            { "d-mmm-yyyy", 15 }, { "d-mmm", 16 }, { "mmm-yy", 17 }, { "mmm-yyyy", 17 }, { "h:mm AM/PM", 18 }, { "h:mm:ss AM/PM", 19 },
            { "h:mm", 20 }, { "h:mm:ss", 21 }, { "m/d/yy h:mm", 22 }, { "m/d/yyyy h:mm", 22 }, { "#,##0 ;(#,##0)", 37 },
            { "#,##0 ;[Red](#,##0)", 38 }, { "#,##0.00;(#,##0.00)", 39 }, { "#,##0.00;[Red](#,##0.00)", 40 }, { "mm:ss", 45 },
            { "[h]:mm:ss", 46 }, { "mmss.0", 47 }, { "mm:ss.0", 47 }, { "##0.0E+0", 48 }, { "@", 49 }
        };

        /// <summary>The built-in id of a format code, or -1 when it is not built in.</summary>
        public static int GetId(string formatCode)
        {
            int id;
            return formatCode != null && ids.TryGetValue(formatCode, out id) ? id : -1;
        }
    }
}
