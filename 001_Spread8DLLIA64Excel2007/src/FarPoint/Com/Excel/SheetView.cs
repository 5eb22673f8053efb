/*
 * Moves one sheet of a Spread control to and from the in-memory models that this class inherits,
 * such as the style, data, span, selection, formula and axis models. It reads and writes through
 * SpreadDll calls on the control's window handle. Load reads the sheet's properties and limits the
 * sheet size to Excel's row and column limits. LoadSheetSetting then stores sheet, column, row and
 * cell styles, and LoadSheetData reads values and formulas, resolving each cell's style from what
 * is already stored. Save writes the models back, turning 0-based model coordinates into 1-based
 * Spread coordinates and keeping -1 for whole rows or columns. Two font caches sit between the two
 * directions: Load maps GDI font handles to Font objects, and Save maps Font objects to LOGFONT
 * structures.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Drawing = System.Drawing;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// Represents a sheet view
    /// </summary>
    internal class SheetView : DataArea
    {
        /// <summary>
        /// Excel max rows.
        /// </summary>
        public const int EXCEL_MAXROWS = 1048576;

        /// <summary>
        /// Excel max cols.
        /// </summary>
        public const int EXCEL_MAXCOLS = 16384;

        /// <summary>
        /// Sheet name kept between Load and Save; Save writes it back to the sheet returned by
        /// SSGetSheet.
        /// </summary>
        private string _name = string.Empty;
        private bool _visible = true;
        /// <summary>
        /// Frozen counts are passed to and from SSGetFreeze and SSSetFreeze without any index
        /// shift.
        /// </summary>
        private int _frozenColumnCount;
        private int _frozenRowCount;
        /// <summary>
        /// Active cell; Save adds 1 to each of the pair when it calls SSSetActiveCell.
        /// </summary>
        private int _activeRow;
        private int _activeCol;
        private SpreadHeaderDisplay _colHeaderDisplay = SpreadHeaderDisplay.SS_HEADERDISPLAY_LETTERS;
        private SpreadHeaderDisplay _rowHeaderDisplay = SpreadHeaderDisplay.SS_HEADERDISPLAY_NUMBERS;
        private SpreadGridType _gridType = SpreadGridType.SS_GRID_HORIZONTAL | SpreadGridType.SS_GRID_VERTICAL;
        /// <summary>
        /// Default grid colour is gray with alpha 0. Load replaces an opaque gray read from the
        /// control with Color.Empty.
        /// </summary>
        private Drawing.Color _gridLineColor = Drawing.Color.FromArgb(0, 0xc0, 0xc0, 0xc0);
        private ColumnHeader _columnHeader;
        private RowHeader _rowHeader;
        private SheetCorner _corner;
        private PrintInfo _printInfo;
        /// <summary>
        /// A single buffer shared by every SheetView instance through the static SheetName
        /// property, reused for each sheet-name read.
        /// </summary>
        private static StringBuilder _sheetname;
        /// <summary>
        /// Per-Load cache from face name to the Font objects built from GDI font handles, each Font
        /// paired with the handle it came from. Load clears it first.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<Drawing.Font, IntPtr>>> _fontCache = new Dictionary<string, List<KeyValuePair<Drawing.Font, IntPtr>>>();
        /// <summary>
        /// Per-Save cache from Font instance to its LOGFONT form. Save clears it at the start and
        /// disposes its key Fonts at the end.
        /// </summary>
        private readonly Dictionary<Drawing.Font, FPLOGFONT> _logfontCache = new Dictionary<Drawing.Font, FPLOGFONT>();

        /// <summary>
        /// Initializes a new instance of the SheetView class.
        /// </summary>
        /// <param name="spread">Spread.</param>
        public SheetView(SpreadAdapter spread)
            : base(spread)
        {
        }

        /// <summary>
        /// Lazily creates the shared name buffer on first access. Load empties it again after each
        /// use.
        /// </summary>
        internal static StringBuilder SheetName
        {
            get
            {
                if (_sheetname == null)
                {
                    _sheetname = new StringBuilder();
                }
                return _sheetname;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the column header display.
        /// </summary>
        public SpreadHeaderDisplay ColHeaderDisplay
        {
            get
            {
                return _colHeaderDisplay;
            }
            set
            {
                _colHeaderDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets the row header display.
        /// </summary>
        public SpreadHeaderDisplay RowHeaderDisplay
        {
            get
            {
                return _rowHeaderDisplay;
            }
            set
            {
                _rowHeaderDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets the freeze column count.
        /// </summary>
        public int FrozenColumnCount
        {
            get
            {
                return _frozenColumnCount;
            }
            set
            {
                _frozenColumnCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the freeze row count.
        /// </summary>
        public int FrozenRowCount
        {
            get
            {
                return _frozenRowCount;
            }
            set
            {
                _frozenRowCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the active row.
        /// </summary>
        public int ActiveRow
        {
            get
            {
                return _activeRow;
            }
            set
            {
                _activeRow = value;
            }
        }

        /// <summary>
        /// Gets or sets the active col.
        /// </summary>
        public int ActiveCol
        {
            get
            {
                return _activeCol;
            }
            set
            {
                _activeCol = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid type.
        /// </summary>
        public SpreadGridType GridType
        {
            get
            {
                return _gridType;
            }
            set
            {
                _gridType = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid line color.
        /// </summary>
        public Drawing.Color GridLineColor
        {
            get
            {
                return _gridLineColor;
            }
            set
            {
                _gridLineColor = value;
            }
        }

        /// <summary>
        /// Created on first access and bound to both the adapter and this sheet. Load and Save
        /// reach the header through this property, so it always exists by then.
        /// </summary>
        public ColumnHeader ColumnHeader
        {
            get
            {
                if (_columnHeader == null)
                {
                    _columnHeader = new ColumnHeader(Spread, this);
                }
                return _columnHeader;
            }
        }

        public RowHeader RowHeader
        {
            get
            {
                if (_rowHeader == null)
                {
                    _rowHeader = new RowHeader(Spread, this);
                }
                return _rowHeader;
            }
        }

        /// <summary>
        /// Created on first access. LoadSheetSetting adds page breaks to it before Load calls
        /// PrintInfo.Load.
        /// </summary>
        public PrintInfo PrintInfo
        {
            get
            {
                if (_printInfo == null)
                {
                    _printInfo = new PrintInfo(Spread);
                }
                return _printInfo;
            }
        }

        /// <summary>
        /// Clearing the handle-to-Font cache first keeps handles from an earlier load from matching
        /// fonts of this one.
        /// </summary>
        public override bool Load()
        {
            _fontCache.Clear();

            short sheet = SpreadDll.SSGetSheet(HWND);
            // The value from the first call, made with a null buffer, sets the builder's capacity.
            // The second call then copies the name into the builder.
            SheetName.EnsureCapacity((int)SpreadDll.SSGetSheetName(HWND, sheet, null, 0));
            SpreadDll.SSGetSheetName(HWND, sheet, SheetName, 256);
            _name = SheetName.ToString();
            // Empties the shared static buffer so the next sheet's name is not appended to this
            // one.
            SheetName.Remove(0, _name.Length);
            _visible = SpreadDll.SSGetSheetVisible(HWND, sheet);
            _colHeaderDisplay = SpreadDll.SSGetColHeaderDisplay(HWND);
            _rowHeaderDisplay = SpreadDll.SSGetRowHeaderDisplay(HWND);
            SpreadDll.SSGetFreeze(HWND, ref _frozenColumnCount, ref _frozenRowCount);

             // Sizes above Excel's limits are logged and then cut down. For example, a control
             // with 2,000,000 rows logs LOG_TOOMANYROWS and gets RowCount 1,048,576.
             int spreadMaxRows = SpreadDll.SSGetMaxRows(HWND);
             int spreadMaxCols = SpreadDll.SSGetMaxCols(HWND);
             if (spreadMaxRows > EXCEL_MAXROWS)
             {
                 Context.AppendLog(null, null, Resources.LOG_TOOMANYROWS, spreadMaxRows);
             }

             if (spreadMaxCols > EXCEL_MAXCOLS)
             {
                 Context.AppendLog(null, null, Resources.LOG_TOOMANYCOLS, spreadMaxCols);
             }

             // fix to B056719. Set RowCount and ColCount to correct values.
             int rowCount = Math.Min(EXCEL_MAXROWS, spreadMaxRows);
             int colCount = Math.Min(EXCEL_MAXCOLS, spreadMaxCols);

			// These clamped counts also bound the column loop and the odd/even row loop in
			// LoadSheetSetting.
			RowCount = rowCount;
			ColCount = colCount;

            SpreadDll.SSGetActiveCell(HWND, ref _activeCol, ref _activeRow);
            _gridType = SpreadDll.SSGetGridType(HWND);
            _gridLineColor = StyleInfo.ColorFromWin32(SpreadDll.SSGetGridColor(HWND));
            
            // Both tests are needed because System.Drawing's Color equality compares the named
            // known colour separately from a plain ARGB value. Either form of the default gray is
            // stored as Empty, so an unchanged grid colour is not written out.
            if (_gridLineColor == Drawing.Color.Silver || _gridLineColor == Drawing.Color.FromArgb(255, 192, 192, 192))
            {
                _gridLineColor = Drawing.Color.Empty;
            }

            // B060850-->
            int defColWidth = 0;
            // Index -1 reads the default width. It must be read before LoadSheetSetting, which
            // stores only the columns whose width differs from this default.
            if (SpreadDll.SSGetColWidthInPixels(HWND, -1, ref defColWidth))
            {
                DefaultColumnWidth = defColWidth;
            }

            int defRowHeight = 0;
            // Default row height, read before LoadSheetSetting for the same reason. Rows within 1
            // pixel of it are not stored.
            if (SpreadDll.SSGetRowHeightInPixels(HWND, -1, ref defRowHeight))
            {
                DefaultRowHeight = defRowHeight;
            }

            // B060850<--

            ColumnHeader.Load();
            // Headers load before the selection, style and data passes.
            RowHeader.Load();

            // selection block

            short selBlockCount = 0;
            // A non-zero result is dereferenced once to get the start of an SS_SELBLOCK array.
            // Each block's address is the start plus i times the struct size.
            IntPtr pSelBlocks = SpreadDll.SSGetMultiSelBlocks(HWND, ref selBlockCount);
            if (pSelBlocks != IntPtr.Zero)
            {
                pSelBlocks = Marshal.ReadIntPtr(pSelBlocks);
                for (int i = 0; i < selBlockCount; i++)
                {
                    IntPtr p = new IntPtr(pSelBlocks.ToInt64() + i * Marshal.SizeOf(typeof(SS_SELBLOCK)));
                    SS_SELBLOCK block = (SS_SELBLOCK)Marshal.PtrToStructure(p, typeof(SS_SELBLOCK));
                    // Converts 1-based Spread coordinates to 0-based and keeps -1 as the marker
                    // for whole rows or columns. The extents are computed as LR minus UL plus 1.
                    // For example, UL (2,3) and LR (4,5) give SetSeletion(1, 2, 3, 3).
                    SetSeletion(block.cellUL.col != -1 ? block.cellUL.col - 1 : -1, block.cellUL.row != -1 ? block.cellUL.row - 1 : -1, block.cellUL.col != -1 ? block.cellLR.col - block.cellUL.col + 1 : block.cellUL.col, block.cellLR.row != -1 ? block.cellLR.row - block.cellUL.row + 1 : block.cellLR.row);
                }
            }

             // load sheet setting

             LoadSheetSetting(colCount, rowCount);


             // load content

             LoadSheetData();
             // Runs last, after the style pass and the data pass.
             PrintInfo.Load();
        
             return true;
         }
        
        /// <summary>
        /// Converts a Font to a LOGFONT once per Font instance and reuses the result for the rest
        /// of the Save. The cache is cleared at the start of Save.
        /// </summary>
        private FPLOGFONT FromFontCached(Drawing.Font font)
        {
            FPLOGFONT fplogfont;
            if(!_logfontCache.TryGetValue(font, out fplogfont))
            {
                LOGFONT logFont = new LOGFONT();

                try
                {
                    // If ToLogFont throws, the font is rebuilt in points from its own name, size,
                    // style, charset and vertical flag, and that copy is converted instead.
                    font.ToLogFont(logFont);
                }
                catch
                {
                    // B061672 to fix Font.ToLogFost fail
                    Drawing.Font newFont = new Drawing.Font(font.Name, font.SizeInPoints, font.Style, Drawing.GraphicsUnit.Point, font.GdiCharSet, font.GdiVerticalFont);
                    newFont.ToLogFont(logFont);
                }
                // the height rounded at 96 dpi, as FromHFont reads it back (Mono's ToLogFont truncates: 11pt gave 10pt)
                logFont.lfHeight = -(int)Math.Round(font.SizeInPoints * 96.0 / 72.0);
                
                // Example: an 11pt font gives 11 × 96 / 72 = 14.67, which rounds to a height of
                // -15. FromHFontCached turns 15 back into 11pt.
                fplogfont = new FPLOGFONT(logFont);

                _logfontCache.Add(font, fplogfont);
            }

            return fplogfont;
        }

        /// <summary>
        /// Turns a GDI font handle into a Font and reuses the Font objects already built during
        /// this Load. A zero handle returns null, and any exception returns null.
        /// </summary>
        private Drawing.Font FromHFontCached(IntPtr hfont)
        {
            if (hfont == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                FPLOGFONT f = new FPLOGFONT();

                // Fills the LOGFONT fields from the handle. They provide the face name for the
                // cache key and the attributes for matching.
                NativeMethods.GetObject(
                    new HandleRef(null, hfont),
                    Marshal.SizeOf(f),
                    f);

                List<KeyValuePair<Drawing.Font, IntPtr>> fonts;

                if (!_fontCache.TryGetValue(f.lfFaceName, out fonts))
                {
                    fonts = new List<KeyValuePair<Drawing.Font, IntPtr>>();
                    _fontCache.Add(f.lfFaceName, fonts);
                }

                // A pair with the same handle is returned directly. Otherwise, a Font with
                // matching italic, strikeout, underline, bold, charset, vertical flag and point
                // size is reused, so equal fonts behind different handles share one object.
                foreach (KeyValuePair<Drawing.Font, IntPtr> pair in fonts)
                {
                    if (pair.Value == hfont)
                    {
                        return pair.Key;
                    }

                    Drawing.Font font = pair.Key;
                    // A weight of 700 or more counts as bold. Height is converted with 96 dpi, so
                    // |lfHeight| 15 gives round(11.25) = 11 points.
                    if (font.Italic == !(f.lfItalic == 0) &&
                        font.Strikeout == !(f.lfStrikeOut == 0) &&
                        font.Underline == !(f.lfUnderline == 0) &&
                        font.Bold == (f.lfWeight >= 700) &&
                        font.GdiCharSet == f.lfCharSet &&
                        font.GdiVerticalFont == !(f.lfOrientation == 0) &&
                        font.SizeInPoints == (int)Math.Round(Math.Abs(f.lfHeight) * 72.0 / 96.0))
                    {
                        return font;
                    }
                }

                Drawing.FontStyle style = Drawing.FontStyle.Regular;

                if (f.lfItalic != 0)
                {
                    style |= Drawing.FontStyle.Italic;
                }

                if (f.lfStrikeOut != 0)
                {
                    style |= Drawing.FontStyle.Strikeout;
                }

                if (f.lfUnderline != 0)
                {
                    style |= Drawing.FontStyle.Underline;
                }

                if (f.lfWeight >= 700)
                {
                    style |= Drawing.FontStyle.Bold;
                }

                Drawing.Font newFont = new Drawing.Font(
                    f.lfFaceName,
                    (int)Math.Round(Math.Abs(f.lfHeight) * 72.0 / 96.0),
                    style,
                    Drawing.GraphicsUnit.Point,
                    f.lfCharSet,
                    !(f.lfOrientation == 0));

                // The new Font is recorded with its handle, so the next lookup of the same handle
                // returns it at once.
                fonts.Add(new KeyValuePair<Drawing.Font, IntPtr>(newFont, hfont));
                return newFont;
            }
            catch
            {
            }

            // 30406
            return null;
        }

        /// <summary>
        /// Same LOGFONT-to-Font conversion as FromHFontCached, but without any cache. Each call
        /// builds a new Font, and any failure returns null.
        /// </summary>
        internal static Drawing.Font FromHFont(IntPtr hfont)
        {
            if (hfont == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                FPLOGFONT f = new FPLOGFONT();

                NativeMethods.GetObject(
                    new HandleRef(null, hfont),
                    Marshal.SizeOf(f),
                    f);

                Drawing.FontStyle style = Drawing.FontStyle.Regular;

                if (f.lfItalic != 0)
                {
                    style |= Drawing.FontStyle.Italic;
                }

                if (f.lfStrikeOut != 0)
                {
                    style |= Drawing.FontStyle.Strikeout;
                }

                if (f.lfUnderline != 0)
                {
                    style |= Drawing.FontStyle.Underline;
                }

                if (f.lfWeight >= 700)
                {
                    style |= Drawing.FontStyle.Bold;
                }

                // Size uses the same 96 dpi rounding as the cached version, so |lfHeight| 13
                // becomes round(9.75) = 10 points.
                Drawing.Font newFont = new Drawing.Font(
                    f.lfFaceName,
                    (int)Math.Round(Math.Abs(f.lfHeight) * 72.0 / 96.0),
                    style,
                    Drawing.GraphicsUnit.Point,
                    f.lfCharSet,
                    !(f.lfOrientation == 0));

                return newFont;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Reads styles, sizes, hidden flags and page breaks into the models. Spread indexes are
        /// 1-based here, and each Set call gets the index minus 1. It must run before
        /// LoadSheetData, which reads these styles back with GetStyle.
        /// </summary>
        private void LoadSheetSetting(int colCount, int rowCount)
        {
            StyleInfo sheetStyle = new StyleInfo();
            sheetStyle.Context = Context;
            sheetStyle.Load(HWND, -1, -1);
            // The sheet-level font is resolved from its handle so that later compositions and Save
            // work with a Font object.
            sheetStyle.Font = FromHFontCached(sheetStyle.HFont);
            SetStyle(-1, -1, sheetStyle);

            uint oddColor = 0, oddForeColor = 0, evenColor = 0, evenForeColor = 0;
            SpreadDll.SSGetOddEvenRowColor(HWND, ref oddColor, ref oddForeColor, ref evenColor, ref evenForeColor);
            Drawing.Color oddBackgroundColor = StyleInfo.ColorFromWin32(oddColor);
            Drawing.Color oddFrontgroundColor = StyleInfo.ColorFromWin32(oddForeColor);
            Drawing.Color evenBackgroundColor = StyleInfo.ColorFromWin32(evenColor);
            Drawing.Color evenFrontgroundColor = StyleInfo.ColorFromWin32(evenForeColor);
            // An odd or even colour counts only when it is set and differs from the sheet's own
            // colour. If none of the four counts, rows are visited only when non-empty.
            bool hasOddBackground = oddBackgroundColor != Drawing.Color.Empty && oddBackgroundColor != sheetStyle.BackColor;
            bool hasOddForeground = oddFrontgroundColor != Drawing.Color.Empty && oddFrontgroundColor != sheetStyle.ForeColor;
            bool hasEvenBackground = evenBackgroundColor != Drawing.Color.Empty && evenBackgroundColor != sheetStyle.BackColor;
            bool hasEvenForeground = evenFrontgroundColor != Drawing.Color.Empty && evenFrontgroundColor != sheetStyle.ForeColor;
            bool hasOddEven = hasOddBackground || hasOddForeground || hasEvenBackground || hasEvenForeground;

            Dictionary<int, StyleInfo> columnStyle = new Dictionary<int, StyleInfo>();
            // Every column from 1 to colCount is visited. Only columns whose style reports IsSet
            // get a dictionary entry at this stage.
            for (int col = 1; col <= colCount; col++)
            {
                StyleInfo colStyle = new StyleInfo();
                colStyle.Context = Context;
                colStyle.Load(HWND, col, -1);

                if (colStyle.IsSet())
                {
                    if (colStyle.Font == null) // B061087
                    {
                        colStyle.Font = FromHFontCached(colStyle.HFont);
                    }
                    columnStyle[col] = colStyle;
                }

                int colWidth = 0;
                // A width equal to the default is not stored, which keeps the model small.
                if (SpreadDll.SSGetColWidthInPixels(HWND, col, ref colWidth))
                {
                    if (colWidth != DefaultColumnWidth)
                    {
                        SetColumnWidth(col - 1, colWidth);
                    }                    
                }

                if (SpreadDll.SSIsColHidden(HWND, col))
                {
                    SetColumnVisble(col - 1, false);
                }

                if (SpreadDll.SSGetColPageBreak(HWND, col))
                {
                    PrintInfo.ColBreaks.Add(col - 1);
                }
            }

            // With alternating colours, every row from 1 to rowCount is visited. The counter
            // starts at -1, the first test makes it 0, and row 0 is skipped by the row > 0 check.
            // Otherwise SSGetNextNonEmptyRow walks the non-empty rows until it returns -1.
            int row = hasOddEven ? -1 : 0;
            while ((hasOddEven && row++ < rowCount) || (!hasOddEven && (row = SpreadDll.SSGetNextNonEmptyRow(HWND, row)) != -1))
            {
                // row style

                if (row > 0)
                {
                    // The row style is loaded whether or not it is set. The odd/even pass below
                    // may still fill it and save it.
                    StyleInfo rowStyle = new StyleInfo();
                    rowStyle.Context = Context;
                    rowStyle.Load(HWND, -1, row);
                    bool rowStyleSet = rowStyle.IsSet();
                    if (rowStyleSet && rowStyle.Font == null) // B061087
                    {
                        rowStyle.Font = FromHFontCached(rowStyle.HFont);
                    }
                    int rowHeight = 0;
                    if (SpreadDll.SSGetRowHeightInPixels(HWND, row, ref rowHeight))
                    {
                        // Differences of 1 pixel or less are ignored. With a default of 20, a row
                        // of 21 is not stored but a row of 22 is.
                        if(Math.Abs(rowHeight - DefaultRowHeight) > 1)
                        {
                            SetRowHeight(row - 1, rowHeight);
                        }                            
                    }

                    if (SpreadDll.SSIsRowHidden(HWND, row))
                    {
                        SetRowVisble(row - 1, false);
                    }

                    if (SpreadDll.SSGetRowPageBreak(HWND, row))
                    {
                        PrintInfo.RowBreaks.Add(row - 1);
                    }

                    // column style + cell style

                    int col = -1;
                    // Columns with content in this row are added with a null style. The dictionary
                    // outlives this row, so these columns are also visited for every later row.
                    while ((col = SpreadDll.SSGetNextNonEmptyColumnInRow(HWND, row, col)) != -1)
                    {
                        if (col > 0 && !columnStyle.ContainsKey(col))
                        {
                            columnStyle.Add(col, null);
                        }
                    }

                    foreach (KeyValuePair<int, StyleInfo> pair in columnStyle)
                    {
                        col = pair.Key;
                        StyleInfo cellStyle = new StyleInfo();
                        cellStyle.Context = Context;
                        cellStyle.Load(HWND, col, row);
                        // With alternating colours every visited cell is stored, even without its
                        // own style, so the row colour can be applied to it.
                        if (cellStyle.IsSet() || hasOddEven)
                        {
                            StyleInfo colStyle = pair.Value;
                            if (cellStyle.Font == null) // B061087
                            {
                                cellStyle.Font = FromHFontCached(cellStyle.HFont);
                            }

                            // Row, then column, then alternating colour, then sheet are composed
                            // into the cell. Alternating colours fill only the back and fore
                            // colours that are still unset after the row and column steps.
                            cellStyle.ComposeStyle(rowStyle);
                            cellStyle.ComposeStyle(colStyle);
                            if (hasOddEven)
                            {
                                // Parity uses the 1-based Spread row, so Spread row 2 (model row
                                // 1) takes the even colours.
                                if (row % 2 == 0)
                                {
                                    if (hasEvenBackground && !cellStyle.IsBackColorSet())
                                    {
                                        cellStyle.BackColor = evenBackgroundColor;
                                    }

                                    if (hasEvenForeground && !cellStyle.IsForeColorSet())
                                    {
                                        cellStyle.ForeColor = evenFrontgroundColor;
                                    }
                                }
                                else
                                {
                                    if (hasOddBackground && !cellStyle.IsBackColorSet())
                                    {
                                        cellStyle.BackColor = oddBackgroundColor;
                                    }

                                    if (hasOddForeground && !cellStyle.IsForeColorSet())
                                    {
                                        cellStyle.ForeColor = oddFrontgroundColor;
                                    }
                                }
                            }

                            cellStyle.ComposeStyle(sheetStyle);
                            SetStyle(col - 1, row - 1, cellStyle); // load
                        }

                        // span

                        int colAnchor = -1;
                        int rowAnchor = -1;
                        int numCols = -1;
                        int numRows = -1;
                        // When the call returns 2, the span's anchor is stored shifted to 0-based,
                        // and its column and row counts are stored unchanged.
                        if (SpreadDll.SSGetCellSpan(HWND, col, row, ref colAnchor, ref rowAnchor, ref numCols, ref numRows) == 2)
                        {
                            SetSpan(colAnchor - 1, rowAnchor - 1, numCols, numRows);
                        }                                                
                    }

                    // update row style
                    {
                        // The row's own style gets the same alternating colours, but only where it
                        // has no colour of its own. It is stored when it was set or has just been
                        // changed.
                        bool update = false;
                        if (hasOddEven)
                        {
                            if (row % 2 == 0)
                            {
                                if (hasEvenBackground && !rowStyle.IsBackColorSet())
                                {
                                    update = true;
                                    rowStyle.BackColor = evenBackgroundColor;
                                }
                                if (hasEvenForeground && !rowStyle.IsForeColorSet())
                                {
                                    update = true;
                                    rowStyle.ForeColor = evenFrontgroundColor;
                                }
                            }
                            else
                            {
                                if (hasOddBackground && !rowStyle.IsBackColorSet())
                                {
                                    update = true;
                                    rowStyle.BackColor = oddBackgroundColor;
                                }
                                if (hasOddForeground && !rowStyle.IsForeColorSet())
                                {
                                    update = true;
                                    rowStyle.ForeColor = oddFrontgroundColor;
                                }
                            }
                        }

                        if (rowStyleSet || update)
                        {
                            rowStyle.ComposeStyle(sheetStyle);
                            SetStyle(-1, row - 1, rowStyle);
                        }
                    }
                }
            }


            // update col style
            foreach (KeyValuePair<int, StyleInfo> pair in columnStyle)
            {
                // Column styles are composed with the sheet style and stored once every row has
                // been processed. Columns added with a null style are skipped.
                StyleInfo columnStyleInfo = pair.Value;
                if (columnStyleInfo != null)
                {
                    columnStyleInfo.ComposeStyle(sheetStyle);
                    SetStyle(pair.Key - 1, -1, columnStyleInfo);
                }
            }
        }

        /// <summary>
        /// Walks non-empty cells row by row, starting at Spread cell (1,1), and stores values and,
        /// unless NoFormulas is set, Excel formulas. Next-cell calls return -1 when nothing is
        /// left, which ends the loops.
        /// </summary>
        private void LoadSheetData()
        {
            int col = 1;
            int row = 1;

            StyleInfo defColStyle = GetStyle(-1, -1);
            StringBuilder stringBuilder = new StringBuilder(4096);
            StringBuilder formulaBuilder = new StringBuilder(4096);

            while (row != -1)
            {
                StyleInfo defRowStyle = GetStyle(-1, row - 1);

                while (col != -1)
                {
                    bool skipValue = false;
                    string value = null;

                    // The style used to choose how a value is read falls back from cell, to row,
                    // to column, to the sheet style stored by LoadSheetSetting.
                    StyleInfo cellStyle = GetStyle(col - 1, row - 1) ?? defRowStyle ?? GetStyle(col - 1, -1) ?? defColStyle;

                    if (cellStyle != null && cellStyle.CellType != null)
                    {
                        if (cellStyle.CellType is NumberCellType)
                        {
                            SpreadDll.SSGetValue(HWND, col, row, stringBuilder); // B074189 need use GetValue instead GetData
                                
                            value = stringBuilder.ToString();
                            // A number value starting with "1.#" is read again with SSGetData
                            // instead.
                            if (value.StartsWith("1.#")) // B055486
                            {
                                SpreadDll.SSGetData(HWND, col, row, stringBuilder);
                                value = stringBuilder.ToString();
                            }
                        }
                        else if (cellStyle.CellType is ComboBoxCellType || cellStyle.CellType is CheckBoxCellType || cellStyle.CellType is ButtonCellType ||
                            cellStyle.CellType is PicCellType || cellStyle.CellType is CustomCellType)
                        {
                            SpreadDll.SSGetData(HWND, col, row, stringBuilder);
                            value = stringBuilder.ToString();
                            // For these cell types, empty data means no value is stored and the
                            // generic read below is skipped.
                            if (string.IsNullOrEmpty(value))
                            {
                                skipValue = true;
                            }
                        }
                        else if (cellStyle.CellType is OwnerDrawCellType || cellStyle.CellType is PictureCellType)
                        {
                            skipValue = true;
                        }
                    }

                    // Generic read for everything not handled above. The buffer is first grown to
                    // the reported length plus 1 for the terminator.
                    if (!skipValue && string.IsNullOrEmpty(value))  // B061342
                    {
                        int valueLength = SpreadDll.SSGetValueLen(HWND, col, row) + 1;
                        stringBuilder.EnsureCapacity(valueLength);
                        SpreadDll.SSGetValue(HWND, col, row, stringBuilder);
                        value = stringBuilder.ToString();
                    }

                    if (!string.IsNullOrEmpty(value))
                    {
                        SetValue(col - 1, row - 1, value);
                        // The shared buffer is emptied after each stored value, so the next cell's
                        // text doesn't start with old characters.
                        stringBuilder.Remove(0, stringBuilder.Length);
                    }

                    if ((Context.Flags & FarPoint.Excel.ExcelSaveFlags.NoFormulas) == 0)
                    {
                        // A formula is read only when its reported length is positive. The formula
                        // buffer is reset after each use.
                        int formulaLen = SpreadDll.SSGetExcelFormulaLen(HWND, col, row); // B068325
                        if (formulaLen > 0)
                        {
                            SpreadDll.SSGetExcelFormula(HWND, col, row, formulaBuilder);
                            SetFormula(col - 1, row - 1, formulaBuilder.ToString());
                            formulaBuilder.Remove(0, formulaBuilder.Length);
                        }
                    }

                    col = SpreadDll.SSGetNextNonEmptyColumnInRow(HWND, row, col);
                }

                row = SpreadDll.SSGetNextNonEmptyRow(HWND, row);

                if (row != -1)
                {
                    // Each new row restarts the column walk from -1, so it begins with that row's
                    // first non-empty column.
                    col = SpreadDll.SSGetNextNonEmptyColumnInRow(HWND, row, -1);
                }
            }
        }

        /// <summary>
        /// Builds a baseline style: white background, black text, 10pt MS Sans Serif, and an edit
        /// cell type that excludes numbers, has no case restriction and scrolls automatically.
        /// </summary>
        internal static StyleInfo CreateDefaultInfo()
        {
            StyleInfo info = new StyleInfo();
            info.BackColor = Drawing.Color.White;
            info.ForeColor = Drawing.Color.Black;
            info.Font = new Drawing.Font("MS Sans Serif", 10);
            EditCellType cellType = new EditCellType();
            cellType.CharSet = EditCharSet.ExcludeNumber;
            cellType.EditCase = EditCase.NoCaseRestrict;
            cellType.AutoScroll = true;
            info.CellType = cellType;

            return info;
        }

        public override bool Save()
        {
            return Save(true);
        }

        /// <summary>
        /// Writes every model back to the control. Model indexes are 0-based and Spread's are
        /// 1-based, so each index gets +1 and -1 stays -1 for whole rows or columns. With cleanup
        /// true, every style in StyleModel is disposed at the end.
        /// </summary>
        public bool Save(bool cleanup)
        {
            _logfontCache.Clear();

            short sheetID = SpreadDll.SSGetSheet(HWND);
            SpreadDll.SSSetSheetName(HWND, sheetID, _name);
            SpreadDll.SSSetSheetVisible(HWND, sheetID, Visible);
            SpreadDll.SSSetMaxCols(HWND, ColCount);
            SpreadDll.SSSetMaxRows(HWND, RowCount);
            SpreadDll.SSSetColHeaderDisplay(HWND, _colHeaderDisplay);
            SpreadDll.SSSetRowHeaderDisplay(HWND, _rowHeaderDisplay);
            
            SpreadDll.SSSetFreeze(HWND, _frozenColumnCount, _frozenRowCount);
            
            SpreadDll.SSSetActiveCell(HWND, _activeCol + 1, _activeRow + 1);
            
            SpreadDll.SSSetGridType(HWND, _gridType);
            SpreadDll.SSSetGridColor(HWND, StyleInfo.ColorToWin32(_gridLineColor));

            // spans
            foreach (KeyValuePair<Coord2D, Coord2D> pair in SpanModel)
            {
                // The anchor gets +1, while the column and row counts pass through unchanged.
                SpreadDll.SSAddCellSpan(HWND, pair.Key.X + 1, pair.Key.Y + 1, pair.Value.X, pair.Value.Y);
            }

            // This is the inverse of Load's conversion. A 0-based X of 1 with width 3 gives UL
            // column 2 and LR column 1 + 3 = 4, and Load reads that back as 4 - 2 + 1 = 3.
            foreach (KeyValuePair<Coord2D, Coord2D> pair in SelectionModel)
            {
                SS_CELLCOORD cellUL;
                cellUL.col = pair.Key.X == -1 ? -1 : pair.Key.X + 1; // -1: whole rows or columns, as Load reads them
                cellUL.row = pair.Key.Y == -1 ? -1 : pair.Key.Y + 1;
                SS_CELLCOORD cellLR;
                cellLR.col = pair.Key.X == -1 ? -1 : pair.Key.X + pair.Value.X;
                cellLR.row = pair.Key.Y == -1 ? -1 : pair.Key.Y + pair.Value.Y;

                SS_SELBLOCK block;
                block.cellUL = cellUL;
                block.cellLR = cellLR;

                SpreadDll.SSAddMultiSelBlocks(HWND, ref block);
            }

            // sheet style

            StyleInfo sheetStyle = GetStyle(-1, -1);
            // A Font without a GDI handle is first sent as a LOGFONT for the whole sheet (all -1).
            // The rest of the style is then saved to the sheet.
            if (sheetStyle != null)
            {
                if (sheetStyle.Font != null && sheetStyle.HFont == IntPtr.Zero)
                {
                    FPLOGFONT logFont = FromFontCached(sheetStyle.Font);
                    SpreadDll.SSSetLogFontRange(HWND, -1, -1, -1, -1, logFont);
                }

                sheetStyle.Save(HWND, -1, -1, -1, -1); // apply to sheet
            }

            // style

            foreach (KeyValuePair<Coord2D, StyleInfo> pair in StyleModel)
            {
                // Each entry covers a range from (X, Y) to (X2, Y2), shifted by +1 except for -1.
                // An entry with both X and Y at -1 is the sheet style, which was already written
                // above, so it is skipped.
                if (pair.Value != null)
                {
                    StyleInfo styleInfo = pair.Value;

                    int col = pair.Key.X == -1 ? -1 : pair.Key.X + 1;
                    int row = pair.Key.Y == -1 ? -1 : pair.Key.Y + 1;
                    int col2 = pair.Key.X2 == -1 ? -1 : pair.Key.X2 + 1;
                    int row2 = pair.Key.Y2 == -1 ? -1 : pair.Key.Y2 + 1;
                    if (col != -1 || row != -1)
                    {
                        if (styleInfo.Font != null && styleInfo.HFont == IntPtr.Zero)
                        {
                            FPLOGFONT logFont = FromFontCached(styleInfo.Font);
                            SpreadDll.SSSetLogFontRange(HWND, col, row, col2, row2, logFont);
                        }

                        styleInfo.Save(HWND, col, row, col2, row2);
                    }
                }
            }

            // The default Excel style's font is written to the cells addressed (-1, 0) and (0,
            // -1), which Load's row > 0 and col > 0 loops never read.
            StyleInfo defStyle = Excel.CreateDefaultExcelStyle();
            FPLOGFONT defFontLog = FromFontCached(defStyle.Font);
            SpreadDll.SSSetLogFont(HWND, -1, 0, defFontLog);
            SpreadDll.SSSetLogFont(HWND, 0, -1, defFontLog);

            // value

            foreach (KeyValuePair<Coord2D, object> pair in DataModel)
            {
                // Floating values are formatted with the invariant culture, so 1.5 becomes "1.5"
                // whatever the current culture is.
                string value;
                if (pair.Value is double || pair.Value is float || pair.Value is decimal)
                {
                    value = Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
                else
                {
                    value = Convert.ToString(pair.Value);
                    // For number, percent and currency cell types, the cell's composite style is
                    // saved at this one cell with its cell type removed. The cell type is then put
                    // back on the style object.
                    StyleInfo compositeStyle = StyleModel.GetCompositeStyleInfo(pair.Key.X, pair.Key.Y);
                    if (compositeStyle != null)
                    {
                        if (compositeStyle.CellType is NumberCellType ||
                            compositeStyle.CellType is PercentCellType ||
                            compositeStyle.CellType is CurrencyCellType)
                        {
                            CellType cellType = compositeStyle.CellType;
                            compositeStyle.CellType = null;
                            compositeStyle.Save(HWND, pair.Key.X + 1, pair.Key.Y + 1, pair.Key.X + 1, pair.Key.Y + 1);
                            compositeStyle.CellType = cellType;
                        }
                    }

                }

                if (pair.Value is bool)
                {
                    // Convert.ToString gives "True" or "False", which become "TRUE" or "FALSE".
                    value = value.ToUpperInvariant();
                }

                // B057311 convert formula text string starting with quote to string
                if (value.StartsWith("'", true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Removes only the first apostrophe, so "'123" is sent as the text "123".
                    value = value.Substring(1);
                }
                
                SpreadDll.SSSetValue(HWND, pair.Key.X + 1, pair.Key.Y + 1, value);
            }

            // note

            foreach (KeyValuePair<Coord2D, object> pair in NoteModel)
            {
                // Notes are written at their cell shifted to 1-based. The indicator and the
                // tooltip style are set only when at least one note exists.
                SpreadDll.SSSetCellNote(HWND, pair.Key.X + 1, pair.Key.Y + 1, Convert.ToString(pair.Value));
            }

            if (NoteModel.Count > 0) // B063608
            {
                SpreadDll.SSSetCellNoteIndicator(HWND, SpreadCellNoteIndicator.SS_CELLNOTEINDICATOR_SHOWANDFIREEVENT);
                SpreadDll.SSSetTextTip(HWND, SpreadNoteStyle.SS_TT_STATUS_FIXED, DEFAULT_COUNT, IntPtr.Zero, StyleInfo.ColorToWin32(Drawing.Color.Yellow), 0);
            }
            
            // formula

            int formulaCount = 0;
            // The final argument of SSSetFormula is true only when formulaCount reaches this count
            // minus 1. Skipped empty formulas do not advance formulaCount.
            int formulaModelCount = FormulaModel.Count;

            foreach (KeyValuePair<Coord2D, object> pair in FormulaModel)
            {
                string formula = pair.Value.ToString();
                if (string.IsNullOrEmpty(formula))
                {
                    continue;
                }

                string formulaTemp = formula.ToUpper();

                // fix PMT
                if (formulaTemp.IndexOf("PMT(") != -1)
                {
                    // Runs when "PMT(" appears anywhere in the upper-cased text. The rewrite
                    // itself is applied to the original text.
                    formula = SpreadAdapter.ReplaceFormulaFunction(formula, "PMT", "PMTXL"); // fix to B061304
                }

                // Only a failed formula that contains "%" gets a second attempt. Other failures
                // are left as they are.
                bool parseSuccess = SpreadDll.SSSetFormula(HWND, pair.Key.X + 1, pair.Key.Y + 1, formula, (formulaCount == formulaModelCount - 1));

                // B074946 we recognize % so make sure it parsed correclty when % is present in the formula.
                if (!parseSuccess && formula.Contains("%"))
                {
                    try
                    {
                        // The formula is parsed and unparsed with the 0-based row and column and
                        // the adapter's custom and sheet names, then sent again. Any exception is
                        // swallowed, and the first failure stands.
                        Parser p = new Parser();
                        CalcEngine.Expression expr = p.Parse(formula, 
                                                            pair.Key.Y, 
                                                            pair.Key.X, 
                                                            false,
                                                            new Dictionary<string, CalcEngine.FunctionInfo>(), 
                                                            Spread.CustomNames, 
                                                            Spread.SheetNames);
                        formula = p.Unparse(expr, pair.Key.Y, pair.Key.X, false);
                        parseSuccess = SpreadDll.SSSetFormula(HWND, pair.Key.X + 1, pair.Key.Y + 1, formula, (formulaCount == formulaModelCount - 1));
                    }
                    catch
                    {}
                }

                formulaCount++;
            }
            

            // axis

            foreach (KeyValuePair<Coord2D, int> pair in AxisModel)
            {
                // Key.X selects the column or row axis, and Key.Y is the 0-based index, or -1 for
                // the default. The value is a size in pixels.
                if (pair.Key.X == (int)AxisName.Column)
                {
                    SpreadDll.SSSetColWidthInPixels(HWND, pair.Key.Y != -1 ? pair.Key.Y + 1 : -1, pair.Value);
                }
                else if (pair.Key.X == (int)AxisName.Row)
                {
                    SpreadDll.SSSetRowHeightInPixels(HWND, pair.Key.Y != -1 ? pair.Key.Y + 1 : -1, pair.Value);
                }
            }

            // Only entries with value 0 hide anything.
            foreach (KeyValuePair<Coord2D, int> pair in AxisVisibleModel)
            {
                if (pair.Key.X == (int)AxisName.Column && pair.Value == 0)
                {
                    // Hiding all columns sets the default width to 0 and hides each column from 1
                    // to ColCount one at a time. Hiding all rows passes -1 directly and sets the
                    // default height to 0.
                    if (pair.Key.Y == -1)
                    {
                        SpreadDll.SSSetColWidthInPixels(HWND, -1, 0);

                        for (int i = 1; i <= ColCount; i++)
                        {
                            SpreadDll.SSShowCol(HWND, i, false);
                        }
                    }
                    else
                    {
                        SpreadDll.SSShowCol(HWND, pair.Key.Y + 1, false);
                    }
                }
                else if (pair.Key.X == (int)AxisName.Row && pair.Value == 0)
                {
                    SpreadDll.SSShowRow(HWND, pair.Key.Y != -1 ? pair.Key.Y + 1 : -1, false);

                    if (pair.Key.Y == -1)
                    {
                        SpreadDll.SSSetRowHeightInPixels(HWND, -1, 0);
                    }
                }
            }

            ColumnHeader.Save();
            RowHeader.Save();
            PrintInfo.Save();

            // Style disposal is optional so that a caller can keep using the styles after saving.
            if (cleanup)
            {
                CleanUpStyle();
            }

            // Every cached key Font is disposed. These are the style fonts converted above and the
            // default Excel style's font, so those Font objects must not be used once Save has
            // returned.
            foreach (KeyValuePair<Drawing.Font, FPLOGFONT> pair in _logfontCache)
            {
                if (pair.Key != null)
                {
                    pair.Key.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes every non-null style in StyleModel. The styles stay in the model, so they must
        /// not be used again.
        /// </summary>
        public void CleanUpStyle()
        {
            foreach (KeyValuePair<Coord2D, StyleInfo> pair in StyleModel)
            {
                if (pair.Value != null)
                {
                    StyleInfo style = pair.Value;
                    style.Dispose();
                }
            }
        }

    }
}
