using System;
using System.Drawing;
using System.Drawing.Text;

namespace FarPoint.Excel
{
    /// <summary>The fonts installed on this machine.</summary>
    internal static class ExcelFontUtility
    {
        /// <summary>Whether a font family of that name is installed (names compare without case).</summary>
        public static bool IsFontInstalled(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            using (var fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                {
                    if (string.Equals(family.Name, name, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }
    }
}
