/*
 * Holds one cell's formatting as nullable properties, where null means not set, and moves it
 * between these fields and a Spread window through SpreadDll calls. Load reads one cell's direct
 * colors, font handle, borders, lock and cell type, then logs cell types that get special
 * handling. Save writes the set properties to a rectangular range. ComposeStyle layers styles by
 * copying only the properties this instance lacks, and Equals compares a subset of the properties,
 * building temporary fonts from handles when needed. Static helpers convert between Color and
 * Win32 color values, with Color.Empty mapped to a sentinel value.
 */
using System;
using System.Drawing;
using Microsoft.Win32;



namespace FarPoint.Com.Excel
{
    /// <summary>
    /// Name is carried along, but Save, Load, Equals, IsSet and ComposeStyle never read it.
    /// </summary>
    internal class StyleInfo: ICloneable, IDisposable, IContextSupport
    {
        private string _name = String.Empty;
        private Color? _backColor;
        private Color? _foreColor;
        /// <summary>
        /// A native font handle read from the control, kept separately from _font. Equals turns it
        /// into a temporary Font only when two instances hold different handles.
        /// </summary>
        private IntPtr _hfont = IntPtr.Zero;
        /// <summary>
        /// The managed font. Dispose releases this object but never the handle in _hfont.
        /// </summary>
        private Font _font;
        private HorizontalAlignment? _hAlign;
        private VerticalAlignment? _vAlign;
        private TextOrientation? _textOrient;
        private bool? _wrap;
        private bool? _ellipses;
        /// <summary>
        /// Null when the cell has no border. Load sets it back to null when no outline or side
        /// ended up set on it.
        /// </summary>
        private Border _border;
        private bool? _lock;
        private CellType _cellType;
        /// <summary>
        /// Only WriteLog reads this, so it must be assigned before Load reaches a cell whose type
        /// gets logged.
        /// </summary>
        private Context _context;
       

        public string Name
        {
            get 
            { 
                return _name; 
            }
            set 
            { 
                _name = value; 
            }
        }
        public Color? BackColor 
        { 
            get 
            {
                return _backColor; 
            }
            set 
            {
                _backColor = value; 
            } 
        }
        public Color? ForeColor 
        
        { 
            get 
            {
                return _foreColor; 
            }
            set 
            {
                _foreColor = value; 
            }
        }

        
  
        public IntPtr HFont
        {
            get
            {
                return _hfont;
            }
            set
            {
                _hfont = value;
            }
        }
        public Font Font 
        {
            get 
            { 
                return _font; 
            }
            set 
            { 
                _font = value; 
            } 
        }
        public HorizontalAlignment? HAlign
        { 
            get 
            { 
                return _hAlign; 
            }
            set 
            {
                _hAlign = value; 
            } 
        }
        public VerticalAlignment? VAlign
        {
            get 
            {
                return _vAlign; 
            }
            set 
            {
                _vAlign = value; 
            }
        }
        public TextOrientation? TextOrient
        {
            get 
            { 
                return _textOrient; 
            }
            set 
            {
                _textOrient = value; 
            }
        }
        public bool? Ellipses
        {
            get 
            { 
                return _ellipses; 
            }
            set 
            {
                _ellipses = value; 
            }
        }
        public Border Border 
        { 
            get 
            { 
                return _border; 
            }
            set 
            {
                _border = value; 
            }
        }
        public bool? Lock 
        { 
            get 
            {
                return _lock; 
            }
            set 
            { 
                _lock = value; 
            } 
        }
        public bool? Wrap 
        { 
            get 
            { 
                return _wrap; 
            }
            set 
            {
                _wrap = value; 
            }
        }
        public CellType CellType 
        {
            get 
            {
                return _cellType; 
            }
            set 
            {
                _cellType = value; 
            }
        }

       
        /// <summary>
        /// Writes each set property to the range from col,row to col2,row2. It returns true
        /// whatever the individual SpreadDll calls report.
        /// </summary>
        public bool Save(IntPtr hWnd, int col, int row, int col2, int row2)
        {
            // Both colors go out in one call, so when only one is set the other is converted from
            // null. ColorToWin32 turns that null into the sentinel 0x8000000B.
            if ( _backColor != null || _foreColor != null )
            {
                uint backColor = ColorToWin32(_backColor);
                uint foreColor = ColorToWin32(_foreColor);
                SpreadDll.SSSetColorRange(hWnd, col, row, col2, row2, backColor, foreColor);
            }
            // Each side is handled on its own and only when its style or its color was set. A side
            // whose style is the blank style is not sent at all.
            if (_border != null)
            {
               
                if(_border.LeftStyle != null|| _border.LeftColor != null)
                {
                    uint color = ColorToWin32(_border.LeftColor);
                    if (_border.LeftStyle != SpreadBorderStyle.SS_BORDERSTYLE_BLANK)
                    {
                        SpreadDll.SSSetBorderRange(hWnd, 
                            col, 
                            row, 
                            col2, 
                            row2,
                            SpreadBorderType.SS_BORDERTYPE_LEFT,
                            _border.LeftStyle.Value,
                            color);
                    }
                }
                if(_border.TopStyle != null || _border.TopColor != null)
                {
                    uint color = ColorToWin32(_border.TopColor);
                    if (_border.TopStyle != SpreadBorderStyle.SS_BORDERSTYLE_BLANK)
                    {
                        SpreadDll.SSSetBorderRange(hWnd,
                            col,
                            row,
                            col2,
                            row2,
                            SpreadBorderType.SS_BORDERTYPE_TOP,
                            _border.TopStyle.Value,
                            color);
                    }
                }
                if(_border.RightStyle != null || _border.RightColor != null)
                {
                    uint color = ColorToWin32(_border.RightColor);
                    if (_border.RightStyle != SpreadBorderStyle.SS_BORDERSTYLE_BLANK)
                    {
                        SpreadDll.SSSetBorderRange(hWnd,
                            col,
                            row,
                            col2,
                            row2,
                            SpreadBorderType.SS_BORDERTYPE_RIGHT,
                            _border.RightStyle.Value,
                            color);
                    }
                }
                if(_border.BottomStyle != null || _border.BottomColor != null)
                {
                    uint color = ColorToWin32(_border.BottomColor);
                    if (_border.BottomStyle != SpreadBorderStyle.SS_BORDERSTYLE_BLANK)
                    {
                        SpreadDll.SSSetBorderRange(hWnd,
                            col,
                            row,
                            col2,
                            row2,
                            SpreadBorderType.SS_BORDERTYPE_BOTTOM,
                            _border.BottomStyle.Value,
                            color);
                    }
                }
            }
            // Only a true lock is written. False and null both leave the range's lock as it was.
            if (_lock == true)
                SpreadDll.SSSetLockRange(hWnd, col, row, col2, row2, true);

            // If there is no cell type and the cell either has horizontal, vertical alignment or text wrapping,
            // still go ahead and set the cell type.
            if (_cellType == null && ( _hAlign != null || _vAlign != null || _wrap != null || _textOrient != null ) )
            {
                // The new edit cell type is stored in _cellType, so later Save calls and
                // IsCellTypeSet on this instance see it. Its MultiLine follows _wrap, null
                // included. Ellipses alone does not cause this.
                EditCellType editCellType = new EditCellType();
                editCellType.MultiLine = this._wrap;
                _cellType = editCellType;
            }
          
            if (_cellType != null )
            {
                // The style's alignment, orientation and ellipsis values overwrite those on the
                // cell type, nulls included, before CellType.Save writes it to the range.
                _cellType.HAlign = _hAlign;
                _cellType.VAlign = _vAlign;
                _cellType.TextOrient = _textOrient;
                _cellType.Ellipses = _ellipses;
                CellType.Save(hWnd, col, row, col2, row2, _cellType);
            }
           
            return true;
        }
        /// <summary>
        /// Reads one cell's direct formatting into this instance and always returns true. Colors,
        /// font handle and lock are assigned only when the control reports a value, so earlier
        /// values otherwise stay. Border and cell type are always replaced.
        /// </summary>
        public bool Load(IntPtr hWnd, int col, int row)
        {
            uint backColor = 0;
            uint foreColor = 0;
            if (SpreadDll.SSGetDirectColor(hWnd, col, row, ref backColor, ref foreColor))
            {
                // These colors are converted without ignoreDefault, so the sentinel values
                // 0xFFFFFFFF and 0x8000000B become Color.Empty and leave the field unset.
                Color clr = ColorFromWin32(backColor);
                Color clr1 = ColorFromWin32(foreColor);
                if (!clr.IsEmpty)
                {
                    _backColor = clr;
                }
                if (!clr1.IsEmpty)
                {
                    _foreColor = clr1;
                }
            }
            IntPtr hFont = SpreadDll.SSGetDirectFont(hWnd,col,row);
            if (hFont != IntPtr.Zero)
            {
                _hfont = hFont;
            }
            SpreadBorderType bt = SpreadBorderType.SS_BORDERTYPE_NONE;
            SpreadBorderStyle bs = SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            uint bcolor = 0;
            
            SpreadBorderStyle leftbs = SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            uint leftcolor = 0;
            SpreadBorderStyle topbs = SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            uint topcolor = 0;
            
            SpreadBorderStyle rightbs = SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            uint rightcolor = 0;
            SpreadBorderStyle botbs = SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            uint botcolor = 0;
            
            bool hasBorder = false;
            
            // A fresh Border is filled here and dropped at the end if nothing was set on it.
            _border = new Border();

            if(SpreadDll.SSGetDirectBorder(hWnd, col,row,ref bt, ref bs, ref bcolor))
            {
                // Only a non-zero style of outline type counts as a whole-cell border. Any other
                // result falls through to the per-side query below.
                hasBorder = (ushort)bs > 0 && bt == SpreadBorderType.SS_BORDERTYPE_OUTLINE;
                if ( hasBorder )
                    _border.BorderStyle = bs;
                // When hasBorder is true, the color is converted even if it is a sentinel value,
                // so an outline always carries a color. Without a border those values become Empty
                // and are dropped.
                Color clr = ColorFromWin32(bcolor, hasBorder);
                if (!clr.IsEmpty)
                {
                    _border.BorderColor = clr;
                }
            }
            
            // Each side's test below reassigns hasBorder, so a side keeps a sentinel color only
            // when that same side has a style. For example, a left style of none with color
            // 0xFFFFFFFF leaves LeftColor unset.
            if ( !hasBorder && SpreadDll.SSGetDirectBorderEx(hWnd,col,row, 
                ref leftbs, ref leftcolor,
                ref topbs, ref topcolor,
                ref rightbs, ref rightcolor,
                ref botbs, ref botcolor))
            {

                if ( hasBorder = (leftbs != SpreadBorderStyle.SS_BORDERSTYLE_NONE) )
                    _border.LeftStyle = leftbs;
                Color clr = ColorFromWin32(leftcolor, hasBorder);
                if (!clr.IsEmpty)
                {
                    _border.LeftColor = clr;
                }
                if (hasBorder = (topbs != SpreadBorderStyle.SS_BORDERSTYLE_NONE))
                    _border.TopStyle = topbs;
                clr = ColorFromWin32(topcolor, hasBorder);
                if (!clr.IsEmpty)
                {
                    _border.TopColor = clr;
                }
                if (hasBorder = (rightbs != SpreadBorderStyle.SS_BORDERSTYLE_NONE))
                    _border.RightStyle = rightbs;
                clr = ColorFromWin32(rightcolor, hasBorder);
                if (!clr.IsEmpty)
                {
                    _border.RightColor = clr;
                }
                if (hasBorder = (botbs != SpreadBorderStyle.SS_BORDERSTYLE_NONE))
                    _border.BottomStyle = botbs;
                clr = ColorFromWin32(botcolor, hasBorder);
                if (!clr.IsEmpty)
                {
                    _border.BottomColor = clr;
                }
            }
            if ( !_border.IsSet() )
            {
                _border = null;
            }
            // A value of 0 means no direct lock, 1 means locked, and any other non-zero value
            // means unlocked.
            int lockedInt = SpreadDll.SSGetDirectLock(hWnd, col, row);
            if (lockedInt != 0)
            {
                _lock = lockedInt == 1;
            }
            // Replaces any earlier cell type, possibly with null, before the log entry is chosen
            // from it.
            _cellType = CellType.Load(hWnd, col, row);
           
            WriteLog(col, row);
            return true;
        }

        /// <summary>
        /// Adds a log entry for the cell types tested below, and the first match wins. Other types,
        /// including null, log nothing. Context must not be null when a type matches, because it is
        /// dereferenced.
        /// </summary>
        private void WriteLog(int col, int row)
        {
            if (this.CellType is ComboBoxCellType)
            {
                this.Context.AppendLog(col, row, Resources.LOG_EXPORTCOMBOBOX);
            }
            else if (this.CellType is CheckBoxCellType)
            {
                this.Context.AppendLog(col, row, Resources.LOG_EXPORTCHECKBOX);
            }
            else if (this.CellType is ButtonCellType)
            {
                this.Context.AppendLog(col, row, Resources.LOG_EXPORTBUTTON);
            }
            else if (this.CellType is StaticTextCellType)
            {
                this.Context.AppendLog(col, row, Resources.LOG_EXPORTSTATICTEXT);
            }
            else if (this.CellType is OwnerDrawCellType || this.CellType is PictureCellType)
            {
                // For owner-drawn and picture types, the message also gets the inner cell type's
                // Type value.
                this.Context.AppendLog(col, row, Resources.LOG_OBJCELLTYPE,this.CellType.InnerCellType.Type);
            }
        }

        /// <summary>
        /// Null and a Border with nothing set both count as not set.
        /// </summary>
        internal bool IsBorderSet()
        {
            return _border == null ? false : _border.IsSet();
        }
        internal bool IsFontSet()
        {
             return _font == null ? false : true;
        }
        internal bool IsHFontSet()
        {
            return _hfont == IntPtr.Zero ? false : true;
        }
        internal bool IsCellTypeSet()
        {
            return _cellType == null ? false : true;
        }
        /// <summary>
        /// Color.Empty counts like null here. An empty color therefore neither makes IsSet true nor
        /// stops ComposeStyle from filling the color.
        /// </summary>
        internal bool IsBackColorSet()
        {
            return (_backColor != null && _backColor != Color.Empty) ? true : false;
        }
        internal bool IsForeColorSet()
        {
            return (_foreColor != null && _foreColor != Color.Empty) ? true : false;
        }
        internal bool IsHAlignSet()
        {
            return (_hAlign != null) ? true : false;
        }
        internal bool IsVAlignSet()
        {
            return (_vAlign != null) ? true : false;
        }
        internal bool IsLockSet()
        {
            return (_lock != null) ? true : false;
        }
        internal bool IsWrapSet()
        {
            return (_wrap != null) ? true : false;
        }
        internal bool IsTextOrientSet()
        {
            return (_textOrient != null) ? true : false;
        }
        

        


        /// <summary>
        /// Compares colors, lock, border and cell type, then fonts. Name, alignment, orientation,
        /// wrap and ellipses take no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
          
            StyleInfo other = obj as StyleInfo;
            if (other == null)
                return false;

           if (other._backColor != _backColor
            || other._foreColor != _foreColor
            || other._lock != _lock
            || !object.Equals(other._border, _border)
            || !object.Equals(other._cellType, _cellType)
            )
           {
               return false;
           }

            // Fonts are compared only when the handles differ. Equal handles, two zero handles
            // included, count as equal fonts without _font being looked at.
            bool fontEquals = true;
            // If hFonts are different then check to see if actual objects are different.
            // Note: Fonts are created from hfonts in the case of DIRECTxxx method calls.
            if (other._hfont != _hfont)
            {
                // Keep track of objects that we are creating. 
                // If passed in objects have been created right here,
                // get rid of them before exiting this equals method.
                bool createdOtherFont = false;
                bool createdFont = false;
                // Create objects if they do not already exist because 
                // we can only compare the actual font objects.
                try
                {
                    if (other._font == null)
                    {
                        createdOtherFont = true;
                        other._font = SheetView.FromHFont(other._hfont);
                    }

                    if (_font == null)
                    {
                        createdFont = true;
                        _font = SheetView.FromHFont(_hfont);
                    }

                    if (!object.Equals(other._font, _font))
                        fontEquals = false;

                }
                finally
                {
                    // The fields are set back to null as well as disposed, so a later Equals or
                    // Dispose never works with a disposed Font built here. A font that already
                    // existed is left in place.
                    if (other._font != null)
                    {
                        if (createdOtherFont)
                        {
                            other._font.Dispose();
                            other._font = null;
                        }
                    }
                    if (_font != null)
                    {
                        if (createdFont)
                        {
                            _font.Dispose();
                            _font = null;
                        }
                    }
                }
           }
           return fontEquals;

        }
        #region ICloneable Members

        /// <summary>
        /// The copy shares the font handle and Context with this instance and gets its own copies
        /// of the font and border. It has no cell type until one is assigned.
        /// </summary>
        public object Clone()
        {
            StyleInfo si = (StyleInfo)this.MemberwiseClone();
            try
            {
                // If cloning the font throws, the clone keeps the font reference that
                // MemberwiseClone copied.
                si._font = this._font != null ? (this._font.Clone() as Font) : null;
            }
            catch
            {
            }
            si._hfont = this._hfont;
            si._border = this._border != null ? (this._border.Clone() as Border) : null;
            si._cellType = null;
            return si;

        }

        #endregion
        #region - IDisposable implement  - IDisposable 
        /// <summary>
        /// The Dispose method.
        /// </summary>
        public void Dispose()
        {
            // Releases only the managed font. The font handle, border and cell type are left
            // alone.
            if ( _font != null)
            {
                _font.Dispose();
                _font = null;
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IContextSupport Members

        public Context Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        #endregion
        /// <summary>
        /// True when any property except Name and Ellipses is set. Empty colors and a Border with
        /// nothing set count as unset.
        /// </summary>
        internal bool IsSet()
        {
            return IsBackColorSet()
                || IsBorderSet()
                || IsCellTypeSet()
                || IsFontSet()
                || IsForeColorSet()
                || IsHAlignSet()
                || IsHFontSet()
                || IsLockSet()
                || IsTextOrientSet()
                || IsVAlignSet()
                || IsWrapSet();
        }
        /// <summary>
        /// Fills each property this instance lacks from si, so this instance's own values win. For
        /// example, own BackColor red plus si with BackColor blue and Lock true gives red and
        /// locked. A null si changes nothing, and Ellipses and Name are never copied.
        /// </summary>
        internal void ComposeStyle(StyleInfo si)
        {
            bool setting = si != null;
            if (!setting)
                return;
            if (!IsBackColorSet() && si.IsBackColorSet())
                _backColor = si._backColor;
            if (!IsBorderSet() && si.IsBorderSet())
            {
                // With no Border of its own, this style shares si's Border object by reference
                // rather than cloning it, so later changes to that object show in both. A Border
                // that exists but has nothing set is merged through Border.ComposeStyle instead.
                if (_border == null)
                {
                    _border = si._border;
                }
                else
                {
                    _border.ComposeStyle(si._border);
                }
            }
            // The cell type and the font are also taken by reference, so both styles then point to
            // the same objects.
            if (!IsCellTypeSet() && si.IsCellTypeSet())
                _cellType = si._cellType;
            if (!IsFontSet() && si.IsFontSet())
                _font = si._font;
            if (!IsForeColorSet() && si.IsForeColorSet())
                _foreColor = si._foreColor;
            if (!IsHAlignSet() && si.IsHAlignSet())
                _hAlign = si._hAlign;
            if (!IsHFontSet() && si.IsHFontSet())
                _hfont = si._hfont;
            if (!IsLockSet() && si.IsLockSet())
                _lock = si._lock;
            if (!IsTextOrientSet() && si.IsTextOrientSet())
                _textOrient = si._textOrient;
            if (!IsVAlignSet() && si.IsVAlignSet())
                _vAlign = si._vAlign;
            if (!IsWrapSet() && si.IsWrapSet())
                _wrap = si._wrap;

        }
        public static Color ColorFromWin32(uint win32Color)
        {
            return ColorFromWin32(win32Color, false);
        }
        
        public static Color ColorFromWin32(uint win32Color, bool ignoreDefault)
        {
            // The values 0xFFFFFFFF and 0x8000000B mean no color and map to Color.Empty. When
            // ignoreDefault is true, they go to ColorTranslator.FromWin32 like any other value.
            if (!ignoreDefault && (win32Color == 0xFFFFFFFF || win32Color == 0x8000000B))
                return Color.Empty;


            return ColorTranslator.FromWin32((int)win32Color);
        }
        public static uint ColorToWin32(Color? color)
        {
            // Null and Color.Empty both become 0x8000000B, which ColorFromWin32 maps back to
            // Color.Empty, so an unset color survives a round trip.
            return ColorToWin32(color.HasValue ? color.Value : Color.Empty);
        }
        public static uint ColorToWin32(Color color)
        {
            if (color.IsEmpty)
                return 0x8000000B;


            // ColorTranslator.ToWin32 puts red in the low byte, so Color.Red becomes 0x000000FF.
            return (uint)ColorTranslator.ToWin32(color);
        }


    }
}
