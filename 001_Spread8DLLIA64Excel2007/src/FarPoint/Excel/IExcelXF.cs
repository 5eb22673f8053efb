/*
 * Describes a cell format as read/write properties, with flags such as BorderSet, IsBackSet and
 * IsFontSet alongside the values they qualify. Border styles and colours move as whole arrays
 * through Get and Set method pairs rather than through properties.
 */
using System.Drawing;

namespace FarPoint.Excel
{
    /// <summary>
    /// A cell format (the XF structure of MS-XLS).
    /// </summary>
    public interface IExcelXF
    {
        Font Font { get; set; }
        short FontID { get; set; }
        short FormatID { get; set; }
        string Format { get; set; }
        bool Locked { get; set; }
        bool Hidden { get; set; }
        bool L123Prefix { get; set; }
        byte AlignHorz { get; set; }
        byte AlignVert { get; set; }
        bool Wrap { get; set; }
        bool JustLast { get; set; }
        byte Rotation { get; set; }
        byte Indent { get; set; }
        bool ShrinkToFit { get; set; }
        bool MergeCell { get; set; }
        byte ReadingOrder { get; set; }
        bool BorderSet { get; set; }
        /// <summary>
        /// Returns and accepts one whole array per call; the number of entries is left to the
        /// implementation.
        /// </summary>
        int[] GetBorderStyle();
        void SetBorderStyle(int[] styles);
        Color[] GetBorderColor();
        void SetBorderColor(Color[] colors);
        Color BackBackColor { get; set; }
        Color BackForeColor { get; set; }
        bool IsBackSet { get; set; }
        bool IsFontSet { get; set; }
        Color ForeColor { get; set; }
    }
}
