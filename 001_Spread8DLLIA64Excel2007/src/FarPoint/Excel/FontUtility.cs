/*
 * Tests whether a font name is installed by asking GDI+ to create a font family for it, freeing
 * the native family on success.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
#pragma warning disable 1592

namespace FarPoint.Excel
{
    internal static class FontUtility
    {
        [DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "GdipCreateFontFamilyFromName", SetLastError = true)]
        private static extern int GdipCreateFontFamilyFromName(String name, HandleRef fontCollection, out IntPtr fontfamily);

        [DllImport("gdiplus.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "GdipDeleteFontFamily", SetLastError = true)]
        private static extern int GdipDeleteFontFamily(IntPtr fontfamily);

        public static bool FontExists(String fontName)
        {
            IntPtr fontFamily = IntPtr.Zero;
            IntPtr zero = IntPtr.Zero;
            // A null collection handle makes GDI+ search the installed fonts.
            int retVal = GdipCreateFontFamilyFromName(fontName, new HandleRef(null, zero), out fontFamily);

            // Any nonzero GDI+ status counts as a missing font.
            if (retVal != 0)
                return false;
            // Only success yields a handle to free.
            GdipDeleteFontFamily(fontFamily);

            return true;
        }
    }
}
