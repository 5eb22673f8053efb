/*
 * Holds a font in the ANSI LOGFONT layout that SSSetLogFont and SSSetLogFontRange take by pointer.
 * The copying constructor moves all fourteen fields one for one from a LOGFONT, whose face name
 * may be wide under CharSet.Auto, so it leaves here as 8-bit characters.
 */
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// A font as the Spread control takes and gives it (the Win32 LOGFONTA layout).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal class FPLOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// This is an inline 32-byte buffer under ANSI, so a name longer than 31 characters is cut
        /// to fit, leaving room for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;

        /// <summary>
        /// Leaves every field zero and the face name null. Marshaling a class back from native
        /// memory needs a parameterless constructor.
        /// </summary>
        public FPLOGFONT()
        {
        }

        public FPLOGFONT(LOGFONT lf)
        {
            lfHeight = lf.lfHeight;
            lfWidth = lf.lfWidth;
            lfEscapement = lf.lfEscapement;
            lfOrientation = lf.lfOrientation;
            lfWeight = lf.lfWeight;
            lfItalic = lf.lfItalic;
            lfUnderline = lf.lfUnderline;
            lfStrikeOut = lf.lfStrikeOut;
            lfCharSet = lf.lfCharSet;
            lfOutPrecision = lf.lfOutPrecision;
            lfClipPrecision = lf.lfClipPrecision;
            lfQuality = lf.lfQuality;
            lfPitchAndFamily = lf.lfPitchAndFamily;
            lfFaceName = lf.lfFaceName;
        }
    }
}
