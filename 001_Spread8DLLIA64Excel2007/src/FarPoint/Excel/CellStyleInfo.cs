/*
 * Holds the formatting of one cell as private fields behind Get/Set pairs: wrap, shrink-to-fit,
 * locked and hidden flags, text orientation, indent and vertical type, font, fore colour, four
 * borders and a fill. Nothing is computed here; each getter returns what its matching setter last
 * stored, or the field's starting value if that setter was never called. The class also implements
 * ITextOrientation through explicit members that forward to the vertical-type and text-indent
 * accessors, so code holding only the interface reads and writes the same fields.
 */
namespace FarPoint.Excel
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class CellStyleInfo : ITextOrientation
    {
        private bool _bWrap;
        /// <summary>
        /// Shrink-to-fit and locked start true, while wrap and hidden start false, so a new
        /// instance already reports a shrinking, locked cell.
        /// </summary>
        private bool _bShrinkToFit = true;
        private bool _bLocked = true;
        /// <summary>
        /// An orientation that was never set reads as -1, a value distinct from 0.
        /// </summary>
        private short _ExcelTextOrientation = -1;
        /// <summary>
        /// Stays null until SetFont is called.
        /// </summary>
        private Font _font;
        /// <summary>
        /// Color is a struct, so until SetForeColor is called this holds default(Color), which
        /// equals Color.Empty.
        /// </summary>
        private Color _iForeColor;
        private BorderInfo _topBorder;
        private BorderInfo _bottomBorder;
        private BorderInfo _leftBorder;
        private BorderInfo _rightBorder;
        private bool _bHidden;
        private FillInfo _fillInfo;
        private int _iTextIndent;
        /// <summary>
        /// Starts at the enum's zero value until set.
        /// </summary>
        private TextVerticalType _textVerticalType;

        [SpecialName]
        public TextVerticalType GetTextVerticalType()
        {
            return this._textVerticalType;
        }

        /// <summary>
        /// Explicit interface member: calls through ITextOrientation land on the same field that
        /// GetTextVerticalType returns.
        /// </summary>
        TextVerticalType ITextOrientation.GetVerticalType()
        {
            return this.GetTextVerticalType();
        }

        void ITextOrientation.SetVerticalType(TextVerticalType value)
        {
            this.SetTextVerticalType(value);
        }

        [SpecialName]
        public void SetTextVerticalType(TextVerticalType value)
        {
            this._textVerticalType = value;
        }

        [SpecialName]
        public int GetTextIndent()
        {
            return this._iTextIndent;
        }

        /// <summary>
        /// The interface's rotation is read from _iTextIndent, the same field GetTextIndent
        /// returns, so a value given through SetRotation later reads back as the text indent, and
        /// SetTextIndent changes what GetRotation reports.
        /// </summary>
        int ITextOrientation.GetRotation()
        {
            return this.GetTextIndent();
        }

        void ITextOrientation.SetRotation(int value)
        {
            this.SetTextIndent(value);
        }

        [SpecialName]
        public void SetTextIndent(int value)
        {
            this._iTextIndent = value;
        }

        [SpecialName]
        public bool GetWrap()
        {
            return this._bWrap;
        }

        [SpecialName]
        public void SetWrap(bool value)
        {
            this._bWrap = value;
        }

        [SpecialName]
        public bool GetShrinkToFit()
        {
            return this._bShrinkToFit;
        }

        [SpecialName]
        public void SetShrinkToFit(bool value)
        {
            this._bShrinkToFit = value;
        }

        [SpecialName]
        public bool GetLocked()
        {
            return this._bLocked;
        }

        [SpecialName]
        public void SetLocked(bool value)
        {
            this._bLocked = value;
        }

        [SpecialName]
        public short GetTextOrientation()
        {
            return this._ExcelTextOrientation;
        }

        [SpecialName]
        public void SetTextOrientation(short value)
        {
            this._ExcelTextOrientation = value;
        }

        [SpecialName]
        public Font GetFont()
        {
            return this._font;
        }

        [SpecialName]
        public void SetFont(Font value)
        {
            this._font = value;
        }

        [SpecialName]
        public Color GetForeColor()
        {
            return this._iForeColor;
        }

        [SpecialName]
        public void SetForeColor(Color value)
        {
            this._iForeColor = value;
        }

        /// <summary>
        /// Each border, like the fill, keeps its type's default value until its setter is called.
        /// </summary>
        [SpecialName]
        public BorderInfo GetTopBorder()
        {
            return this._topBorder;
        }

        [SpecialName]
        public void SetTopBorder(BorderInfo value)
        {
            this._topBorder = value;
        }

        [SpecialName]
        public BorderInfo GetBottomBorder()
        {
            return this._bottomBorder;
        }

        [SpecialName]
        public void SetBottomBorder(BorderInfo value)
        {
            this._bottomBorder = value;
        }

        [SpecialName]
        public BorderInfo GetLeftBorder()
        {
            return this._leftBorder;
        }

        [SpecialName]
        public void SetLeftBorder(BorderInfo value)
        {
            this._leftBorder = value;
        }

        [SpecialName]
        public BorderInfo GetRightBorder()
        {
            return this._rightBorder;
        }

        [SpecialName]
        public void SetRightBorder(BorderInfo value)
        {
            this._rightBorder = value;
        }

        /// <summary>
        /// Unlike the other accessors these are internal, so only code in this assembly can read or
        /// change the hidden flag.
        /// </summary>
        [SpecialName]
        internal bool GetHidden()
        {
            return this._bHidden;
        }

        [SpecialName]
        internal void SetHidden(bool value)
        {
            this._bHidden = value;
        }

        [SpecialName]
        public FillInfo GetFillInfo()
        {
            return this._fillInfo;
        }

        [SpecialName]
        public void SetFillInfo(FillInfo value)
        {
            this._fillInfo = value;
        }
    }
}
