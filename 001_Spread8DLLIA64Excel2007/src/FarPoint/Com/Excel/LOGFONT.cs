/*
 * Mirrors the Win32 LOGFONT field for field. Sequential layout makes the field order the memory
 * order, so reordering or inserting fields breaks the native layout.
 */
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// The Win32 LOGFONT that System.Drawing.Font.ToLogFont fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal class LOGFONT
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
        /// Under CharSet.Auto this is 32 wide characters on Windows, and FPLOGFONT marshals the
        /// copied name as 32 ANSI bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }
}
