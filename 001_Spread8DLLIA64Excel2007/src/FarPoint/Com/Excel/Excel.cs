/*
 * Connects an Excel import/export engine to a Spread control reached through SpreadAdapter. On
 * load, the engine calls the IExcelBiffRead and IExcelXml setters. These add sheets, keep XML
 * styles in _styles under generated names, and push values, formulas, styles, spans and print
 * settings into SheetView objects; Finish then saves the adapter once. On save, ExcelGetFormats
 * must run first. It walks each sheet's style, data and formula models through FindModifiedCells
 * to fill _nonEmptyItems, the per-sheet axis dictionaries and _styles, and returns the format
 * list. ExcelGetAxisInfo and ExcelGetCellInfo then read those collections, turning style names
 * into positions in _styles. The screen dpi measured at construction converts pixels to twips and
 * points.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

using System.IO;
using System.Text;
using System.Windows.Forms;

using FarPoint.CalcEngine;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

#endregion //End of Using Directives

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// Reading and writing go through the same fields. The read path fills _styles with XML styles
    /// and sets the sheet-default style name, while the write path adds sheet styles to _styles and
    /// fills _nonEmptyItems and the axis lists. A style's position in _styles is what both paths
    /// use as its index.
    /// </summary>
    internal class Excel : FarPoint.Excel.IExcelRead, FarPoint.Excel.IExcelBiffRead, FarPoint.Excel.IExcelWrite, FarPoint.Excel.IExcelXml, FarPoint.Excel.IExcelBiffWrite, IContextSupport, FarPoint.Excel.ISupportedProduct
    {
        /// <summary>
        /// Built-in name for a print area. IExcelXml.ExcelSetCustomNames still registers it with a
        /// null definition, but never passes its definition to the adapter; the same applies to
        /// PRINT_TITLES.
        /// </summary>
        private const string PRINT_AREA = "_xlnm.Print_Area";
        private const string PRINT_TITLES = "_xlnm.Print_Titles";
        /// <summary>
        /// Sheet size limits: 256 columns by 65536 rows for the older binary format, and 16384 by
        /// 1048576 for the Excel 2007 format.
        /// </summary>
        public const int EXCEL_MAXCOLS = 256;
        public const int EXCEL_MAXROWS = 65536;
        public const int EXCEL12_MAXCOLS = 16384;
        public const int EXCEL12_MAXROWS = 1048576;
        /// <summary>
        /// Active pane recorded by ExcelSetPane. ExcelSetSelection applies a selection only when
        /// its pane number is 3 and also equals this value. Starting at 3 lets selections apply
        /// when no pane record arrives before them.
        /// </summary>
        private int _activePaneIndex = 3;
        /// <summary>
        /// Shared with _spread and _excelFormatConverter through the Context setter. Its Flags
        /// (DataOnly, NoFormulas) steer almost every write method, and Finish checks IsExport.
        /// </summary>
        private Context _context;
        /// <summary>
        /// Sheet whose formulas ExcelGetCellFormulaString reads, since that method has no sheet
        /// parameter. It is set only by the column pass of IExcelBiffWrite.ExcelGetAxisInfo and
        /// stays -1 until then.
        /// </summary>
        private int _currentSheetIndex = -1;

        /// <summary>
        /// Name of the style an unnamed XML style with id 0 received in IExcelXml.ExcelSetStyle.
        /// ExcelAddSheet, ExcelSetProtect and IExcelXml.ExcelSetCellFormat use it as the sheet-wide
        /// style.
        /// </summary>
        private string _currentSheetDefaultStyleName;

        // dpi is 96 during saving, but varies during loading.
        private readonly float _dpiX = -1f;
        /// <summary>
        /// _dpiY drives every pixel-to-twip and pixel-to-point conversion for row heights and
        /// default widths, including IExcelXml.ExcelSetDefColWidth. _dpiX is read only by
        /// IExcelXml.ExcelGetDefColWidth.
        /// </summary>
        private readonly float _dpiY = -1f;

        /// <summary>
        /// Converts between Spread cell types and Excel number format ids and codes in both
        /// directions; it receives the same Context as this class.
        /// </summary>
        private readonly ExcelFormatConverter _excelFormatConverter = new ExcelFormatConverter();

        /// <summary>
        /// Set from the workbook's date-system flag by ExcelSet1904. It decides whether a 1462-day
        /// offset is added to serials on load, and whether the early-1900 day shift applies on load
        /// and save.
        /// </summary>
        private bool _is1904Date;
        /// <summary>
        /// Prefix number in generated style names. It stays -1 in this code, so style id 5 is
        /// looked up as "x-1-5" by every method that builds the name.
        /// </summary>
        private int _excelSheetNamedStyleIndex = -1;
        /// <summary>
        /// Keeps IExcelBiffRead.Finish from saving the adapter more than once.
        /// </summary>
        private bool _finished;

        // for write
        private readonly SortedDictionary<TriCoord, ItemInfo> _nonEmptyItems;

        /// <summary>
        /// One dictionary per sheet, indexed by sheet position, of rows that carry a style, size or
        /// visibility setting. ExcelGetFormats adds one empty dictionary per sheet, and
        /// FindModifiedCells and ExcelGetAxisInfo fill it.
        /// </summary>
        private readonly List<Dictionary<int, AxisItem>> _rowAxisItems = new List<Dictionary<int, AxisItem>>();
        /// <summary>
        /// Column counterpart of _rowAxisItems, with the same per-sheet indexing and lifetime.
        /// </summary>
        private readonly List<Dictionary<int, AxisItem>> _colAxisItems = new List<Dictionary<int, AxisItem>>();

        // for write
        private readonly SortedList<string, StyleInfo> _styles; // ordered by name.

        /// <summary>
        /// Wraps the hosting control's window handle; every sheet, print and calc setting is read
        /// from or written to it.
        /// </summary>
        private readonly SpreadAdapter _spread;

        /// <summary>
        /// Active tab index from ExcelSetTabs. It is applied in ExcelAddSheet once enough sheets
        /// exist to hold it.
        /// </summary>
        private int _activeSheetIndex;

        /// <summary>
        /// Measures the screen resolution by creating a Graphics over a 1x1 bitmap; both objects
        /// are disposed before the constructor returns.
        /// </summary>
        public Excel(FPCONTROL ctl)
        {
            _spread = new SpreadAdapter(ctl.hWnd);

            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                _dpiX = g.DpiX;
                _dpiY = g.DpiY;
            }

            _nonEmptyItems = new SortedDictionary<TriCoord, ItemInfo>(TriCoordComparer.Instance);
            _styles = new SortedList<string, StyleInfo>();
        }

        /// <summary>
        /// Write-side record for one coordinate in _nonEmptyItems. styleName comes from
        /// FindModifiedCells; styleIndex stays -1 until ExcelGetFormats resolves the name to a
        /// position in _styles; value and formula are what ExcelGetCellInfo emits.
        /// </summary>
        internal class ItemInfo
        {
            public string styleName;
            public int styleIndex = -1; // for writing.

            public bool isStyleFormatted = false;
            public object value;
            public object formula;

            public ItemInfo()
            {
            }

            public ItemInfo(int styleIndex, bool isStyleFormatted, object value, object formula)
            {
                this.styleIndex = styleIndex;
                this.isStyleFormatted = isStyleFormatted;
                this.value = value;
                this.formula = formula;
            }
        }

        /// <summary>
        /// Read-only sheet name handed to the formula parser through _spread.SheetNames; assigning
        /// Name throws NotSupportedException.
        /// </summary>
        internal class SheetName : INameSupport
        {
            private readonly string _name;


            public SheetName(string name)
            {
                _name = name;
            }

            #region INameSupport Members

            string INameSupport.Name
            {
                get { return _name; }
                set { throw new NotSupportedException(); }
            }

            #endregion
        }

        #region Excel Chart Items

        /// <summary>
        /// The chart reader and writer accessors and ExcelGetChartShape all return null, and
        /// ExcelGetAxisInfo here returns false, so no chart data passes through this class.
        /// </summary>
        public IExcelChartReader ExcelChartReader
        {
            get { return null; }
        }

        public void SetDataSource()
        {
        }

        public IExcelChartWriter ExcelChartWriter
        {
            get { return null; }
        }


        public bool ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList size, ArrayList hidden, ArrayList styleIndex, ArrayList isStyleFormattedList, bool rowAxis, ref int maxColumnSet)
        {
            return false;
        }

        public List<ExcelChartShape> ExcelGetChartShape(int sheet)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Size, visibility and style of one row or column, collected for ExcelGetAxisInfo.
        /// styleIndex is -1 for no style, -2 when FindModifiedCells saw a style whose index has not
        /// been looked up yet, and otherwise a position in _styles. A size of -1 means the sheet
        /// default. GetHashCode returns the index, but Equals is not overridden.
        /// </summary>
        internal class AxisItem
        {
            public bool hidden = false;

            public override int GetHashCode()
            {
                return index;
            }

            public int index = -1;
            public int size = -1;
            public int styleIndex = -1;
            public bool isStyleFormatted = true;
        }

        /// <summary>
        /// The setter passes the same Context to the adapter and the format converter, so all three
        /// log and check flags against one object.
        /// </summary>
        public Context Context
        {
            get
            {
                return _context;
            }

            set
            {
                _context = value;
                _spread.Context = _context;
                _excelFormatConverter.Context = _context;
            }
        }

        #region IExcelBiffRead Members

        /// <summary>
        /// Appends a sheet and sets its name and visibility (only hiddenState 0 is visible). It
        /// re-applies the stored active tab as soon as the count passes it, so tabCur 2 takes
        /// effect when the third sheet is added. The name is also registered for the formula
        /// parser.
        /// </summary>
        bool IExcelBiffRead.ExcelAddSheet(string sheetName, byte hiddenState)
        {
            SheetView sheet = new SheetView(_spread);

            _spread.Sheets.Add(sheet);
            sheet.Name = sheetName;
            sheet.Visible = hiddenState == 0;
            if (_spread.Sheets.Count > _activeSheetIndex && _spread.ActiveSheetIndex != _activeSheetIndex)
            {
                _spread.ActiveSheetIndex = _activeSheetIndex;
            }

            _spread.SheetNames.Add(new SheetName(sheetName));

            StyleInfo style = null;
            if (!string.IsNullOrEmpty(_currentSheetDefaultStyleName))
            {
                _styles.TryGetValue(_currentSheetDefaultStyleName, out style);
            }
            // The sheet-wide style is the default XML style when one was registered, and null
            // otherwise.
            sheet.SetStyle(-1, -1, style);
            return true;
        }

        short IExcelBiffRead.ExcelGetCommentObjId()
        {
            return -1;
        }

        bool IExcelBiffRead.ExcelGetFontInfo(ref bool getDefaultFontNameFromResource)
        {
            getDefaultFontNameFromResource = false;
            return true;
        }

        ArrayList IExcelBiffRead.ExcelGetSharedFormula(int row, int col)
        {
            return null;
        }

        /// <summary>
        /// Records the date system for later ExcelSetCellValue and ExcelGetCellInfo calls.
        /// </summary>
        bool IExcelBiffRead.ExcelSet1904(bool date1904)
        {
            _is1904Date = date1904;
            return true;
        }

        bool IExcelBiffRead.ExcelSetCommentObjId(short objId)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetExternName(string name)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetExternSheet(object externSheet)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetExternSheet2(short startSheetIndex, short endSheetIndex)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetExternSheet2(string fileName, string startSheet, string endSheet)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetFilePass()
        {
            return false;
        }

        bool IExcelBiffRead.ExcelSetPassword(bool isSheet, int passwordKey)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetSaveExtLinks(bool saveLinks)
        {
            return true;
        }

        /// <summary>
        /// Scroll bar visibility is control-wide, so the last call wins for every sheet.
        /// </summary>
        bool IExcelBiffRead.ExcelSetScroll(bool dispHScroll, bool dispVScroll)
        {
            _spread.ShowHScrollBar = dispHScroll;

            _spread.ShowVScrollBar = dispVScroll;
            return true;
        }

        bool IExcelBiffRead.ExcelSetSupbook(short tabCount, byte[] supbookData)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetSupbook2(short sheetCount, ArrayList supBookList)
        {
            return true;
        }

        /// <summary>
        /// Tab visibility maps to always or never. The ratio comes in thousandths, so 600 becomes
        /// 0.6. The first visible tab is zero-based here but one-based on the control, so 0 becomes
        /// 1.
        /// </summary>
        bool IExcelBiffRead.ExcelSetTabs(bool dispTabs, int tabCur, int tabFirst, int tabSel, int tabRatio)
        {
            _spread.TabStripPolicy = dispTabs ? SpreadTabStripPolicy.SS_TABSTRIPPOLICY_ALWAYS : SpreadTabStripPolicy.SS_TABSTRIPPOLICY_NEVER;

            _spread.TabStripRatio = tabRatio / 1000d;
            // Sheets may not exist yet, so the active tab is only stored here; ExcelAddSheet
            // applies it.
            _activeSheetIndex = tabCur;

            _spread.TabStripLeftSheet = (short)(tabFirst + 1);
            return true;
        }

        bool IExcelBiffRead.ExcelSetWindow(Rectangle rect, bool hidden, bool iconic)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetXF(IExcelXF xf)
        {
            return true;
        }

        /// <summary>
        /// Saves the loaded state into the control once. It does nothing when there is no Context,
        /// when the Context is exporting, or after a previous call.
        /// </summary>
        void IExcelBiffRead.Finish()
        {
            if ((Context == null) || Context.IsExport || _finished)
            {
                return;
            }

            _finished = true;

            _spread.Save();
        }

        bool IExcelBiffRead.ExcelBof(short sheet)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetArrayFormula(
                int sheet,
                int rowFirst,
                int rowLast,
                short colFirst,
                short colLast,
                byte[] formula,
                byte[] extra)
        {
            return true;
        }

        /// <summary>
        /// A count of 0 or below becomes 1 before it is narrowed to short for MaxIterations.
        /// </summary>
        bool IExcelBiffRead.ExcelSetCalcCount(
                short sheet,
                int iterCount)
        {
            iterCount = Math.Max(1, iterCount);
            _spread.MaxIterations = (short)iterCount;
            return true;
        }

        bool IExcelBiffRead.ExcelSetCalcMode(short sheet, short autoRecalc)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetCellFormat(
                short sheet,
                int row,
                int col,
                int ixf,
                Type type)
        {
            return true;
        }

        bool FarPoint.Excel.IExcelBiffRead.ExcelSetCellFormula(short sheet, int row, int col, BinaryReader rdr, BinaryReader rdrExtra, int rowFirst, int colFirst)
        {
            return true;
        }

        /// <summary>
        /// Sets the formula on the cell. If no level of the cell's style gives it a cell type and
        /// its current value is not a string, it first gets a NumberCellType with 5 decimals and a
        /// leading zero.
        /// </summary>
        bool IExcelBiffRead.ExcelSetCellFormula(
                short sheet,
                int row,
                int col,
                string formula)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // GetCompositeCellType returns null both when no style is found and when the style
            // found has no cell type; either case counts as untyped here.
            CellType cellType = GetCompositeCellType(spreadSheet.StyleModel, col, row);
            object value = spreadSheet.GetValue(col, row);

            if (cellType == null && !(value is string))
            {
                // formula calcs only red as double.
                StyleInfo style = new StyleInfo();
                NumberCellType numberCellType = new NumberCellType();

                numberCellType.Precision = 5;
                numberCellType.LeadingZero = LeadingZero.Yes;
                style.CellType = numberCellType;

                spreadSheet.SetStyle(col, row, style);
            }

            spreadSheet.SetFormula(col, row, formula);
            return true;
        }

        /// <summary>
        /// Stores the note text on the cell. A single sticky note switches the whole control to
        /// showing note indicators without firing events; no path turns it back.
        /// </summary>
        bool IExcelBiffRead.ExcelSetCellNote(short sheet, int row, int col, bool stickyNote, string note)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            spreadSheet.SetNote(col, row, note);

            if (stickyNote)
            {
                _spread.CellNoteIndicator = SpreadCellNoteIndicator.SS_CELLNOTEINDICATOR_SHOWANDDONOTFIREEVENT;
            }

            return true;
        }

        /// <summary>
        /// Stores a loaded value and may reshape it or give the cell a style, depending on the cell
        /// type of the cell's composed style. Null values and empty strings are dropped, leaving
        /// the cell empty.
        /// </summary>
        bool IExcelBiffRead.ExcelSetCellValue(
                short sheet,
                int row,
                int col,
                object value)
        {
            if (value == null)
            {
                return true;
            }

            if ((value is string) && ((string)value).Length == 0)
            {
                return true;
            }

            SheetView spreadSheet = _spread.Sheets[sheet];
            StyleInfo style = new StyleInfo();
            // A fresh StyleInfo is composed from the cell's own style, then its row, its column
            // and the sheet-wide style, in that order, so the whole hierarchy is seen when the
            // cell type is checked.
            style.ComposeStyle(spreadSheet.GetStyle(col, row));
            style.ComposeStyle(spreadSheet.GetStyle(-1, row));
            style.ComposeStyle(spreadSheet.GetStyle(col, -1));
            style.ComposeStyle(spreadSheet.GetStyle(-1, -1));

            // Only double, int, short, float and long values are converted or typed; any other
            // value type reaches SetValue unchanged.
            if (value is double || value is int || value is short || value is float || value is long)
            {
                if (style != null && style.CellType != null)
                {
                    if (style.CellType is DateCellType || style.CellType is TimeCellType)
                    {
                        try
                        {
                            // A serial becomes a DateTime, with 1462 days added in the 1904
                            // system. In the 1900 system, dates before March 1900 move forward one
                            // day. For example, serial 1 gives 1899-12-31 and becomes 1900-01-01,
                            // while serial 61 gives 1900-03-01 and stays.
                            DateTime date = DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture) + (_is1904Date ? 1462 : 0));
                            if (!_is1904Date)
                            {
                                if (date.Year < 1900 || (date.Year == 1900 && date.Month < 3))
                                {
                                    date = date.AddDays(1);
                                }
                            }

                            // Date cells receive the text "MMddyyyy" (01011900 for the example
                            // above) and time cells "HHmmss". If the conversion throws, the catch
                            // leaves the original number in value.
                            if (style.CellType is DateCellType)
                            {
                                value = date.ToString("MMddyyyy", CultureInfo.InvariantCulture);
                            }
                            else if (style.CellType is TimeCellType)
                            {
                                value = date.ToString("HHmmss", CultureInfo.InvariantCulture);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (style.CellType is CurrencyCellType)
                    {
                        // Currency values beyond the float range are logged with one-based column
                        // and row numbers and replaced by Double.MaxValue or Double.MinValue.
                        double tmp = Convert.ToDouble(value);

                        if (tmp > float.MaxValue)
                        {
                            Context.AppendLog(col + 1, row + 1, Resources.LOG_FLOATOUTOFBOUNDS, value);
                            value = Double.MaxValue;
                        }
                        else if (tmp < float.MinValue)
                        {
                            Context.AppendLog(col + 1, row + 1, Resources.LOG_FLOATOUTOFBOUNDS, value);
                            value = Double.MinValue;
                        }
                    }
                    else if (style.CellType is EditCellType)
                    {
                        // Edit cells get the number as text through ToString, so 2.5 is stored as
                        // a string.
                        value = value.ToString();
                    }
                }

                if (style == null)
                {
                    style = new StyleInfo();
                }

                // A number with no cell type at any level gets a clone of the composed style with
                // a NumberCellType of 2 decimals and a leading zero, set at cell level. The clone
                // carries the row, column and sheet settings into the cell's own style.
                if (style.CellType == null)
                {
                    StyleInfo newStyle = style.Clone() as StyleInfo;
                    NumberCellType numberCellType = new NumberCellType();

                    numberCellType.Precision = 2;
                    numberCellType.LeadingZero = LeadingZero.Yes;
                    newStyle.CellType = numberCellType;
                    spreadSheet.SetStyle(col, row, newStyle);
                }
            }

            spreadSheet.SetValue(col, row, value);

            return true;
        }

        bool IExcelBiffRead.ExcelSetColInfo(
                short sheet,
                short colFirst,
                short colLast,
                short ixf,
                int width,
                bool hidden,
                byte outlineLevel,
                bool collapsed,
                bool bufferColInfo)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetConditionalFormat(
                short sheet,
                int[] firstRows,
                int[] lastRows,
                int[] firstCols,
                int[] lastCols,
                byte comparisonOperator,
                IExcelXF xf,
                bool isFontSet,
                FontStyle fontStyle,
                int fontHeight,
                int patternStyle,
                byte[] firstCondition,
                byte[] lastCondition)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetCustomNames(short sheet, ArrayList customNameList)
        {
            return true;
        }

        /// <summary>
        /// The binary format's default width is stored without unit conversion, unlike
        /// IExcelXml.ExcelSetDefColWidth, which converts points to pixels.
        /// </summary>
        bool IExcelBiffRead.ExcelSetDefColWidth(short sheet, short defColWidth)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            spreadSheet.DefaultColumnWidth = defColWidth;

            return true;
        }

        bool IExcelBiffRead.ExcelSetDefaultRowHeight(short sheet, short defRowHeight)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetDelta(short sheet, double delta)
        {
            _spread.MaxChange = delta;
            return true;
        }

        /// <summary>
        /// The "plus 1" bounds are used directly as counts, and the first row and column are
        /// ignored. Data in A1:C10 arrives as 10 and 3 and gives 10 rows and 3 columns.
        /// </summary>
        bool IExcelBiffRead.ExcelSetDimensions(
                short sheet,
                int firstRow,
                int lastRowPlus1,
                short firstCol,
                short lastColPlus1)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            spreadSheet.ColCount = lastColPlus1;
            spreadSheet.RowCount = lastRowPlus1;
            return true;
        }

        /// <summary>
        /// With gridlines on, the grid type gets horizontal, vertical and solid flags; with them
        /// off, it keeps only the solid flag. Both headers follow dispRowColHdr; the other flags
        /// are not applied.
        /// </summary>
        bool IExcelBiffRead.ExcelSetDisplayElements(short sheet, bool dispFormula, bool dispZeros, bool dispGrid, bool dispRowColHdr, bool rightToLeftColumns)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            if (dispGrid)
            {
                spreadSheet.GridType = SpreadGridType.SS_GRID_HORIZONTAL | SpreadGridType.SS_GRID_VERTICAL | SpreadGridType.SS_GRID_SOLID;
            }
            else
            {
                spreadSheet.GridType = SpreadGridType.SS_GRID_SOLID;
            }

            if (dispRowColHdr)
            {
                spreadSheet.ColumnHeader.Visible = true;
                spreadSheet.RowHeader.Visible = true;
            }
            else
            {
                spreadSheet.ColumnHeader.Visible = false;
                spreadSheet.RowHeader.Visible = false;
            }

            return true;
        }

        /// <summary>
        /// Any non-zero iteration value turns on iterative calculation for the whole control.
        /// </summary>
        bool IExcelBiffRead.ExcelSetIteration(short sheet, short iteration)
        {
            _spread.Iteration = (iteration != 0);
            return true;
        }

        /// <summary>
        /// Adds a span for a merged range. A range reaching to or past both the last row and the
        /// last column is skipped.
        /// </summary>
        bool IExcelBiffRead.ExcelSetMergeCells(
                short sheet,
                int rowStart,
                int rowEnd,
                int colStart,
                int colEnd)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            if (rowEnd >= spreadSheet.RowCount && colEnd >= spreadSheet.ColCount)
            {
                return true;
            }

            // An end is pulled back to count-1 only when it is greater than the count. Rows 2..4
            // by columns 1..3 become SetSpan(1, 2, 3, 3), that is column, row, column count, row
            // count.
            if (spreadSheet.RowCount < rowEnd)
            {
                rowEnd = spreadSheet.RowCount - 1;
            }

            if (spreadSheet.ColCount < colEnd)
            {
                colEnd = spreadSheet.ColCount - 1;
            }

            spreadSheet.SetSpan(colStart, rowStart, colEnd - colStart + 1, rowEnd - rowStart + 1);
            return true;
        }

        /// <summary>
        /// For frozen panes, the sheet grows to at least x columns and y rows, then freezes that
        /// many; a 2-column, 1-row freeze on a 1x1 sheet first makes it 2 by 1. The active pane is
        /// stored whether or not panes are frozen.
        /// </summary>
        bool IExcelBiffRead.ExcelSetPane(short sheet, int x, int y, int rwTop, int colLeft, int pnnAct, bool isPanesFrozen)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            if (isPanesFrozen)
            {
                if (spreadSheet.ColCount < x)
                {
                    spreadSheet.ColCount = x;
                }

                spreadSheet.FrozenColumnCount = x;

                if (spreadSheet.RowCount < y)
                {
                    spreadSheet.RowCount = y;
                }

                spreadSheet.FrozenRowCount = y;
            }

            _activePaneIndex = pnnAct;
            return true;
        }

        /// <summary>
        /// Before setting protection, it gives the sheet the default XML style if the sheet has no
        /// sheet-wide style yet. Protect is control-wide, so the last sheet's flag wins.
        /// </summary>
        bool IExcelBiffRead.ExcelSetProtect(short sheet, bool isProtect)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            StyleInfo style;
            if (!string.IsNullOrEmpty(_currentSheetDefaultStyleName) && _styles.TryGetValue(_currentSheetDefaultStyleName, out style))
            {
                if (spreadSheet.GetStyle(-1, -1) == null)
                {
                    spreadSheet.SetStyle(-1, -1, style);
                }
            }

            _spread.Protect = isProtect;
            return true;
        }

        bool IExcelBiffRead.ExcelSetRefMode(short sheet, int refMode)
        {
            // Reference mode 1 selects A1 style with letter column headers; any other value
            // selects R1C1 with numbered headers. The style is control-wide, but the headers are
            // set per sheet.
            _spread.RefStyle = (refMode == 1) ? SpreadRefStyle.SS_REFSTYLE_A1 : SpreadRefStyle.SS_REFSTYLE_R1C1;

            SheetView spreadSheet = _spread.Sheets[sheet];

            spreadSheet.ColHeaderDisplay = (refMode == 1) ?
                SpreadHeaderDisplay.SS_HEADERDISPLAY_LETTERS :
                SpreadHeaderDisplay.SS_HEADERDISPLAY_NUMBERS;

            return true;
        }

        bool IExcelBiffRead.ExcelSetRowColGridColor(short sheet, Color color)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // An empty color leaves the grid line color as it was.
            if (!color.IsEmpty)
            {
                spreadSheet.GridLineColor = color;
            }

            return true;
        }

        bool IExcelBiffRead.ExcelSetRowColumnHeaders(short sheet, bool setRowHeaders, bool setColumnHeaders)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            spreadSheet.RowHeader.Visible = setRowHeaders;
            spreadSheet.ColumnHeader.Visible = setColumnHeaders;

            return true;
        }

        bool IExcelBiffRead.ExcelSetRowInfo(
                short sheet,
                int row,
                int colFirstDef,
                int colLastDefPlus1,
                short ixf,
                int height,
                byte outlineLevel,
                bool collapsed,
                bool zeroHeight,
                bool unSynced,
                bool ghostDirty)
        {
            return true;
        }

        /// <summary>
        /// Applies the selection ranges of the bottom-right pane (pane 3) and only when that is the
        /// active pane from ExcelSetPane. The active cell is set after all ranges.
        /// </summary>
        bool IExcelBiffRead.ExcelSetSelection(
                short sheet,
                byte paneNum,
                int rowActive,
                int colActive,
                int refCount,
                ArrayList rowFirst,
                ArrayList rowLast,
                ArrayList colFirst,
                ArrayList colLast)
        {
            if (paneNum != 3)
            {
                return true;
            }

            if (paneNum != _activePaneIndex)
            {
                return true;
            }


            int count = rowFirst.Count;
            SheetView spreadSheet = _spread.Sheets[sheet];
            for (int i = 0; i < count; i++)
            {
                int rowF = (int)rowFirst[i];
                int rowL = (int)rowLast[i];
                int colF = (int)colFirst[i];
                int colL = (int)colLast[i];

                // A range reaching the row count becomes row -1 with 0 rows, and the same applies
                // to columns. For example, rows 0..65535 by columns 2..3 on a 100-row sheet become
                // SetSeletion(2, -1, 2, 0).
                if (rowL >= spreadSheet.RowCount)
                {
                    rowF = -1;
                    rowL = 0;
                }

                if (colL >= spreadSheet.ColCount)
                {
                    colF = -1;
                    colL = 0;
                }

                spreadSheet.SetSeletion(colF, rowF, colF == -1 ? 0 : colL - colF + 1, rowF == -1 ? 0 : rowL - rowF + 1);
            }

            spreadSheet.ActiveCol = colActive;
            spreadSheet.ActiveRow = rowActive;
            return true;
        }

        bool IExcelBiffRead.ExcelSetShapeList(int sheet, ExcelShape[] excelShapeList)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetSharedFormula(
                int sheet,
                int rowFirst,
                int rowLast,
                short colFirst,
                short colLast,
                byte[] formula,
                byte[] extra)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetTopLeft(
                short sheet,
                int rwTop,
                int colLeft)
        {
            return true;
        }

        void IExcelBiffRead.ExcelSetValidationData(
                int valSheet,
                int inputSheet,
                ArrayList inputRgn,
                string[] valItems,
                ArrayList valRgnList,
                bool isEditable)
        {
        }

        bool FarPoint.Excel.IExcelBiffRead.ExcelSetSheetTabColor(short sheet, Color backColor)
        {
            return true;
        }

        // page margin is in inches unit
        bool IExcelBiffRead.ExcelSetLeftMargin(short sheet, double num)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.MarginLeft = (float)num;

            return true;
        }

        bool IExcelBiffRead.ExcelSetTopMargin(short sheet, double num)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.MarginTop = (float)num;

            return true;
        }

        bool IExcelBiffRead.ExcelSetRightMargin(short sheet, double num)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.MarginRight = (float)num;
            return true;
        }

        bool IExcelBiffRead.ExcelSetBottomMargin(short sheet, double num)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.MarginBottom = (float)num;

            return true;
        }

        bool IExcelBiffRead.ExcelSetHCenter(short sheet, bool center)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.CenterOnPageH = center;
            return true;
        }

        bool IExcelBiffRead.ExcelSetVCenter(short sheet, bool vertCenter)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.CenterOnPageV = vertCenter;
            return true;
        }

        /// <summary>
        /// Breaks are appended to the sheet's existing list, so two calls add both sets.
        /// </summary>
        bool IExcelBiffRead.ExcelSetColumnPageBreaks(short sheet, int[] pageBreaks)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.ColBreaks.AddRange(pageBreaks);
            return true;
        }

        bool IExcelBiffRead.ExcelSetRowPageBreaks(short sheet, int[] pageBreaks)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.RowBreaks.AddRange(pageBreaks);
            return true;
        }

        bool IExcelBiffRead.ExcelSetHeader(short sheet, string header)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.Header = header;
            return true;
        }

        bool IExcelBiffRead.ExcelSetFooter(short sheet, string footer)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.Footer = footer;
            return true;
        }

        bool IExcelBiffRead.ExcelSetPrintArea(short sheet, ArrayList printAreaList)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetPrintTitles(short sheet, Hashtable printTitlesTable)
        {
            return true;
        }

        /// <summary>
        /// One flag sets both row and column header printing; ExcelGetPrintHeaders reports true if
        /// either is on.
        /// </summary>
        bool IExcelBiffRead.ExcelSetPrintHeaders(short sheet, bool printHeaders)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.PrintColHeaders = printHeaders;
            sv.PrintInfo.PrintRowHeaders = printHeaders;
            return true;
        }

        bool IExcelBiffRead.ExcelSetPrintGridlines(short sheet, bool printGridlines)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.PrintGrid = printGridlines;
            return true;
        }

        /// <summary>
        /// The zoom goes to the print zoom; IExcelXml.ExcelSetPageSetup also writes ZoomFactor, and
        /// whichever runs last wins.
        /// </summary>
        bool IExcelBiffRead.ExcelSetZoom(short sheet, float zoom)
        {
            SheetView sv = _spread.Sheets[sheet];
            sv.PrintInfo.ZoomFactor = zoom;
            return true;
        }

        bool IExcelBiffRead.ExcelSetPageSetup(
                short sheet,
                short paperSize,
                short scale,
                short pageStart,
                short fitWidth,
                short fitHeight,
                bool leftToRight,
                bool isPortrait,
                bool noPls,
                bool noColor,
                bool draft,
                bool notes,
                bool noOrient,
                bool usePage,
                bool endNodes,
                short printRes,
                short vertPrintRes,
                double numHdr,
                double numFtr,
                short copies,
                bool useSmartPrint)
        {
            return true;
        }

        bool IExcelBiffRead.ExcelSetDrawingObjetsVisible(bool visible)
        {
            throw new NotSupportedException();
        }
        #endregion //End of IExcelBiffRead Members

        #region IExcelBiffWrite Members

        void IExcelBiffWrite.Finish()
        {
        }

        bool IExcelBiffWrite.ExcelGetFontInfo(ref bool getDefaultFontNameFromResource)
        {
            getDefaultFontNameFromResource = false;
            return true;
        }

        ArrayList IExcelBiffWrite.ExcelGetExternSheetInfo(ArrayList sheetList)
        {
            return null;
        }

        bool IExcelBiffWrite.ExcelGetExternNames(ArrayList externNames)
        {
            return true;
        }

        /// <summary>
        /// Builds the workbook's format list and, as a side effect, every collection the later
        /// write calls read. Entry 0 is the default format; one entry per _styles name follows, in
        /// name order.
        /// </summary>
        bool IExcelBiffWrite.ExcelGetFormats(ArrayList formats)
        {
            int count = _spread.Sheets.Count;

            StyleInfo[] styles = new StyleInfo[count]; // save sheet default styles
            // Unless DataOnly is set, the default starts from CreateDefaultExcelStyle and takes
            // the first sheet's sheet-wide font, non-empty colors, lock and cell type.
            StyleInfo style = CreateDefaultExcelStyle(); // create Excel default style

            // workbook default font.
            SheetView sheet = _spread.Sheets[0];

            if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == 0)
            {
                StyleInfo tempStyle = sheet.GetStyle(-1, -1);
                if (tempStyle.Font != null)
                {
                    style.Font = tempStyle.Font;
                }

                if (tempStyle.BackColor.HasValue)
                {
                    if (tempStyle.BackColor.Value != Color.Empty)
                    {
                        style.BackColor = tempStyle.BackColor;
                    }
                }

                if (tempStyle.ForeColor.HasValue)
                {
                    if (tempStyle.ForeColor.Value != Color.Empty)
                    {
                        style.ForeColor = tempStyle.ForeColor;
                    }
                }

                if (tempStyle.Lock.HasValue)
                {
                    style.Lock = tempStyle.Lock;
                }

                if (tempStyle.CellType != null)
                {
                    // An EditCellType on the sheet default is not copied whole. A new EditCellType
                    // carries only MultiLine, and its set alignments move to the style itself.
                    if (!(tempStyle.CellType is EditCellType))
                    {
                        style.CellType = tempStyle.CellType;
                    }
                    else
                    {
                        EditCellType editCellType = (EditCellType)tempStyle.CellType;
                        if (editCellType.MultiLine.HasValue)
                        {
                            style.CellType = new EditCellType();
                            ((EditCellType)style.CellType).MultiLine = editCellType.MultiLine;
                        }
                        if (editCellType.HAlign.HasValue)
                        {
                            style.HAlign = tempStyle.CellType.HAlign;
                        }
                        if (editCellType.VAlign.HasValue)
                        {
                            style.VAlign = tempStyle.CellType.VAlign;
                        }
                    }
                }
            }

            ExcelXFormat xf = (ExcelXFormat)XFFromStyle(style, style, false);

            formats.Add(xf);

            Dictionary<TriCoord, KeyValuePair<ItemInfo, string>> dirtyStyles = new Dictionary<TriCoord, KeyValuePair<ItemInfo, string>>();


            // Saves each sheet-wide style and gives the sheet empty axis dictionaries.
            // FindModifiedCells then adds the sheet's cells, rows, columns and styles to the
            // shared collections, indexed by this sheet number.
            for (int sheetIndex = 0; sheetIndex < count; sheetIndex++)
            {
                sheet = _spread.Sheets[sheetIndex];
                styles[sheetIndex] = sheet.GetStyle(-1, -1); // save default sheet style

                _rowAxisItems.Add(new Dictionary<int, AxisItem>());
                _colAxisItems.Add(new Dictionary<int, AxisItem>());

                FindModifiedCells(sheetIndex, sheet.StyleModel, sheet.DataModel, sheet.FormulaModel, dirtyStyles);
            }

            // In DataOnly mode the data has been collected, but styles get no index and only the
            // default format is returned.
            if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly)
            {
                return true;
            }

            foreach (KeyValuePair<TriCoord, KeyValuePair<ItemInfo, string>> kvp in dirtyStyles)
            {
                KeyValuePair<ItemInfo, string> itemAndStyleName = kvp.Value;

                // The pair's Key is the ItemInfo held in _nonEmptyItems, so this index is what
                // ExcelGetCellInfo later sees.
                itemAndStyleName.Key.styleIndex = _styles.IndexOfKey(kvp.Value.Value);

                // Whole rows and whole columns (exactly one coordinate -1) get the _styles entry
                // set back on the sheet, so later GetStyle calls in ExcelGetAxisInfo and
                // ExcelGetCellInfo return a style whose Name is in _styles.
                if ((kvp.Key.Col == -1 && kvp.Key.Row != -1) || (kvp.Key.Col != -1 && kvp.Key.Row == -1))
                {
                    _spread.Sheets[kvp.Key.Sheet].SetStyle(kvp.Key.Col, kvp.Key.Row, _styles[kvp.Value.Value]);
                }
            }

            for (int sheetIndex = 0; sheetIndex < count; sheetIndex++)
            {
                // Sheet-wide styles whose BackColor is Window or Transparent get an empty
                // BackColor; other colors stay as they are.
                if (!styles[sheetIndex].BackColor.Equals(SystemColors.Window)
                    && !styles[sheetIndex].BackColor.Equals(Color.Transparent))
                {
                    continue;
                }

                styles[sheetIndex].BackColor = Color.Empty;
            }

            // Formats follow _styles' sorted order, so the style at position i becomes entry i+1
            // after the default.
            for (int styleIndex = 0; styleIndex < _styles.Values.Count; styleIndex++)
            {
                StyleInfo styleInfo = _styles.Values[styleIndex];
                ExcelXFormat tmp = (ExcelXFormat)XFFromStyle(styleInfo, style, false);
                formats.Add(tmp);
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetNames(ArrayList names, ArrayList definitions, ArrayList sheets, bool haveExternNames)
        {
            return true;
        }

        bool IExcelBiffWrite.ExcelGetWindow(Rectangle rect, ref bool hidden, ref bool iconic)
        {
            iconic = false;
            return true;
        }

        /// <summary>
        /// "As needed" also counts as showing tabs. The ratio and first tab reverse ExcelSetTabs:
        /// 0.6 becomes 600, and left sheet 1 becomes 0, never below 0.
        /// </summary>
        bool IExcelBiffWrite.ExcelGetTabs(ref bool dispTabs, ref int tabCur, ref int tabFirst, ref int tabSel, ref int tabRatio)
        {
            SpreadTabStripPolicy policy = _spread.TabStripPolicy;
            dispTabs = policy == SpreadTabStripPolicy.SS_TABSTRIPPOLICY_ALWAYS || policy == SpreadTabStripPolicy.SS_TABSTRIPPOLICY_ASNEEDED;
            tabRatio = Convert.ToInt32(_spread.TabStripRatio * 1000d);
            tabCur = _spread.ActiveSheetIndex;
            tabFirst = Math.Max(0, _spread.TabStripLeftSheet - 1);
            return true;
        }

        bool IExcelBiffWrite.ExcelGetScroll(ref bool dispHScroll, ref bool dispVScroll)
        {
            dispHScroll = _spread.ShowHScrollBar;
            dispVScroll = _spread.ShowVScrollBar;
            return true;
        }

        /// <summary>
        /// Recognizes a calculation error by its runtime type name "CalcError" and maps its text to
        /// an error code. "#CIRCLE!" and "#NULL!" share the same code, and any other text throws
        /// ArgumentException. Every listed case sets a value other than 0xFF, so a matched error
        /// always returns true.
        /// </summary>
        bool IExcelBiffWrite.ExcelIsCalcError(object value, ref short errorVal)
        {
            bool isCalcError = false;

            if (value != null && value.GetType().Name == "CalcError")
            {
                errorVal = 0xFF;
                switch (value.ToString())
                {
                    case "#CIRCLE!":
                        errorVal = 0x00;
                        break;
                    case "#DIV/0!":
                        errorVal = 0x07;
                        break;
                    case "#NAME?":
                        errorVal = 0x1D;
                        break;
                    case "#N/A":
                        errorVal = 0x2A;
                        break;
                    case "#NULL!":
                        errorVal = 0x00;
                        break;
                    case "#NUM!":
                        errorVal = 0x24;
                        break;
                    case "#REF!":
                        errorVal = 0x17;
                        break;
                    case "#VALUE!":
                        errorVal = 0x0F;
                        break;
                    default:
                        {
                            throw new ArgumentException("Unrecognized Error Value -- Sheet:" + value);
                        }
                }

                if (errorVal != 0xFF)
                {
                    isCalcError = true;
                }
            }

            return isCalcError;
        }

        void IExcelBiffWrite.ExcelHasExternNames()
        {
        }

        bool IExcelBiffWrite.ExcelGetCalcMode(short sheet, ref short autoRecalc)
        {
            autoRecalc = (short)(_spread.AutoCalc ? 1 : 0);
            return true;
        }

        /// <summary>
        /// Gets the cell formula.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <param name="formula">The formula.</param>
        /// <returns></returns>
        ArrayList IExcelBiffWrite.ExcelGetCellFormula(short sheet, int row, int col, object formula)
        {
            return null;
        }

        /// <summary>
        /// Adds, in _nonEmptyItems order, the coordinate, format index, value and formula of each
        /// cell on the sheet, one entry per list per cell, so the four lists stay aligned. In
        /// DataOnly mode every format index is -1.
        /// </summary>
        bool IExcelBiffWrite.ExcelGetCellInfo(
                short sheet,
                ArrayList cellCoord,
                ArrayList cellValue,
                ArrayList cellFormula,
                ArrayList formatIndex)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            bool dataOnly = (this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly;

            foreach (KeyValuePair<TriCoord, ItemInfo> itemInfo in _nonEmptyItems)
            {
                if (itemInfo.Key.Sheet != sheet)
                {
                    continue;
                }

                // whole rows and columns are written with the axis info.
                if (itemInfo.Key.Row == -1 || itemInfo.Key.Col == -1)
                {
                    continue;
                }

                int itemStyleIndex = itemInfo.Value.styleIndex;

                // must check in between row and column since style can be common among columns or rows,
                // so the same style can exist in column as well as Row (unless default common style as in actual test).

                if (itemStyleIndex == -1 && !dataOnly)
                {
                    // access style info from axis
                    AxisItem tmpAxisItem;
                    StyleInfo styleInfo;
                    int styleIndex;

                    // A cell with no own style takes the row's style, then the column's, then the
                    // sheet-wide entry. A -2 on an axis item is resolved from the sheet's style
                    // name and cached. IndexOfKey returns -1 for an absent name, which lets the
                    // next fallback run.
                    if (_rowAxisItems[sheet].TryGetValue(itemInfo.Key.Row, out tmpAxisItem))
                    {
                        if (tmpAxisItem.styleIndex == -2)
                        {
                            styleInfo = spreadSheet.GetStyle(-1, tmpAxisItem.index);
                            styleIndex = _styles.IndexOfKey(styleInfo.Name);
                            tmpAxisItem.styleIndex = styleIndex;
                        }

                        itemStyleIndex = tmpAxisItem.styleIndex;
                    }

                    if (itemStyleIndex == -1 && _colAxisItems[sheet].TryGetValue(itemInfo.Key.Col, out tmpAxisItem))
                    {
                        if (tmpAxisItem.styleIndex == -2)
                        {
                            styleInfo = spreadSheet.GetStyle(tmpAxisItem.index, -1);
                            styleIndex = _styles.IndexOfKey(styleInfo.Name);
                            tmpAxisItem.styleIndex = styleIndex;
                        }

                        itemStyleIndex = tmpAxisItem.styleIndex;
                    }

                    // if axis doesn't hold a style, try sheet styles.
                    ItemInfo tmpItemInfo;
                    if (itemStyleIndex == -1 && _nonEmptyItems.TryGetValue(new TriCoord(sheet, -1, -1), out tmpItemInfo))
                    {
                        itemStyleIndex = _styles.IndexOfKey(tmpItemInfo.styleName);
                    }
                }

                cellCoord.Add(itemInfo.Key);
                formatIndex.Add(dataOnly ? (short)-1 : (short)itemStyleIndex);
                cellValue.Add(itemInfo.Value.value);
                cellFormula.Add(itemInfo.Value.formula);
            }

            // In the 1900 system, January and February 1900 dates move back one day, reversing the
            // shift in ExcelSetCellValue; for example, 1900-01-01 is written as 1899-12-31, whose
            // OLE date is 1.
            if (!_is1904Date)
            {
                for (int i = 0; i < cellValue.Count; i++)
                {
                    if (cellValue[i] is DateTime)
                    {
                        DateTime date = (DateTime)cellValue[i];
                        if (date.Year == 1900 && date.Month < 3)
                        {
                            cellValue[i] = date.AddDays(-1);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fills parallel lists with one entry per row or column that has a size, visibility or
        /// style. The column pass also records the sheet for ExcelGetCellFormulaString. The axis
        /// dictionaries must already exist from ExcelGetFormats, or the indexing into _rowAxisItems
        /// and _colAxisItems fails.
        /// </summary>
        bool IExcelBiffWrite.ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList sizeList, ArrayList hidden, ArrayList styleIndex,
                                      ArrayList isStyleFormattedList, ArrayList outLevel, ArrayList zeroHeight, ArrayList IsCollapsed,
                                      bool rowAxis, ref int maxColumnSet)
        {
            if (!rowAxis)
            {
                _currentSheetIndex = sheet;
            }

            SheetView spreadSheet = _spread.Sheets[sheet];
            Dictionary<int, AxisItem> axisItems = rowAxis ? _rowAxisItems[sheet] : _colAxisItems[sheet];

            // retireve size
            foreach (KeyValuePair<Coord2D, int> kvp in spreadSheet.AxisModel)
            {
                // In AxisModel, X 1 marks a row entry and X 0 a column entry, with Y as the index.
                // Y -1 (the axis default) is skipped, and new items are created for sizes not yet
                // seen.
                if (kvp.Key.X == (rowAxis ? 1 : 0) && kvp.Key.Y != -1)
                {
                    AxisItem axisItem;

                    if (!axisItems.TryGetValue(kvp.Key.Y, out axisItem))
                    {
                        axisItem = new AxisItem();
                        axisItem.index = kvp.Key.Y;
                        axisItems.Add(axisItem.index, axisItem);
                    }
                    axisItem.size = kvp.Value;
                }
            }

            // retrieve visibility
            int defaultSize = rowAxis ? spreadSheet.DefaultRowHeight : spreadSheet.DefaultColumnWidth;

            // A visibility value of 0 means hidden. Items created here take the default size,
            // because no size entry was seen for them.
            foreach (KeyValuePair<Coord2D, int> kvp in spreadSheet.AxisVisibleModel)
            {
                if (kvp.Key.Y == -1) continue;
                if (kvp.Key.X == (rowAxis ? 1 : 0))
                {
                    AxisItem axisItem;
                    if (!axisItems.TryGetValue(kvp.Key.Y, out axisItem))
                    {
                        axisItem = new AxisItem();
                        axisItem.index = kvp.Key.Y;
                        axisItem.size = defaultSize;
                        axisItems.Add(axisItem.index, axisItem);
                    }

                    axisItem.hidden = kvp.Value == 0;
                }
            }

            int defaultStyleIndex = -1;
            int terminatingColIndex = 0;

            // retrieve style for whole sheet
            IEnumerable<AxisItem> orderedAxisItems;
            // Rows keep the dictionary's own enumeration order. Columns are sorted by index so
            // gaps can be filled in ascending order, and they fall back to the sheet-wide style's
            // index.
            if (rowAxis)
            {
                orderedAxisItems = axisItems.Values;
            }
            else
            {
                orderedAxisItems = new SortedList<int, AxisItem>(axisItems).Values;

                ItemInfo sheetItemInfo;
                if (_nonEmptyItems.TryGetValue(new TriCoord(sheet, -1, -1), out sheetItemInfo))
                {
                    defaultStyleIndex = _styles.IndexOfKey(sheetItemInfo.styleName);
                }
            }

            foreach (AxisItem axisItem in orderedAxisItems)
            {
                // DataOnly resets every item to the default size, visible and without style. These
                // items are shared and stay reset after this call.
                if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly)
                {
                    axisItem.size = defaultSize;
                    axisItem.hidden = false;
                    axisItem.styleIndex = -1;
                }
                else
                {
                    if (!rowAxis)
                    {
                        // create dummy columnsv for column width/hidden. these two attributes are undefined unless column exists.
                        for (int tmpIndex = terminatingColIndex; tmpIndex < axisItem.index; tmpIndex++)
                        {
                            index.Add(tmpIndex);
                            sizeList.Add(defaultSize);
                            hidden.Add(false);
                            styleIndex.Add((short)defaultStyleIndex);
                            isStyleFormattedList.Add(true);

                            outLevel.Add(null);

                            zeroHeight.Add(false);

                            IsCollapsed.Add(false);
                        }

                        terminatingColIndex = axisItem.index + 1;
                    }
                }

                index.Add(axisItem.index);
                int size = axisItem.size != -1 ? axisItem.size : defaultSize;

                if (rowAxis)
                {
                    // Row heights go from pixels to twips at 1440 per inch, so 20 pixels at 96 dpi
                    // is 300. Column widths are passed unconverted.
                    size = (int)(size * 1440 / this._dpiY);
                }

                sizeList.Add(size);
                hidden.Add(axisItem.hidden);

                if (axisItem.styleIndex == -1)
                {
                    styleIndex.Add((short)(-1));
                    isStyleFormattedList.Add(false);
                }
                else
                {
                    // -2 means unset
                    if (axisItem.styleIndex == -2)
                    {
                        // A -2 style index is resolved from the sheet's style for that row or
                        // column, then cached on the item.
                        StyleInfo styleInfo = spreadSheet.GetStyle(rowAxis ? -1 : axisItem.index, rowAxis ? axisItem.index : -1);
                        int styleIndex_ = _styles.IndexOfKey(styleInfo.Name);
                        axisItem.styleIndex = styleIndex_;
                    }

                    styleIndex.Add((short)axisItem.styleIndex);
                    isStyleFormattedList.Add(true);
                }

                outLevel.Add(null);
                zeroHeight.Add(false);
                IsCollapsed.Add(false);
            }

            // Outside DataOnly mode, the column list ends with an entry whose index is null,
            // carrying the default width and the sheet style index.
            if (!rowAxis)
            {
                if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == 0)
                {
                    index.Add(null);
                    sizeList.Add(defaultSize);
                    hidden.Add(false);
                    styleIndex.Add((short)defaultStyleIndex);
                    isStyleFormattedList.Add(true);

                    outLevel.Add(null);

                    zeroHeight.Add(false);

                    IsCollapsed.Add(false);
                }
            }


            return true;
        }

        bool IExcelBiffWrite.ExcelGetDefaultRowHeight(short sheet, ref short rowHeight)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            // For example, a 20-pixel default at 96 dpi gives 300.
            rowHeight = (short)(spreadSheet.DefaultRowHeight * 1440 / _dpiY); // twips, as the rows' sizes in ExcelGetAxisInfo

            return true;
        }

        bool IExcelBiffWrite.ExcelGetDelta(short sheet, ref double delta)
        {
            delta = _spread.MaxChange;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetDefColWidth(short sheet, ref short colWidth)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            // Returned in the control's own units, matching the unconverted column widths in
            // ExcelGetAxisInfo.
            colWidth = (short)spreadSheet.DefaultColumnWidth;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetConditionalFormats(short sheet, ref int[] rows, ref int[] columns, ref ArrayList[] xfLists, ref ArrayList[] firstConditionLists, ref ArrayList[] lastConditionLists, ref ArrayList[] opLists)
        {
            return true;
        }

        bool IExcelBiffWrite.ExcelGetDimensions(short sheet, ref int col, ref int row)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            row = spreadSheet.RowCount;
            col = spreadSheet.ColCount;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetDisplayElements(short sheet, ref bool dispFormula, ref bool dispZeros, ref bool dispGrid, ref bool dispRowColHdr, ref bool rightToLeftColumns)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // The grid counts as shown when either of the two lowest GridType bits is set;
            // ExcelSetDisplayElements sets both when gridlines are on.
            if ((((ushort)spreadSheet.GridType & 0x1) != 0x1) && (((ushort)spreadSheet.GridType & 0x2) != 0x2))
            {
                dispGrid = false;
            }
            else
            {
                dispGrid = true;
            }

            // Headers count as shown if either the row or the column header is visible.
            dispRowColHdr = spreadSheet.RowHeader.Visible || spreadSheet.ColumnHeader.Visible;

            return true;
        }

        bool IExcelBiffWrite.ExcelGetFrozen(short sheet, ref int frozenRowCount, ref int frozenColumnCount, ref int frozenTrailingRowCount, ref int frozenTrailingColumnCount)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            frozenColumnCount = spreadSheet.FrozenColumnCount;
            frozenRowCount = spreadSheet.FrozenRowCount;

            // Trailing frozen rows and columns are always reported as 0.
            frozenTrailingRowCount = 0;
            frozenTrailingColumnCount = 0;


            return true;
        }

        bool IExcelBiffWrite.ExcelGetCalcCount(short sheet, ref short iterCount)
        {
            // Iteration counts above short.MaxValue are capped rather than narrowed.
            if (_spread.MaxIterations > short.MaxValue)
            {
                iterCount = short.MaxValue;
            }
            else
            {
                iterCount = (short)_spread.MaxIterations;
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetIteration(short sheet, ref short iteration)
        {
            iteration = (short)(_spread.Iteration ? 1 : 0);
            return true;
        }

        bool IExcelBiffWrite.ExcelGetMergeCells(short sheet, ref int count, ArrayList rowFirsts, ArrayList rowLasts, ArrayList colFirsts, ArrayList colLasts)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            SpanModel spanModel = spreadSheet.SpanModel;
            count = 0;
            if ((spanModel != null) && (spanModel.Count > 0))
            {
                // Each span key is the top-left cell (X column, Y row), and its value is the
                // column and row count. Key (1,2) with size (3,2) gives columns 1..3 and rows
                // 2..3.
                foreach (KeyValuePair<Coord2D, Coord2D> kvp in spanModel)
                {
                    colFirsts.Add(kvp.Key.X);
                    rowFirsts.Add(kvp.Key.Y);
                    colLasts.Add(kvp.Key.X + kvp.Value.X - 1);
                    rowLasts.Add(kvp.Key.Y + kvp.Value.Y - 1);
                    count += 1;
                }
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetPane(short sheet, ref int x, ref int y, ref int rwTop, ref int colLeft, ref int activePane)
        {
            // Always false, so no pane data is reported.
            return false;
        }

        bool IExcelBiffWrite.ExcelGetProtect(short sheet, ref bool isProtect)
        {
            isProtect = _spread.Protect;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetRefMode(short sheet, ref int refMode)
        {
            refMode = (_spread.RefStyle == SpreadRefStyle.SS_REFSTYLE_R1C1) ? 0 : 1;
            return true;
        }

        Color IExcelBiffWrite.ExcelGetRowColGridColor(short sheet)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            return spreadSheet.GridLineColor;
        }

        bool IExcelBiffWrite.ExcelGetSelectionList(short sheet, ArrayList selectionList, ref Point activeCell, ref byte paneIndex)
        {
            // Pane indexes below 3 return false with nothing filled.
            if (paneIndex < 3)
            {
                return false;
            }

            SheetView spreadSheet = _spread.Sheets[sheet];
            SelectionModel selModel = spreadSheet.SelectionModel;

            int activeRowIndex = spreadSheet.ActiveRow;
            int activeColIndex = spreadSheet.ActiveCol;

            // The active row and column are each reduced by one before being reported.
            activeRowIndex -= 1;
            activeColIndex -= 1;

            activeCell.X = activeColIndex;
            activeCell.Y = activeRowIndex;

            if (selectionList != null)
            {
                if (selModel != null && selModel.Count > 0)
                {
                    // Each selection becomes a rectangle of column, row, column count and row
                    // count. With no selection, a 1x1 rectangle at the reported active cell is
                    // added.
                    foreach (KeyValuePair<Coord2D, Coord2D> kvp in selModel)
                    {
                        Rectangle rect = new Rectangle(kvp.Key.X, kvp.Key.Y, kvp.Value.X, kvp.Value.Y);
                        selectionList.Add(rect);
                    }
                }
                else
                {
                    Rectangle rect = new Rectangle(activeCell.X, activeCell.Y, 1, 1);
                    selectionList.Add(rect);
                }
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetSheetCount(ref short sheetCount)
        {
            sheetCount = (short)_spread.Sheets.Count;
            return true;
        }

        string IExcelBiffWrite.ExcelGetSheetInfo(short sheet, ref bool hidden)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // if there is only one sheet, sheet visibility doesn't make sense.
            hidden = ((_spread.Sheets.Count != 1) && (!spreadSheet.Visible));

            return spreadSheet.Name;
        }

        bool IExcelBiffWrite.ExcelGetTopLeft(short sheet, ref int rwTop, ref int colLeft)
        {
            return true;
        }

        void IExcelBiffWrite.ExcelGetGutters(short sheet, ref int iLevelRwMac, ref int iLevelColMac)
        {
        }

        void IExcelBiffWrite.ExcelGetValidationData(int sheet, ArrayList m_dvStringArr, ArrayList m_dvRowArr, ArrayList m_dvColumnArr, ArrayList m_dvIsEditable)
        {
        }

        ExcelShape[] IExcelBiffWrite.ExcelGetExcelShape(int sheet)
        {
            // No shapes, notes or image cells are reported; the three shape getters return empty
            // arrays.
            return new ExcelShape[0];
        }

        ExcelShape[] IExcelBiffWrite.ExcelGetNoteAsShape(int sheet)
        {
            return new ExcelShape[0];
        }

        ExcelShape[] IExcelBiffWrite.ExcelGetImageCellAsShape(int sheet)
        {
            return new ExcelShape[0];
        }

        bool IExcelBiffWrite.ExcelGetSheetTabColor(short sheet, out Color backColor)
        {
            // Always reports no tab color.
            backColor = Color.Empty;
            return false;
        }

        bool IExcelBiffWrite.ExcelGetLeftMargin(short sheet, ref double margin)
        {
            SheetView sv = _spread.Sheets[sheet];
            margin = sv.PrintInfo.MarginLeft;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetTopMargin(short sheet, ref double margin)
        {
            SheetView sv = _spread.Sheets[sheet];
            margin = sv.PrintInfo.MarginTop;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetRightMargin(short sheet, ref double margin)
        {
            SheetView sv = _spread.Sheets[sheet];
            margin = sv.PrintInfo.MarginRight;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetBottomMargin(short sheet, ref double margin)
        {
            SheetView sv = _spread.Sheets[sheet];
            margin = sv.PrintInfo.MarginBottom;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetFooter(short sheet, StringBuilder footer)
        {
            SheetView sv = _spread.Sheets[sheet];
            // The footer is inserted at the front of whatever the builder already holds;
            // ExcelGetHeader does the same with the header.
            footer.Insert(0, sv.PrintInfo.Footer);
            return true;
        }

        bool IExcelBiffWrite.ExcelGetHeader(short sheet, StringBuilder header)
        {
            SheetView sv = _spread.Sheets[sheet];
            header.Insert(0, sv.PrintInfo.Header);
            return true;
        }

        bool IExcelBiffWrite.ExcelGetRowPageBreaks(short sheet, ArrayList pageBreaks)
        {
            SheetView sv = _spread.Sheets[sheet];
            foreach (int index in sv.PrintInfo.RowBreaks)
            {
                // Break indexes are narrowed to ushort before being returned; the column breaks
                // below are handled the same way.
                pageBreaks.Add((ushort)index);
            }
            return true;
        }

        bool IExcelBiffWrite.ExcelGetColumnPageBreaks(short sheet, ArrayList pageBreaks)
        {
            SheetView sv = _spread.Sheets[sheet];
            foreach (int index in sv.PrintInfo.ColBreaks)
            {
                pageBreaks.Add((ushort)index);
            }
            return true;
        }

        bool IExcelBiffWrite.ExcelGetPrintGridlines(short sheet, ref bool print)
        {
            SheetView sv = _spread.Sheets[sheet];
            print = sv.PrintInfo.PrintGrid;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetPrintHeaders(short sheet, ref bool print)
        {
            SheetView sv = _spread.Sheets[sheet];
            // True when row or column headers print, the reverse of ExcelSetPrintHeaders setting
            // both.
            print = sv.PrintInfo.PrintRowHeaders || sv.PrintInfo.PrintColHeaders;
            return true;
        }

        bool IExcelBiffWrite.ExcelGetHCenter(short sheet, ref bool center)
        {
            SheetView sv = _spread.Sheets[sheet];
            // With no PrintInfo, the ref value stays as the caller passed it.
            if (sv.PrintInfo != null)
            {
                center = sv.PrintInfo.CenterOnPageH;
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetVCenter(short sheet, ref bool center)
        {
            SheetView sv = _spread.Sheets[sheet];
            if (sv.PrintInfo != null)
            {
                center = sv.PrintInfo.CenterOnPageV;
            }

            return true;
        }

        bool IExcelBiffWrite.ExcelGetPageSetup(
                short sheet,
                ref short paperSize,
                ref short scale,
                ref short pageStart,
                ref short fitWidth,
                ref short fitHeight,
                ref bool leftToRight,
                ref bool isPortrait,
                ref bool noPls,
                ref bool noColor,
                ref bool draft,
                ref bool notes,
                ref bool noOrient,
                ref bool usePage,
                ref bool endNodes,
                ref short printRes,
                ref short vertPrintRes,
                ref double numHdr,
                ref double numFtr,
                ref short copies,
                ref bool fitToPage)
        {
            // Every ref argument stays as the caller passed it.
            return true;
        }

        bool IExcelBiffWrite.ExcelGetPrintTitles(
                short sheet,
                ref int row,
                ref int column,
                ref int rowCount,
                ref int columnCount)
        {
            return true;
        }

        bool IExcelBiffWrite.ExcelGetZoom(short sheet, ref float zoom)
        {
            // The reported zoom is always 1, whatever the sheet's print zoom is.
            zoom = 1;

            return true;
        }

        bool IExcelBiffWrite.ExcelGetDrawingObjectVisble()
        {
            throw new NotSupportedException();
        }

        void IExcelBiffWrite.AddExportWarningMessage(short sheet, int rowIndex, int colIndex, string message, ExcelWarningCode warningCode)
        {
            throw new NotSupportedException();
        }
        #endregion //End of IExcelBiffWrite Members

        #region IExcelXml Members

        bool IExcelXml.ExcelXML()
        {
            return true;
        }

        /// <summary>
        /// First registers every name with a null definition, including the print area and print
        /// titles names. Then, when definitions are given, it adds each other name with the
        /// definition at the same list position.
        /// </summary>
        bool IExcelXml.ExcelSetCustomNames(ArrayList sheetIndexList, ArrayList customNameList,
                                           ArrayList customNameDefinitionList)
        {
            foreach (string item in customNameList)
            {
                _spread.AddCustomName(item, null);
            }

            if (customNameDefinitionList != null)
            {
                for (int size = customNameList.Count, i = 0; i < size; i++)
                {
                    if (!((string)customNameList[i]).Equals(PRINT_AREA)
                      && !((string)customNameList[i]).Equals(PRINT_TITLES))
                    {
                        _spread.AddCustomName((string)customNameList[i], (string)customNameDefinitionList[i]);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns one parsed XML style into a StyleInfo. Empty colors and false wrap or protect
        /// flags stay unset, so they do not override other style levels. The converter's FormatType
        /// picks which cell type is built, and each cell type copies the style's alignment and
        /// orientation.
        /// </summary>
        private StyleInfo StyleFromXmlStyle(ExcelXMLStyle xmlStyle)
        {
            StyleInfo styleInfo = new StyleInfo();

            Color color = xmlStyle.BackColor;
            if (!color.IsEmpty)
            {
                styleInfo.BackColor = xmlStyle.BackColor;
            }

            color = xmlStyle.ForeColor;
            if (!color.IsEmpty)
            {
                styleInfo.ForeColor = xmlStyle.ForeColor;
            }

            styleInfo.Font = xmlStyle.Font;

            // "justify" maps to left, and "centerContinuous" and "distributed" map to center; any
            // other text leaves HAlign unset.
            if (xmlStyle.HorizontalAlignment != null)
            {
                switch (xmlStyle.HorizontalAlignment)
                {
                    case "left":
                    case "justify":
                        styleInfo.HAlign = HorizontalAlignment.Left;
                        break;
                    case "center":
                    case "centerContinuous":
                    case "distributed":
                        styleInfo.HAlign = HorizontalAlignment.Center;
                        break;
                    case "right":
                        styleInfo.HAlign = HorizontalAlignment.Right;
                        break;
                }
            }

            // A missing vertical alignment becomes Bottom; "justify" maps to Top and "distributed"
            // to Middle.
            if (xmlStyle.VerticalAlignment != null)
            {
                switch (xmlStyle.VerticalAlignment)
                {
                    case "top":
                    case "justify":
                        styleInfo.VAlign = VerticalAlignment.Top;
                        break;
                    case "center":
                    case "distributed":
                        styleInfo.VAlign = VerticalAlignment.Middle;
                        break;
                    case "bottom":
                        styleInfo.VAlign = VerticalAlignment.Bottom;
                        break;
                }
            }
            else styleInfo.VAlign = VerticalAlignment.Bottom; // the default VAlign is bottom.

            // Only rotations "90", "180" and "255" map to an orientation; any other angle leaves
            // it unset.
            if (xmlStyle.Rotation != null)
            {
                switch (xmlStyle.Rotation)
                {
                    case "90":
                        styleInfo.TextOrient = TextOrientation.Up;
                        break;
                    case "180":
                        styleInfo.TextOrient = TextOrientation.Down;
                        break;
                    case "255":
                        styleInfo.TextOrient = TextOrientation.VertLTR;
                        break;
                }
            }

            if (xmlStyle.Wrap)
            {
                styleInfo.Wrap = xmlStyle.Wrap;
            }

            // Only sides marked IsSet get a color and converted style; the others stay unset on
            // the new Border.
            if (xmlStyle.Border != null)
            {
                styleInfo.Border = new Border();

                FarPoint.Excel.Border border = xmlStyle.Border;
                if (border.Left.IsSet)
                {
                    styleInfo.Border.LeftColor = border.Left.Color;
                    styleInfo.Border.LeftStyle = ConvertBorderStyle(border.Left.Style);
                }

                if (border.Top.IsSet)
                {
                    styleInfo.Border.TopColor = border.Top.Color;
                    styleInfo.Border.TopStyle = ConvertBorderStyle(border.Top.Style);
                }

                if (border.Right.IsSet)
                {
                    styleInfo.Border.RightColor = border.Right.Color;
                    styleInfo.Border.RightStyle = ConvertBorderStyle(border.Right.Style);
                }

                if (border.Bottom.IsSet)
                {
                    styleInfo.Border.BottomColor = border.Bottom.Color;
                    styleInfo.Border.BottomStyle = ConvertBorderStyle(border.Bottom.Style);
                }
            }

            if (xmlStyle.Protect)
            {
                styleInfo.Lock = xmlStyle.Protect;
            }

            // The converter reads the format id and code, fills fmt and returns the FormatType.
            // Each case below copies fmt's fields into the matching cell type.
            FMT fmt = new FMT();
            FormatType type = _excelFormatConverter.FromExcelFormat(xmlStyle.NumFormatId, xmlStyle.FormatCode, ref fmt);

            switch (type)
            {
                case FormatType.Number:
                    NumberCellType numberCellType = new NumberCellType();

                    numberCellType.HAlign = styleInfo.HAlign;
                    numberCellType.VAlign = styleInfo.VAlign;
                    numberCellType.TextOrient = styleInfo.TextOrient;
                    numberCellType.DecimalChar = fmt.szDecimal;
                    numberCellType.LeadingZero = fmt.bLeadingZero;
                    numberCellType.Max = fmt.Max;
                    numberCellType.Min = fmt.Min;
                    numberCellType.NegRed = fmt.fNegRed;

                    if (fmt.bNegStyle.HasValue)
                    {
                        numberCellType.NegStyle = (NumberNegStyle)fmt.bNegStyle.Value;
                    }

                    numberCellType.Precision = fmt.Right;
                    numberCellType.Separator = fmt.szSeparator;
                    numberCellType.ShowSeparator = fmt.fShowSeparator;

                    styleInfo.CellType = numberCellType;
                    break;
                case FormatType.Date:
                    DateCellType dateCellType = new DateCellType();

                    // A date cell with no alignment gets right and bottom, and these are written
                    // back into the style as well as the cell type.
                    if (!styleInfo.HAlign.HasValue)
                    {
                        styleInfo.HAlign = HorizontalAlignment.Right;
                    }
                    dateCellType.HAlign = styleInfo.HAlign;


                    if (!styleInfo.VAlign.HasValue)
                    {
                        styleInfo.VAlign = VerticalAlignment.Bottom;
                    }
                    dateCellType.VAlign = styleInfo.VAlign;

                    dateCellType.TextOrient = styleInfo.TextOrient;
                    if (!string.IsNullOrEmpty(fmt.szSeparator))
                    {
                        dateCellType.Separator = fmt.szSeparator[0];
                    }

                    dateCellType.DateStyleInternal = fmt.Date.nFormat;

                    if (fmt.Date.bCentury.HasValue)
                    {
                        dateCellType.CenturyStyle = fmt.Date.bCentury.Value ? DateCenturyStyle.Century : DateCenturyStyle.DefaultCentury;
                    }

                    dateCellType.Spin = fmt.Date.bSpin;
                    dateCellType.Separator = fmt.Date.cSeparator;

                    styleInfo.CellType = dateCellType;
                    break;
                case FormatType.Time:
                    TimeCellType timeCellType = new TimeCellType();

                    timeCellType.HAlign = styleInfo.HAlign;
                    timeCellType.VAlign = styleInfo.VAlign;
                    timeCellType.TextOrient = styleInfo.TextOrient;
                    timeCellType.Separator = fmt.Time.cSeparator;
                    timeCellType.ShowSeconds = fmt.Time.bSeconds;

                    if (fmt.Time.b24Hour == true)
                    {
                        timeCellType.HourStyle = TimeHourStyle.Hour24;
                    }
                    else
                    {
                        timeCellType.HourStyle = TimeHourStyle.Hour12;
                    }

                    timeCellType.Spin = fmt.Time.bSpin;

                    styleInfo.CellType = timeCellType;
                    break;
                case FormatType.String:
                    EditCellType editCellType = new EditCellType();

                    editCellType.HAlign = styleInfo.HAlign;
                    editCellType.VAlign = styleInfo.VAlign;
                    editCellType.TextOrient = styleInfo.TextOrient;
                    editCellType.MultiLine = styleInfo.Wrap;

                    styleInfo.CellType = editCellType;
                    break;
                case FormatType.Percent:
                    PercentCellType percentCellType = new PercentCellType();

                    percentCellType.HAlign = styleInfo.HAlign;
                    percentCellType.VAlign = styleInfo.VAlign;
                    percentCellType.TextOrient = styleInfo.TextOrient;
                    percentCellType.DecimalChar = fmt.szDecimal;
                    percentCellType.LeadingZero = fmt.bLeadingZero;
                    percentCellType.Max = fmt.Max;
                    percentCellType.Min = fmt.Min;
                    percentCellType.NegRed = fmt.fNegRed;

                    if (fmt.bNegStyle.HasValue)
                    {
                        percentCellType.NegStyle = (PercentNegStyle)fmt.bNegStyle.Value;
                    }

                    percentCellType.Precision = fmt.Right;

                    styleInfo.CellType = percentCellType;
                    break;
                case FormatType.Currency:
                    CurrencyCellType currencyCellType = new CurrencyCellType();

                    currencyCellType.HAlign = styleInfo.HAlign;
                    currencyCellType.VAlign = styleInfo.VAlign;
                    currencyCellType.TextOrient = styleInfo.TextOrient;
                    currencyCellType.DecimalChar = fmt.szDecimal;

                    currencyCellType.LeadingZero = fmt.bLeadingZero;
                    currencyCellType.Max = fmt.Max;
                    currencyCellType.Min = fmt.Min;
                    currencyCellType.NegRed = fmt.fNegRed;

                    if (fmt.bNegStyle.HasValue)
                    {
                        currencyCellType.NegStyle = (CurrencyNegStyle)fmt.bNegStyle.Value;
                    }

                    currencyCellType.Precision = fmt.Right;
                    currencyCellType.Separator = fmt.szSeparator;
                    currencyCellType.ShowSeparator = fmt.fShowSeparator;

                    // The currency symbol comes from the format and is always shown.
                    currencyCellType.CurrencySymbol = fmt.Currency.szCurrency;
                    currencyCellType.ShowCurrencySymbol = true;

                    if (fmt.Currency.bPosStyle.HasValue)
                    {
                        currencyCellType.PosStyle = (CurrencyPosStyle)fmt.Currency.bPosStyle.Value;
                    }

                    styleInfo.CellType = currencyCellType;
                    break;
                case FormatType.Scientific:
                    ScientificCellType scientificCellType = new ScientificCellType();

                    scientificCellType.HAlign = styleInfo.HAlign;
                    scientificCellType.VAlign = styleInfo.VAlign;
                    scientificCellType.TextOrient = styleInfo.TextOrient;
                    scientificCellType.DecimalChar = fmt.szDecimal;
                    scientificCellType.Max = fmt.Max;
                    scientificCellType.Min = fmt.Min;
                    scientificCellType.Precision = fmt.Right;
                    scientificCellType.NegRed = fmt.fNegRed;

                    styleInfo.CellType = scientificCellType;
                    break;
                // Float formats give no cell type, so the style keeps none.
                case FormatType.Float:
                    break;
            }

            // The Excel format id and code stay attached to the cell type that was built.
            if (styleInfo.CellType != null)
            {
                styleInfo.CellType.FormatId = xmlStyle.NumFormatId;
                styleInfo.CellType.FormatCode = xmlStyle.FormatCode;
            }

            return styleInfo;
        }

        /// <summary>
        /// Unnamed styles get "x" plus _excelSheetNamedStyleIndex, a dash and the id, so id 3
        /// becomes "x-1-3"; id 0 becomes the sheet default name. SortedList.Add throws on a name
        /// that already exists.
        /// </summary>
        bool IExcelXml.ExcelSetStyle(ExcelXMLStyle style, string name, int id)
        {
            StyleInfo styleInfo = StyleFromXmlStyle(style);
            if (string.IsNullOrEmpty(name))
            {
                name = "x" + _excelSheetNamedStyleIndex + "-" + id;

                if (id == 0)
                {
                    _currentSheetDefaultStyleName = name;
                }
            }

            styleInfo.Name = name;
            _styles.Add(name, styleInfo);
            return true;
        }

        /// <summary>
        /// Converts a border style from Excel to the Spread form.
        /// </summary>
        /// <param name="styleIndex">The Excel border style.</param>
        /// <returns>The Spread border style.</returns>
        private static SpreadBorderStyle ConvertBorderStyle(int styleIndex)
        {
            // Codes 2, 5, 6 and 13 all become SOLID; 3 and 7 become FINE_DASH; 11 and 12 become
            // FINE_DASH_DOT_DOT. Code 0 becomes BLANK, and any code outside 0..13 becomes NONE.
            switch (styleIndex)
            {
                case 0:
                    return SpreadBorderStyle.SS_BORDERSTYLE_BLANK;
                case 1:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_SOLID;
                case 2:
                    return SpreadBorderStyle.SS_BORDERSTYLE_SOLID;
                case 3:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH;
                case 4:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_DOT;
                case 5:
                    return SpreadBorderStyle.SS_BORDERSTYLE_SOLID;
                case 6:
                    return SpreadBorderStyle.SS_BORDERSTYLE_SOLID;
                case 7:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH;
                case 8:
                    return SpreadBorderStyle.SS_BORDERSTYLE_DASH;
                case 9:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH_DOT;
                case 10:
                    return SpreadBorderStyle.SS_BORDERSTYLE_DASHDOT;
                case 11:
                case 12:
                    return SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH_DOT_DOT;
                case 13:
                    return SpreadBorderStyle.SS_BORDERSTYLE_SOLID;

                default:
                    return SpreadBorderStyle.SS_BORDERSTYLE_NONE;
            }
        }

        /// <summary>
        /// Builds an Excel format record from a Spread style. defaultStyle supplies the font when
        /// the style has none, and isStyleComposed forces the border, background and font to count
        /// as set.
        /// </summary>
        private IExcelXF XFFromStyle(StyleInfo info, StyleInfo defaultStyle, bool isStyleComposed)
        {
            IExcelXF xf = new ExcelXFormat();

            if (info.ForeColor != null)
            {
                xf.ForeColor = (Color)info.ForeColor;
            }

            // Foreground colors that equal Transparent, WindowText or ControlText are cleared.
            if (xf.ForeColor == Color.Transparent || xf.ForeColor == SystemColors.WindowText || xf.ForeColor == SystemColors.ControlText)
            {
                xf.ForeColor = Color.Empty;
            }

            if (info.BackColor != null)
            {
                xf.BackForeColor = (Color)info.BackColor;
            }

            // Backgrounds of Transparent, Window or White are cleared. Control is also cleared,
            // but IsBackSet is still set to true.
            if ((xf.BackForeColor == Color.Transparent) || (xf.BackForeColor == SystemColors.Window) || (xf.BackForeColor == Color.White))
            {
                xf.BackForeColor = Color.Empty;
            }
            else if (xf.BackForeColor == SystemColors.Control)
            {
                xf.BackForeColor = Color.Empty;
                xf.IsBackSet = true;
            }

            xf.BackBackColor = Color.Empty;

            BorderToExcelBorder(info, xf);
            if (isStyleComposed)
            {
                xf.BorderSet = true;
                xf.IsBackSet = true;
                xf.IsFontSet = true;
            }

            if (info.Font != null)
            {
                // The bit values match System.Drawing.FontStyle: Bold 1, Italic 2, Underline 4,
                // Strikeout 8. A bold italic font gives 3.
                FontStyle fontStyle = (FontStyle)((info.Font.Bold ? 1 : 0) | (info.Font.Italic ? 2 : 0) | (info.Font.Strikeout ? 8 : 0) | (info.Font.Underline ? 4 : 0));

                // The font is rebuilt from its family name in the current culture, its size in
                // points and its style bits. A font with no name or a size of 0 or less gives a
                // null font.
                if ((info.Font.Name != null) && (info.Font.Size > 0.0))
                {
                    xf.Font = new Font(info.Font.FontFamily.GetName(CultureInfo.CurrentCulture.LCID),
                                        info.Font.Size, fontStyle,
                                        GraphicsUnit.Point,
                                       1);
                }
                else
                {
                    xf.Font = null;
                }
            }
            else
            {
                xf.Font = defaultStyle.Font;
            }

            if (info.Lock != null)
            {
                xf.Locked = (bool)info.Lock;
            }

            // Horizontal alignment defaults to 0 and maps left, center and right to 1, 2 and 3.
            // Vertical alignment defaults to 0 and maps top, middle and bottom to 0, 1 and 2.
            xf.AlignHorz = 0;
            if (info.HAlign != null)
            {
                switch (info.HAlign)
                {
                    case HorizontalAlignment.Left:
                        xf.AlignHorz = 1;
                        break;
                    case HorizontalAlignment.Center:
                        xf.AlignHorz = 2;
                        break;
                    case HorizontalAlignment.Right:
                        xf.AlignHorz = 3;
                        break;
                }
            }

            xf.AlignVert = 0;
            if (info.VAlign != null)
            {
                switch (info.VAlign)
                {
                    case VerticalAlignment.Top:
                        xf.AlignVert = 0;
                        break;
                    case VerticalAlignment.Middle:
                        xf.AlignVert = 1;
                        break;
                    case VerticalAlignment.Bottom:
                        xf.AlignVert = 2;
                        break;
                }
            }

            if (info.Wrap != null)
            {
                xf.Wrap = (bool)info.Wrap;
            }

            int formatId;

            // Edit, static text and other cell types give format id 0. Date, time, currency,
            // percent, number and scientific types get a format string and id from the converter,
            // and the numeric ones default to right alignment.
            if (info.CellType == null)
            {
                formatId = 0;
            }
            else
            {
                TextOrientation? orient = null;
                HorizontalAlignment? hAlign = null;
                VerticalAlignment? vAlign = null;

                if (info.CellType is EditCellType)
                {
                    formatId = 0;
                    EditCellType editInfo = info.CellType as EditCellType;
                    orient = editInfo.TextOrient;
                    hAlign = editInfo.HAlign;
                    vAlign = editInfo.VAlign;

                    // An edit cell's MultiLine sets Wrap only when the style has not already set
                    // it to true.
                    if (xf.Wrap == false)
                    {
                        if (editInfo.MultiLine != null) xf.Wrap = (bool)editInfo.MultiLine;
                    }
                }
                else if (info.CellType is DateCellType)
                {
                    DateCellType dct = (DateCellType)info.CellType;
                    orient = dct.TextOrient;
                    hAlign = dct.HAlign;
                    vAlign = dct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is TimeCellType)
                {
                    TimeCellType tct = (TimeCellType)info.CellType;
                    orient = tct.TextOrient;
                    hAlign = tct.HAlign;
                    vAlign = tct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is CurrencyCellType)
                {
                    CurrencyCellType cct = (CurrencyCellType)info.CellType;
                    orient = cct.TextOrient;
                    hAlign = cct.HAlign ?? HorizontalAlignment.Right;
                    vAlign = cct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is PercentCellType)
                {
                    PercentCellType pct = (PercentCellType)info.CellType;
                    orient = pct.TextOrient;
                    hAlign = pct.HAlign ?? HorizontalAlignment.Right;
                    vAlign = pct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is NumberCellType)
                {
                    NumberCellType nct = (NumberCellType)info.CellType;
                    orient = nct.TextOrient;
                    hAlign = nct.HAlign ?? HorizontalAlignment.Right;
                    vAlign = nct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is ScientificCellType)
                {
                    ScientificCellType sct = (ScientificCellType)info.CellType;
                    orient = sct.TextOrient;
                    hAlign = sct.HAlign ?? HorizontalAlignment.Right;
                    vAlign = sct.VAlign;
                    xf.Format = _excelFormatConverter.FromSpreadFormat(info.CellType, out formatId);
                }
                else if (info.CellType is StaticTextCellType)
                {
                    StaticTextCellType staticText = (StaticTextCellType)info.CellType;
                    xf.Wrap = staticText.WordWrap ?? false;
                    orient = staticText.TextOrient;
                    hAlign = staticText.HAlign;
                    vAlign = staticText.VAlign;
                    formatId = 0;
                }
                else if (info.CellType != null)
                {
                    CellType ct = info.CellType;
                    orient = ct.TextOrient;
                    hAlign = ct.HAlign;
                    vAlign = ct.VAlign;
                    formatId = 0;
                }
                else
                {
                    formatId = 0;
                }

                // Up gives 90, Down 180, and both vertical orientations 255, with reading order 1
                // or 2. Invert leaves rotation alone, and any other orientation becomes 180.
                if (orient != null)
                {
                    switch (orient.Value)
                    {
                        case TextOrientation.Invert:
                            break;
                        case TextOrientation.Up:
                            xf.Rotation = 90;
                            break;
                        case TextOrientation.Down:
                            xf.Rotation = 180;
                            break;
                        case TextOrientation.VertLTR:
                            xf.Rotation = 255;
                            xf.ReadingOrder = 1;
                            break;
                        case TextOrientation.VertRTL:
                            xf.Rotation = 255;
                            xf.ReadingOrder = 2;
                            break;
                        default:
                            xf.Rotation = 180;
                            break;
                    }
                }

                // The cell type's alignment replaces the style's only when the two differ. A
                // number cell with no alignment under a style with none therefore comes out
                // right-aligned as 3.
                if (hAlign != null && hAlign != info.HAlign)
                {
                    switch (hAlign.Value)
                    {
                        case HorizontalAlignment.Left:
                            xf.AlignHorz = 1;
                            break;
                        case HorizontalAlignment.Center:
                            xf.AlignHorz = 2;
                            break;
                        case HorizontalAlignment.Right:
                            xf.AlignHorz = 3;
                            break;
                    }
                }

                if (vAlign != null && vAlign != info.VAlign)
                {
                    switch (vAlign.Value)
                    {
                        case VerticalAlignment.Top:
                            xf.AlignVert = 0;
                            break;
                        case VerticalAlignment.Middle:
                            xf.AlignVert = 1;
                            break;
                        case VerticalAlignment.Bottom:
                            xf.AlignVert = 2;
                            break;
                    }
                }
            }

            // A format id of -1 with no format string is written as 0.
            if ((xf.Format == null) && (formatId == -1))
            {
                xf.FormatID = 0;
            }
            else
            {
                xf.FormatID = (short)formatId;
            }

            return xf;
        }

        /// <summary>
        /// Copies the style's border into the format's five slots in left, top, right, bottom
        /// order. BorderStyle and BorderColor fill all four sides first, then each set side
        /// overrides its slot. The format is left untouched when there is no border or nothing in
        /// it is set.
        /// </summary>
        private static void BorderToExcelBorder(StyleInfo info, IExcelXF xf)
        {
            int[] borderStyles = new int[5];
            Color[] borderStyleColors = new Color[5];

            if (info.Border == null)
            {
                return;
            }

            Border border = info.Border;
            SpreadBorderStyle[] borderStyle = new SpreadBorderStyle[4];

            Color[] color = new Color[4] { Color.Empty, Color.Empty, Color.Empty, Color.Empty };

            if (info.IsBorderSet() == false)
            {
                return;
            }

            xf.BorderSet = true;

            // Any side being null is unchanged from the default xf.

            if (border.BorderStyle.HasValue)
            {
                borderStyle[0] = borderStyle[1] = borderStyle[2] = borderStyle[3] = (SpreadBorderStyle)border.BorderStyle;
            }
            if (border.LeftStyle.HasValue)
            {
                borderStyle[0] = (SpreadBorderStyle)border.LeftStyle;
            }
            if (border.TopStyle.HasValue)
            {
                borderStyle[1] = (SpreadBorderStyle)border.TopStyle;
            }
            if (border.RightStyle.HasValue)
            {
                borderStyle[2] = (SpreadBorderStyle)border.RightStyle;
            }
            if (border.BottomStyle.HasValue)
            {
                borderStyle[3] = (SpreadBorderStyle)border.BottomStyle;
            }

            if (border.BorderColor != null)
            {
                color[0] = color[1] = color[2] = color[3] = (Color)border.BorderColor;
            }
            if (border.LeftColor != null)
            {
                color[0] = (Color)border.LeftColor;
            }
            if (border.TopColor != null)
            {
                color[1] = (Color)border.TopColor;
            }
            if (border.RightColor != null)
            {
                color[2] = (Color)border.RightColor;
            }
            if (border.BottomColor != null)
            {
                color[3] = (Color)border.BottomColor;
            }

            // xf.Border takes total of 5 border, 4 for the standard and 1 for the diagonal type border. diagonal type border is not supported in spread.
            // so there should be 5 slots for Excel_BorderStyle too.
            for (int i = 0; i < 4; i++)
            {
                borderStyleColors[i] = color[i];
                // Spread styles map to Excel codes: DOT and FINE_DOT both give 7, BLANK and NONE
                // give 0, and any unlisted style gives 2.
                switch (borderStyle[i])
                {
                    case SpreadBorderStyle.SS_BORDERSTYLE_NONE:
                        borderStyles[i] = 0;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_FINE_SOLID:
                        borderStyles[i] = 1;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_SOLID:
                        borderStyles[i] = 2;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH:
                        borderStyles[i] = 3;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_DOT:
                        borderStyles[i] = 7;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_FINE_DOT:
                        borderStyles[i] = 7;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_DASH:
                        borderStyles[i] = 8;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH_DOT:
                        borderStyles[i] = 9;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_DASHDOT:
                        borderStyles[i] = 10;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH_DOT_DOT:
                        borderStyles[i] = 11;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_DASHDOTDOT:
                        borderStyles[i] = 12;
                        break;
                    case SpreadBorderStyle.SS_BORDERSTYLE_BLANK:
                        borderStyles[i] = 0;
                        break;
                    default:
                        borderStyles[i] = 2;
                        break;
                }
            }

            xf.SetBorderStyle(borderStyles);
            xf.SetBorderColor(borderStyleColors);
        }

        string IExcelXml.ExcelGetCellFormulaString(object forumla, int row, int column)
        {
            // Reads from the sheet of the last column-axis call, not from a sheet argument; the
            // formula argument is ignored.
            SheetView spreadSheet = _spread.Sheets[_currentSheetIndex];

            return (string)spreadSheet.GetFormula(column, row);
        }

        /// <summary>
        /// Adds each of the control's custom names not already present, keyed by name, as an array
        /// of (short)-1, the name and its definition. It returns false when formulas are excluded
        /// or the control has no custom names.
        /// </summary>
        bool IExcelXml.ExcelGetCustomNames(Hashtable customNames)
        {
            if (customNames == null)
            {
                customNames = new Hashtable();
            }

            if ((this.Context.Flags & ExcelSaveFlags.NoFormulas) == ExcelSaveFlags.NoFormulas)
            {
                return false;
            }

            Dictionary<string, string> localCustomNames = _spread.GetCustomNames();
            if (localCustomNames == null || localCustomNames.Count == 0)
            {
                return false;
            }

            foreach (KeyValuePair<string, string> kvp in localCustomNames)
            {
                string key = kvp.Key;
                if (!customNames.Contains(key))
                {
                    object[] objs = new object[3];
                    objs[0] = (short)-1;
                    objs[1] = key;
                    objs[2] = kvp.Value;
                    customNames.Add(key, objs);
                }
            }

            return true;
        }

        bool IExcelXml.ExcelGetRightToLeft()
        {
            return false;
        }

        bool IExcelXml.ExcelSetCellFormat(short sheet, int row, int col, int styleIndex)
        {
            if (styleIndex == -1)
            {
                // -1 means null for returned GetCellFormat, indicates the style is not customized.
                return true;
            }

            // Cell style index n resolves to "x-1-n". The first time that name is the sheet
            // default and the sheet has no sheet-wide style, it becomes the sheet-wide style too.
            // An unknown name leaves the cell unchanged.
            SheetView spreadSheet = _spread.Sheets[sheet];
            string styleName = "x" + _excelSheetNamedStyleIndex + "-" + styleIndex;
            StyleInfo style;
            _styles.TryGetValue(styleName, out style);

            StyleInfo currentSheetDefaultStyle = spreadSheet.GetStyle(-1, -1);

            if (style != null && currentSheetDefaultStyle == null && styleName.Equals(_currentSheetDefaultStyleName))
            {
                spreadSheet.SetStyle(-1, -1, style);
            }

            if (style != null)
            {
                spreadSheet.SetStyle(col, row, style);
            }

            return true;
        }

        /// <summary>
        /// Handles only shared formulas; a call with no target list returns at once without setting
        /// anything. The formula is parsed once at the anchor cell, and Unparse rewrites it for
        /// each target's row and column. Parse errors are swallowed, so targets already set keep
        /// their formulas.
        /// </summary>
        bool IExcelXml.ExcelSetCellFormula(short sheet, int row, int col, string formula, ArrayList sharedList)
        {
            if (sharedList == null || sharedList.Count == 0)
            {
                return true;
            }

            try
            {
                Parser parser = new Parser();

                parser.IsExcel12 = true;

                Expression expression = parser.Parse(formula, row, col, false, new Dictionary<string, FunctionInfo>(), _spread.CustomNames, _spread.SheetNames);
                if (expression != null)
                {
                    foreach (object itm in sharedList)
                    {
                        object[] arr = itm as object[];

                        // Entries that are not object arrays with an int row first and an int
                        // column second are skipped.
                        if (arr != null && arr.Length >= 2 &&
                            arr[0] is int && arr[1] is int)
                        {
                            int rowIndex = (int)arr[0];
                            int colIndex = (int)arr[1];

                            string localFormula = parser.Unparse(expression, rowIndex, colIndex, false);

                            SheetView spreadSheet = _spread.Sheets[sheet];

                            spreadSheet.SetFormula(colIndex, rowIndex, localFormula);
                        }
                    }
                }
            }
            catch
            {

            }

            return true;
        }

        bool IExcelXml.ExcelSetColInfo(short sheet, int colFirst, int colLast, int styleId, double width,
                                         bool hidden, byte outlineLevel, bool collapsed, bool needExtend)
        {
            StyleInfo style = null;
            bool isSheetWide = false;

            SheetView spreadSheet = _spread.Sheets[sheet];
            // A range counts as sheet-wide when it starts at column 0 and reaches at least the
            // data model's column count. On a 10-column sheet, 0..16383 gives min(10, 16384) = 10
            // and qualifies.
            int colCount = Math.Min(spreadSheet.DataModel.ColCount, (colLast + 1));


            if (colCount == spreadSheet.DataModel.ColCount && colFirst == 0)
            {
                isSheetWide = true;
            }

            string styleName = "x" + _excelSheetNamedStyleIndex + "-" + styleId;
            _styles.TryGetValue(styleName, out style);

            // sheet wide style setting,
            if (isSheetWide)
            {
                // The sheet-wide style may be null when the name is unknown. Width -1 means no
                // width was given, and the width is rounded without dpi conversion.
                spreadSheet.SetStyle(-1, -1, style);

                if (hidden)
                {
                    spreadSheet.SetColumnVisble(-1, false);
                }

                if (width != -1)
                {
                    spreadSheet.SetColumnWidth(-1, Convert.ToInt32(width));
                }
            }
            else
            {
                // A range past the last column grows the sheet so it can hold the range; the
                // column style is then set on the whole range.
                if (colLast >= spreadSheet.ColCount)
                {
                    spreadSheet.ColCount = colCount = colLast + 1;
                }

                // no effect for column not in data model.
                spreadSheet.SetStyle(colFirst, -1, colCount - 1, -1, style);

                for (int index = colFirst; index < colCount; index++)
                {
                    if (index > spreadSheet.ColCount)
                    {
                        break;
                    }

                    // Widths equal to the default are not stored, which keeps those columns on the
                    // default.
                    if ((width != -1) && (width != spreadSheet.DefaultColumnWidth))
                    {
                        spreadSheet.SetColumnWidth(index, Convert.ToInt32(width));
                    }

                    if (hidden)
                    {
                        spreadSheet.SetColumnVisble(index, false);
                    }
                }
            }

            return true;
        }

        bool IExcelXml.ExcelSetConditionalFormat(short sheet, ArrayList firstRows, ArrayList lastRows, ArrayList firstCols, ArrayList lastCols, byte comparisonOperator, IExcelXF xf, bool isFontSet, FontStyle fontStyle, int fontHeight, string firstCondition, string lastCondition)
        {
            return false;
        }

        bool IExcelXml.ExcelSetDefColWidth(short sheet, double width)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // The width is treated as points and converted to pixels, so 54 at 96 dpi gives 72.
            // The row header's default width takes the unconverted value, truncated.
            double size = Convert.ToDouble(width, CultureInfo.InvariantCulture) * _dpiY / 72;

            spreadSheet.DefaultColumnWidth = Convert.ToInt32(size, CultureInfo.InvariantCulture);

            spreadSheet.RowHeader.DefaultColumnWidth = (int)width;

            return true;
        }

        bool IExcelXml.ExcelSetDefaultRowHeight(short sheet, double height)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // Points become pixels, so 15 points at 96 dpi gives 20.
            double size = Convert.ToDouble(height, CultureInfo.InvariantCulture) * _dpiY / 72;
            spreadSheet.DefaultRowHeight = Convert.ToInt32(size, CultureInfo.InvariantCulture);
            return true;
        }

        bool IExcelXml.ExcelSetPageSetup(
                short sheet,
                short paperSize,
                short scale,
                short pageStart,
                short fitWidth,
                short fitHeight,
                bool leftToRight,
                bool isPortrait,
                bool noPls,
                bool noColor,
                bool draft,
                byte notes,
                bool noOrient,
                bool usePage,
                short printRes,
                short vertPrintRes,
                double numHdr,
                double numFtr,
                short copies,
                bool useSmartPrint)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // The start page number applies only when usePage is set. Orientation and zoom apply
            // only when noPls is false, and the zoom is scale/100, so 85 gives 0.85.
            if (usePage)
            {
                spreadSheet.PrintInfo.FirstPageNumber = pageStart;
            }

            if (noPls == false)
            {
                if (noOrient == false)
                {
                    spreadSheet.PrintInfo.Orientation = isPortrait ? SpreadOrientation.SS_PRINTORIENT_PORTRAIT : SpreadOrientation.SS_PRINTORIENT_LANDSCAPE;
                }

                spreadSheet.PrintInfo.ZoomFactor = (scale / 100f);
            }

            spreadSheet.PrintInfo.ShowColor = !noColor;

            // The fit-to-page flag sets smart-print scaling and UseSmartPrint together, and the
            // pages-wide and pages-tall counts are stored in either case.
            spreadSheet.PrintInfo.ScalingMethod = useSmartPrint ? SpreadScalingMethod.SS_PRINTSCALINGMETHOD_SMARTPRINT : SpreadScalingMethod.SS_PRINTSCALINGMETHOD_NONE;
            spreadSheet.PrintInfo.UseSmartPrint = useSmartPrint; // ExcelGetPageSetup's fitToPage

            spreadSheet.PrintInfo.SmartPrintPagesWide = fitWidth;
            spreadSheet.PrintInfo.SmartPrintPagesTall = fitHeight;
            return true;
        }

        bool IExcelXml.ExcelSetRowInfo(short sheet, int row, int colFirstDef, int colLastDefPlus1, int styleIndex,
                                         double height, bool hidden, byte outlineLevel, bool collapsed)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            // Row indexes past the end are pulled back to RowCount itself.
            row = Math.Min(row, spreadSheet.RowCount);

            if (styleIndex != -1)
            {
                string styleName = "x" + _excelSheetNamedStyleIndex + "-" + styleIndex;
                StyleInfo style;
                _styles.TryGetValue(styleName, out style);
                spreadSheet.SetStyle(-1, row, style);
            }

            if (hidden)
            {
                spreadSheet.SetRowVisble(row, false);
            }

            // The height is converted from points to pixels (30 points at 96 dpi gives 40) and
            // stored only when it differs from the sheet default.
            if (height != -1)
            {
                double size = Convert.ToDouble(height, CultureInfo.InvariantCulture) * _dpiY / 72;
                int rowHeight = Convert.ToInt32(size, CultureInfo.InvariantCulture);
                if (rowHeight != spreadSheet.DefaultRowHeight)
                {
                    spreadSheet.SetRowHeight(row, rowHeight);
                }
            }

            return true;
        }

        bool IExcelXml.ExcelSetValidationData(short sheet, ArrayList cellRgnList, string formula, bool isEditable)
        {
            return false;
        }

        bool IExcelXml.ExcelSetAutoFilter(short sheet, int startColumn, int endColumn, int startRow, int endRow, ArrayList filterString)
        {
            return true;
        }

        bool IExcelXml.ExcelSetVisible(short sheet, bool isSheetVisible)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];
            spreadSheet.Visible = isSheetVisible;
            return true;
        }

        bool IExcelXml.ExcelSetShapes(short sheet, CT_OfficeStyleSheet themes, CT_Drawing1 drawing, List<Blip> blips)
        {
            return false;
        }

        bool IExcelXml.ExcelGetShapes(short sheet, List<CT_AbsoluteAnchor> absoluteAnchorList, List<CT_OneCellAnchor> oneCellAnchorList, List<CT_TwoCellAnchor> twoCellAnchorList, List<Blip> blips)
        {
            return false;
        }

        int IExcelXml.ExcelGetOffset(short sheet, double index, bool isRowOffset)
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException();
        }

        bool IExcelXml.ExcelGetAutoFilter(short sheet, ref int startColumn, ref int endColumn, ref int startRow, ref int endRow, ref ArrayList filterStringList, ref Hashtable filterOutRows)
        {
            return false;
        }

        int IExcelXml.ExcelGetColumnHeaderRowCount(short sheet)
        {
            return _spread.Sheets[sheet].ColumnHeader.RowCount;
        }

        bool IExcelXml.ExcelGetConditionalFormatsXML(short sheet, ref int[] rows, ref int[] columns, ref ArrayList[] xfLists, ref ArrayList[] firstConditionLists, ref ArrayList[] lastConditionLists, ref ArrayList[] opLists)
        {
            return false;
        }

        bool IExcelXml.ExcelGetDefColWidth(short sheet, ref double colWidth)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            int width = spreadSheet.DefaultColumnWidth;
            // Pixels become points using the horizontal dpi, so 72 pixels at 96 dpi gives 54.
            colWidth = (width * 72) / _dpiX;

            return true;
        }

        bool IExcelXml.ExcelGetDefColWidthXML(short sheet, ref short colWidth)
        {
            // Returns false in DataOnly mode; otherwise the width comes in the control's units,
            // unconverted.
            if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly)
            {
                return false;
            }

            SheetView spreadSheet = _spread.Sheets[sheet];
            colWidth = (short)spreadSheet.DefaultColumnWidth;
            return true;
        }

        bool IExcelXml.ExcelGetDefaultRowHeight(short sheet, ref double rowHeight)
        {
            if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly)
            {
                return false;
            }

            SheetView spreadSheet = _spread.Sheets[sheet];
            int height = spreadSheet.DefaultRowHeight;
            // Pixels become points, so 20 at 96 dpi gives 15. DataOnly returns false before any
            // conversion.
            rowHeight = Convert.ToDouble(height, CultureInfo.InvariantCulture) * 72 / _dpiY;

            return true;
        }

        bool IExcelXml.ExcelGetPageSetup(short sheet, ref short paperSize, ref short scale, ref short pageStart, ref short fitWidth, ref short fitHeight, ref bool leftToRight, ref bool isPortrait, ref bool noPls, ref bool noColor, ref bool draft, ref byte notes, ref bool noOrient, ref bool usePage, ref short printRes, ref short vertPrintRes, ref double numHdr, ref double numFtr, ref short copies, ref bool fitToPage)
        {
            SheetView spreadSheet = _spread.Sheets[sheet];

            paperSize = 1;

            // Scale is the print zoom times 100, rounded, so 0.85 gives 85. Paper size and several
            // flags are fixed values, not read from the sheet.
            scale = Convert.ToInt16(Math.Round(spreadSheet.PrintInfo.ZoomFactor * 100, 0), CultureInfo.InvariantCulture);
            pageStart = spreadSheet.PrintInfo.FirstPageNumber;
            leftToRight = true;

            isPortrait = spreadSheet.PrintInfo.Orientation != SpreadOrientation.SS_PRINTORIENT_LANDSCAPE;

            noPls = false;
            noColor = !spreadSheet.PrintInfo.ShowColor;
            draft = false;
            notes = 0;
            noOrient = (spreadSheet.PrintInfo.Orientation == SpreadOrientation.SS_PRINTORIENT_DEFAULT);

            // usePage is true only when all four print range bounds are -1.
            if (spreadSheet.PrintInfo.RowStart != -1
                || // both visible row case
                spreadSheet.PrintInfo.RowEnd != -1
                || // both visible row case
                spreadSheet.PrintInfo.ColStart != -1
                || // both visible col case
                spreadSheet.PrintInfo.ColEnd != -1) // both visible col case
            {
                usePage = false;
            }
            else
            {
                usePage = true;
            }

            printRes = 0;
            vertPrintRes = 0;

            numHdr = 0;
            numFtr = 0;

            copies = 0;

            fitToPage = spreadSheet.PrintInfo.UseSmartPrint;
            fitWidth = spreadSheet.PrintInfo.SmartPrintPagesWide;
            fitHeight = spreadSheet.PrintInfo.SmartPrintPagesTall;

            return true;
        }

        int IExcelXml.ExcelGetRowHeaderColumnCount(short sheet)
        {
            return _spread.Sheets[sheet].RowHeader.ColCount;
        }
        #endregion //End of IExcelXml Members

        /// <summary>
        /// Returns the cell type from the style model's composite style at column x and row y, or
        /// null when either is missing.
        /// </summary>
        private CellType GetCompositeCellType(StyleModel styleModel, int x, int y)
        {
            StyleInfo styleInfo = styleModel.GetCompositeStyleInfo(x, y);
            if (styleInfo == null)
            {
                return null;
            }

            return styleInfo.CellType;
        }

        /// <summary>
        /// Collects one sheet's write data in three passes: styles, then values, then formulas.
        /// Each pass adds an ItemInfo for coordinates seen for the first time, so a cell that has a
        /// style, a value and a formula ends up with all three in one record. Every style entry is
        /// also added to dirtyStyles for ExcelGetFormats.
        /// </summary>
        private void FindModifiedCells(int sheet, StyleModel styleModel, DataModel dataModel, DataModel formulaModel, Dictionary<TriCoord, KeyValuePair<ItemInfo, string>> dirtyStyles)
        {
            foreach (KeyValuePair<Coord2D, StyleInfo> kvp in styleModel)
            {
                // Whole-row (X -1) and whole-column (Y -1) styles create axis items with style
                // index -2; the sheet-wide entry at (-1,-1) creates none.
                if (kvp.Key.X == -1 && kvp.Key.Y != -1)
                {
                    AxisItem axisItem = new AxisItem();
                    axisItem.index = kvp.Key.Y;
                    axisItem.styleIndex = -2; // represent not set
                    _rowAxisItems[sheet].Add(kvp.Key.Y, axisItem);
                }
                else if (kvp.Key.X != -1 && kvp.Key.Y == -1)
                {
                    AxisItem axisItem = new AxisItem();
                    axisItem.index = kvp.Key.X;
                    axisItem.styleIndex = -2;
                    _colAxisItems[sheet].Add(kvp.Key.X, axisItem);
                }

                TriCoord triCoord = new TriCoord(sheet, kvp.Key.Y, kvp.Key.X);

                ItemInfo itemInfo;
                if (!_nonEmptyItems.TryGetValue(triCoord, out itemInfo))
                {
                    itemInfo = new ItemInfo();
                    _nonEmptyItems.Add(triCoord, itemInfo);
                }

                string currentStyleName = null;

                // A style reuses the first _styles entry equal to it by Equals, in name order.
                // Otherwise it is added under its own Name, which must not already be in the list.
                foreach (KeyValuePair<string, StyleInfo> kvp1 in _styles)
                {
                    if (kvp1.Value.Equals(kvp.Value))
                    {
                        currentStyleName = kvp1.Key;
                        break;
                    }
                }

                if (currentStyleName == null)
                {
                    _styles.Add(kvp.Value.Name, kvp.Value);
                }

                itemInfo.styleName = currentStyleName ?? kvp.Value.Name;
                itemInfo.isStyleFormatted = true;

                dirtyStyles.Add(triCoord, new KeyValuePair<ItemInfo, string>(itemInfo, itemInfo.styleName));
            }


            foreach (KeyValuePair<Coord2D, object> kvp in dataModel)
            {
                TriCoord triCoord = new TriCoord(sheet, kvp.Key.Y, kvp.Key.X);
                ItemInfo itemInfo;
                if (!_nonEmptyItems.TryGetValue(triCoord, out itemInfo))
                {
                    itemInfo = new ItemInfo();
                    _nonEmptyItems.Add(triCoord, itemInfo);
                }

                // Cells without a cell type keep their raw value. For typed cells, only non-empty
                // string values are converted.
                CellType cellType = GetCompositeCellType(styleModel, kvp.Key.X, kvp.Key.Y);
                if (cellType == null)
                {
                    itemInfo.value = kvp.Value;
                    continue;
                }

                string value = kvp.Value as string;
                if (!string.IsNullOrEmpty(value))
                {
                    object tempValue = null;
                    if (cellType is CurrencyCellType || cellType is NumberCellType || cellType is PercentCellType || cellType is ScientificCellType)
                    {

                        double number;
                        // Parsed with the invariant culture and NumberStyles.Any, so "1,234.5"
                        // becomes 1234.5; text that fails to parse is kept as text.
                        if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out number))
                        {
                            tempValue = number;
                        }
                    }
                    else if (cellType is TimeCellType || cellType is DateCellType)
                    {
                        bool parseOk = true;
                        DateTime dateTime = new DateTime();
                        string cellValue = string.Empty;
                        if (cellType is TimeCellType)
                        {
                            cellValue = TimeCellType.Parse(value);
                        }
                        else if (cellType is DateCellType)
                        {
                            cellValue = DateCellType.Parse(value);
                        }

                        // The cell type's Parse output is read as a date first, then as an OLE
                        // serial. Text that fails both stays text.
                        try
                        {
                            dateTime = ToDateTime(cellValue);
                        }
                        catch
                        {
                            try
                            {
                                dateTime = DateTime.FromOADate(Convert.ToDouble(cellValue, CultureInfo.InvariantCulture));
                            }
                            catch
                            {
                                parseOk = false;
                            }
                        }

                        if (parseOk && cellType is TimeCellType)
                            dateTime = DateTime.FromOADate(0).Add(dateTime.TimeOfDay); // a time of day, not today's date
                        tempValue = parseOk ? (object)dateTime : value;

                        // In DataOnly mode, dates and times are written as long date or long time
                        // text in the current culture.
                        if ((this.Context.Flags & ExcelSaveFlags.DataOnly) == ExcelSaveFlags.DataOnly && tempValue is DateTime)
                        {
                            if (cellType is DateCellType)
                            {
                                DateTime fix = (DateTime)tempValue;
                                tempValue = fix.ToLongDateString();
                            }
                            else if (cellType is TimeCellType)
                            {
                                tempValue = ((DateTime)tempValue).ToLongTimeString();
                            }
                        }
                    }
                    else if (cellType is EditCellType)
                    {
                        // Password edit cells are written as one asterisk per character, so "abc"
                        // becomes "***".
                        if (((EditCellType)cellType).Password == true)
                        {
                            tempValue = new string('*', value.Length);
                        }
                    }

                    itemInfo.value = tempValue ?? value;
                }
            }

            foreach (KeyValuePair<Coord2D, object> kvp in formulaModel)
            {
                TriCoord triCoord = new TriCoord(sheet, kvp.Key.Y, kvp.Key.X);
                ItemInfo itemInfo;
                if (!_nonEmptyItems.TryGetValue(triCoord, out itemInfo))
                {
                    itemInfo = new ItemInfo();
                    _nonEmptyItems.Add(triCoord, itemInfo);
                }

                itemInfo.formula = kvp.Value;
            }
        }


        /// <summary>
        /// Converts a value to DateTime. Null gives OLE day 0 (1899-12-30). Numbers are OLE
        /// serials, and a bool is day 1 or 0. Strings are parsed in the current culture and throw
        /// on bad text, which FindModifiedCells catches. A TimeSpan counts days, so 12 hours gives
        /// 1899-12-30 12:00.
        /// </summary>
        internal static DateTime ToDateTime(object value)
        {
            if (value == null)
            {
                return DateTime.FromOADate(0);
            }

            if ((value is double) || (value is float) || (value is decimal)
                  || (value is long) || (value is int) || (value is short)
                  || (value is sbyte) || (value is ulong) || (value is uint)
                  || (value is ushort) || (value is byte))
            {
                return DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }

            if (value is bool)
            {
                return DateTime.FromOADate((bool)value ? 1.0 : 0);
            }

            if (value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.CurrentCulture);
            }

            if (value is DateTime)
            {
                return (DateTime)value;
            }

            if (value is TimeSpan)
            {
                return DateTime.FromOADate(((TimeSpan)value).TotalDays);
            }

            return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Default style for the first format entry: empty colors and an 8-point font, which sheet
        /// settings may replace in ExcelGetFormats.
        /// </summary>
        internal static StyleInfo CreateDefaultExcelStyle()
        {
            // set StyleInfo default.
            StyleInfo style = new StyleInfo();
            style.BackColor = Color.Empty;
            style.ForeColor = Color.Empty;
            style.Font = new Font("MS Sans Serif", 8);

            return style;
        }

        /// <summary>
        /// Loads the control's state through the adapter.
        /// </summary>
        internal void Load()
        {
            _spread.Load();
        }

        /// <summary>
        /// Identifies this adapter to the Excel engine as the Windows Spread product.
        /// </summary>
        public SupportedProduct Product
        {
            get
            {
                return SupportedProduct.SpreadWin;
            }
        }
    }
}
