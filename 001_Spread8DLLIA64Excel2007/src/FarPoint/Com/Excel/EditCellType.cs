/*
 * Holds the settings of an edit cell as nullable values, where null means not set. Loading first
 * decodes flag bits from the stored style through GetStyle, then reads the character set and case
 * from a byte buffer. Saving packs the flags with BuildStyle, puts defaults in for unset values,
 * and passes everything to SpreadDll.SSSetTypeEdit before running the base save. Equals compares
 * all seven settings after the base comparison passes.
 */
using System;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    class EditCellType : CellType
    {
        #region Members

        /// <summary>
        /// A null field means unset: BuildStyle treats it as off, and SaveInternal substitutes a
        /// default.
        /// </summary>
        private bool? _autoScroll;
        private bool? _multiLine;
        private bool? _wantReturn;
        private EditCharSet? _charset;
        private EditCase? _editCase;
        private int? _maxChar;
        private bool? _password;
   
        #endregion

        #region Properties

        public bool? AutoScroll
        {
            get { return _autoScroll; } 
            set { _autoScroll = value; }
        }

        public bool? MultiLine
        {
            get { return _multiLine; }
            set { _multiLine = value; }
        }

        public bool? WantReturn
        {
            get { return _wantReturn; }
            set { _wantReturn = value; }
        }
        
        public EditCharSet? CharSet
        {
            get { return _charset; }
            set { _charset = value; }
        }

        public EditCase? EditCase
        {
            get { return _editCase; }
            set { _editCase = value; }
        }
        
        public int? MaxChar
        {
            get { return _maxChar; } 
            set { _maxChar = value; }
        }

        public bool? Password
        {
            get { return this._password; }
            set { _password = value; }
        }

        #endregion

        #region Internal Methods

        protected override int BuildStyle()
        {
            // Starts from the base bits and ORs in the edit flags, and a null or false setting
            // adds nothing; for example, with only MultiLine and Password true the result is base
            // | 0x04 | 0x20, which is base | 0x24.
            int style = base.BuildStyle();

            if (this._autoScroll == true)
            {
                style |= 0x80;
            }

            if (this._multiLine == true)
            {
                style |= 0x04;
            }

            if (this._wantReturn == true)
            {
                style |= 0x1000;
            }

            if (this._password == true)
            {
                style |= 0x20;
            }

            return style;
        }

        /// <summary>
        /// Reverses BuildStyle, but a missing flag leaves its field unchanged instead of setting it
        /// to false, so values that were already true stay true.
        /// </summary>
        protected override void GetStyle(int style)
        {
            base.GetStyle(style);

            if (TestFlag(style, 0x80))
            {
                this._autoScroll = true;
            }
            
            if (TestFlag(style, 0x04))
            {
                this._multiLine = true;
            }

            if (TestFlag(style, 0x1000))
            {
                this._wantReturn = true;
            }

            if (TestFlag(style, 0x20))
            {
                this._password = true;
            }
        }

        protected override bool LoadInternal(byte[] buf, int off)
        {
            // The flag settings come from the style already held in _cellType, not from the
            // buffer.
            GetStyle(_cellType.Style);
 
            // Buffer layout from off, in host byte order: a 2-byte charset, 2 bytes skipped, a
            // 2-byte case, an 8-byte double and a 2-byte short, so at least 16 bytes must follow
            // off or BitConverter throws.
            _charset = (EditCharSet)BitConverter.ToInt16(buf, off);
            off += 2;

            short unknown1 = BitConverter.ToInt16(buf, off);
            off += 2;

            _editCase = (EditCase)BitConverter.ToInt16(buf, off);
            off += 2;

            double dblUnknown2 = BitConverter.ToDouble(buf, off);
            off += 8;
            
            short unknown3 = BitConverter.ToInt16(buf, off);

            // Don't let this fail in the file open if we can't parse it correctly.
            return true;

        }

        protected override bool SaveInternal(IntPtr hWnd)
        {
            int style = BuildStyle();
            // Unset values fall back to a 32000-character limit, any character set and no case
            // change.
            int maxChar = this._maxChar ?? 32000;
            EditCharSet charSet = this._charset ?? EditCharSet.Any;
            EditCase editCase = this._editCase ?? FarPoint.Com.Excel.EditCase.NoCase;

            IntPtr retval = SpreadDll.SSSetTypeEdit(hWnd, ref _cellType, style, maxChar, charSet, editCase);

            // The native call has already run by the time base.SaveInternal is evaluated, and a
            // zero handle from SSSetTypeEdit counts as failure even when the base save succeeds.
            return base.SaveInternal(hWnd) && retval != IntPtr.Zero;
        }

        #endregion

        #region Equals and GetHashCode implementation

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // The base comparison runs before the type check.
            if (!base.Equals(obj))
            {
                return false;
            }

            EditCellType other = obj as EditCellType;
            if (other == null)
            {
                return false;
            }

            // The nested ifs act as one AND chain. Two unset values compare equal, while null and
            // false compare unequal.
            if (this._autoScroll == other._autoScroll)
            if (this._charset == other._charset)
            if (this._editCase == other._editCase)
            if (this._maxChar == other._maxChar)
            if (this._multiLine == other._multiLine)
            if (this._wantReturn == other._wantReturn)
            if (this._password == other._password)
            {
                return true;
            }

            return false;
        }
            #endregion

    }
}
