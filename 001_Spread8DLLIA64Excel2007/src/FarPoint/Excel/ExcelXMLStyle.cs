/*
 * Holds one cell format as plain fields behind get/set properties, which store and return values
 * with no checks or conversion. Each Reset method puts one field back to its initial value, so
 * after a reset the field reads as it did on a new instance: Color.Empty for the colours, null for
 * the strings and the border, false for the flags and 0 for the numbers. Font is the only field
 * with no Reset method.
 */
using System.Drawing;

namespace FarPoint.Excel
{
    /// <summary>
    /// A cell format (an xf of styles.xml) as the OOXML reader hands it to <see cref="IExcelXml.ExcelSetStyle"/>.
    /// Alignments and rotation keep their ST_* names and values; each Reset method clears one setting.
    /// </summary>
    public class ExcelXMLStyle
    {
        /// <summary>
        /// Color.Empty, not black, marks a colour the format does not set; ResetBackColor and
        /// ResetForeColor restore it.
        /// </summary>
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        /// <summary>
        /// Null means the alignment is not given; no parsing happens here, so the text stays
        /// exactly as it was assigned.
        /// </summary>
        private string horizontalAlignment;
        private string verticalAlignment;
        private string rotation;
        private bool wrap;
        private int indent;
        private bool shrinkToFit;
        private bool protect;
        private Border border;
        /// <summary>
        /// Both the number format id and its format code are kept, and nothing here keeps them
        /// consistent with each other; 0 is both the default and the reset value.
        /// </summary>
        private short numFormatId;
        private string formatCode;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public string HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; }
        }

        public string VerticalAlignment
        {
            get { return verticalAlignment; }
            set { verticalAlignment = value; }
        }

        public string Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public bool Wrap
        {
            get { return wrap; }
            set { wrap = value; }
        }

        public int Indent
        {
            get { return indent; }
            set { indent = value; }
        }

        public bool ShrinkToFit
        {
            get { return shrinkToFit; }
            set { shrinkToFit = value; }
        }

        public bool Protect
        {
            get { return protect; }
            set { protect = value; }
        }

        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

        public short NumFormatId
        {
            get { return numFormatId; }
            set { numFormatId = value; }
        }

        public string FormatCode
        {
            get { return formatCode; }
            set { formatCode = value; }
        }

        public void ResetBackColor() { backColor = Color.Empty; }

        public void ResetForeColor() { foreColor = Color.Empty; }

        public void ResetHorzAlign() { horizontalAlignment = null; }

        public void ResetVertAlign() { verticalAlignment = null; }

        public void ResetRotation() { rotation = null; }

        public void ResetWrap() { wrap = false; }

        public void ResetIndent() { indent = 0; }

        public void ResetShrinkToFit() { shrinkToFit = false; }

        public void ResetProtect() { protect = false; }

        public void ResetBorder() { border = null; }

        public void ResetNumFormatId() { numFormatId = 0; }

        public void ResetFormatCode() { formatCode = null; }
    }
}
