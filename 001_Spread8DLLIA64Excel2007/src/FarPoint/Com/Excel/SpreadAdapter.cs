/*
 * Mirrors a native spreadsheet control, identified by its window handle, as managed workbook
 * settings, custom names and a list of SheetView objects, and moves that state in both directions
 * through SpreadDll calls. Load reads the sheet count, the calculation, scroll bar, tab strip and
 * protection settings, and the custom names from the control, then has each sheet load itself.
 * Save writes those settings back and has each sheet save itself. Before a sheet reads or writes,
 * EnsureSheet makes it the control's current sheet, and both directions work in A1 reference style
 * and restore the stored style afterwards. Context must be set before either call, since both read
 * it.
 */
using System.Text;
using System.Collections.Generic;
using System;

namespace FarPoint.Com.Excel
{
    using FarPoint.Excel;

    internal class SpreadAdapter : ISpreadPart, IContextSupport
    {
        /// <summary>
        /// Supplies flags, the target sheet index and logging to Load and Save; it is null until
        /// assigned.
        /// </summary>
        private Context _context;
        private readonly IntPtr _hWnd;
        private SheetViewCollection _sheets;

        private bool _autocalc = true;
        private bool _iteration = false;
        /// <summary>
        /// Defaults kept until Load overwrites them through SSGetIteration.
        /// </summary>
        private short _maxIterations = 1;
        private double _maxChange = 0.01;
        private SpreadRefStyle _refStyle;
        private bool _showHScrollBar = true;
        private bool _showVScrollBar = true;
        private SpreadTabStripPolicy _tabStripPolicy;
        private double _tabStripRatio = 0.6;
        private short _tabStripLeftSheet = 1;
        private SpreadCellNoteIndicator _cellNoteIndicator;
        /// <summary>
        /// Maps each custom name to the expression it refers to; AddCustomName decides which entry
        /// wins for repeated names.
        /// </summary>
        private readonly Dictionary<string, string> _customName;
        private readonly List<INameSupport> _sheetNames;
        /// <summary>
        /// Zero-based. The control counts sheets from 1, so Load subtracts one and Save adds one.
        /// </summary>
        private int _activeSheet;
        private bool _protect;
        
        public SpreadAdapter(IntPtr hWnd)
        {
            // A zero handle is rejected, since every SpreadDll call here passes it.
            if (hWnd == IntPtr.Zero)
            {
                throw new ArgumentException();
            }
            _sheetNames = new List<INameSupport>();
            _customName = new Dictionary<string, string>();
            _hWnd = hWnd;
        }

       
        public SheetViewCollection Sheets
        {
            // Created on first access and reused afterwards.
            get { return _sheets ?? (_sheets = new SheetViewCollection(this)); }
        }

        public bool AutoCalc
        {
            get { return _autocalc; }
            set { _autocalc = value; }
        }

        public bool Iteration
        {
            get { return _iteration; }
            set { _iteration = value; }
        }

        public short MaxIterations
        {
            get { return _maxIterations; }
            set { _maxIterations = value; }
        }

        public double MaxChange
        {
            get { return _maxChange; }
            set { _maxChange = value; }
        }

        public SpreadRefStyle RefStyle
        {
            get { return _refStyle; }
            set { _refStyle = value; }
        }

        public bool ShowHScrollBar
        {
            get { return _showHScrollBar; }
            set { _showHScrollBar = value; }
        }

        public bool ShowVScrollBar
        {
            get { return _showVScrollBar; }
            set { _showVScrollBar = value; }
        }

        public SpreadTabStripPolicy TabStripPolicy
        {
            get { return _tabStripPolicy; }
            set { _tabStripPolicy = value; }
        }

        public double TabStripRatio
        {
            get { return _tabStripRatio; }
            set { _tabStripRatio = value; }
        }

        public short TabStripLeftSheet
        {
            get { return _tabStripLeftSheet; }
            set { _tabStripLeftSheet = value; }
        }

        public SpreadCellNoteIndicator CellNoteIndicator
        {
            get { return _cellNoteIndicator; }
            set { _cellNoteIndicator = value; }
        }

        public int ActiveSheetIndex
        {
            get { return _activeSheet; }
            set { _activeSheet = value; }
        }

        public Dictionary<string, string> CustomNames
        {
            get { return _customName; }
        }

        public List<INameSupport> SheetNames
        {
            get { return _sheetNames; }
        }

        /// <summary>
        /// Swaps every call of function for functionReplace, matching case-insensitively on an
        /// upper-cased copy, so function must be given in upper case. A match needs the trailing
        /// "(" and must not follow a letter, digit, '_' or '.'. Example: "=IPMT(a)+pmt(b)" with PMT
        /// to PMTXL skips the hit at 2 after 'I' and rewrites the one at 9, giving
        /// "=IPMT(a)+PMTXL(b)"; all other text keeps its case.
        /// </summary>
        internal static string ReplaceFormulaFunction(String formula, String function, String functionReplace)
        {
            var afterReplace = new StringBuilder();
            string formulaUpper = formula.ToUpper();
            string function2 = function + "(";
            string function2Replace = functionReplace + "(";
            afterReplace.Append(formula);
            int index = 0;
            do
            {
                // After a replacement the search restarts at the same index on the refreshed copy.
                // This moves on because neither "PMTXL(" nor "PMT(" contains the other's name
                // followed by "(" at that spot.
                index = formulaUpper.IndexOf(function2, index);
                if (-1 == index)
                {
                    // In a do-while, continue jumps to the condition, so -1 ends the loop.
                    continue;
                }
                if (index > 0 && (char.IsLetterOrDigit(formulaUpper[index - 1]) || formulaUpper[index - 1] == '_' || formulaUpper[index - 1] == '.'))
                {
                    index++; // the end of another function's name (IPMT, PPMT)
                    continue;
                }
                afterReplace.Remove(index, function2.Length);
                afterReplace.Insert(index, function2Replace);
                // The upper-case copy is rebuilt so that its positions match the edited builder.
                formulaUpper = afterReplace.ToString().ToUpper();
            } while (-1 != index);
            return afterReplace.ToString();
        }

        /// <summary>
        /// An existing name keeps its first non-empty expression; a null or empty one is replaced
        /// by a non-null expression. New names are added as given, even with a null expression.
        /// </summary>
        internal void AddCustomName(string name, string expression)
        {
            string value;
            if (_customName.TryGetValue(name, out value))
            {
                if (string.IsNullOrEmpty(value) && (expression != null))
                {
                    _customName[name] = expression;
                }
            }
            else
            {
                _customName.Add(name, expression);
            }
        }

        internal Dictionary<string, string> GetCustomNames()
        {
            // Returns the same dictionary instance as CustomNames.
            return _customName;
        }

        public bool Protect
        {
            get
            {
                return _protect;
            }
            set
            {
                _protect = value;
            }
        }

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

        /// <summary>
        /// Window handle of the control.
        /// </summary>
        public IntPtr HWND
        {
            get { return _hWnd; }
        }

        /// <summary>
        /// The method loads data from the SpreadPlayer. 
        /// </summary>
        public bool Load()
        {
            // Sheets are rebuilt from scratch: one empty SheetView for each sheet the control
            // reports, filled in by the per-sheet loop below. The method always returns true once
            // it finishes.
            Sheets.Clear();
            int sheetCount = SpreadDll.SSGetSheetCount(_hWnd);
            for (int i = 0; i < sheetCount; i++)
            {
                Sheets.Add(new SheetView(this));
            }
            // Converts the control's 1-based active sheet to zero-based.
            _activeSheet = SpreadDll.SSGetActiveSheet(_hWnd) - 1;
            
            // Fills _maxIterations and _maxChange through ref and returns the iteration flag.
            _iteration = SpreadDll.SSGetIteration(_hWnd, ref _maxIterations, ref _maxChange);
            _refStyle = SpreadDll.SSGetRefStyle(_hWnd);
#pragma warning disable 618
            //Use cell reference instead of RC.
            try
            {
                // While loading, an R1C1 control is switched to A1 so that names and formulas are
                // read in A1 form; the finally block switches it back.
                if (_refStyle == SpreadRefStyle.SS_REFSTYLE_R1C1)
                {
                    SpreadDll.SSSetRefStyle(_hWnd, SpreadRefStyle.SS_REFSTYLE_A1);
                }
            _showHScrollBar = SpreadDll.SSGetBool(_hWnd, SpreadBool.SSB_HORZSCROLLBAR);
            _showVScrollBar = SpreadDll.SSGetBool(_hWnd, SpreadBool.SSB_VERTSCROLLBAR);
            _autocalc = SpreadDll.SSGetBool(_hWnd, SpreadBool.SSB_AUTOCALC);
            _protect = SpreadDll.SSGetBool(_hWnd, SpreadBool.SSB_PROTECT);
            _tabStripPolicy = SpreadDll.SSGetTabStripPolicy(_hWnd);
            _tabStripRatio = SpreadDll.SSGetTabStripRatio(_hWnd);
            _tabStripLeftSheet = SpreadDll.SSGetTabStripLeftSheet(_hWnd);
            _cellNoteIndicator = SpreadDll.SSGetCellNoteIndicator(_hWnd);
            //Load custom names.
            if ((Context.Flags & ExcelSaveFlags.NoFormulas) == 0)
            {
                string preCustomName = string.Empty;
                var customName = new StringBuilder();
                var refersTo = new StringBuilder();
                int length;
                // Walks the names one after another: the length query for the previous name gives
                // the length of the next one, starting from the empty string. A result of 0 or
                // less ends the loop.
                while ((length = SpreadDll.SSQueryCustomNameLen(_hWnd, preCustomName)) > 0)
                {
                    // One extra slot for the terminator.
                    customName.EnsureCapacity(length + 1);
                    SpreadDll.SSQueryCustomName(_hWnd, preCustomName, customName, Int32.MaxValue);
                    // Now the length of the expression the name refers to, plus one.
                    length = SpreadDll.SSGetCustomNameLen(_hWnd, customName.ToString()) + 1;
                    preCustomName = customName.ToString();
                    customName.Remove(0, customName.Length);
                    refersTo.EnsureCapacity(length);
                    SpreadDll.SSGetCustomName(_hWnd, preCustomName, refersTo, length);
                    string referenceString = refersTo.ToString();
                    string referenceStringCheckPMT = referenceString.ToUpper();
                    // PMTXL becomes PMT in the expression kept here; Save turns PMT back into
                    // PMTXL.
                    if (referenceStringCheckPMT.IndexOf("PMTXL(") != -1)
                    {
                        referenceString = ReplaceFormulaFunction(referenceString, "PMTXL", "PMT");
                    }
                    // Names or expressions that come back empty are not stored.
                    if (!string.IsNullOrEmpty(preCustomName) && !string.IsNullOrEmpty(referenceString))
                    {
                        AddCustomName(preCustomName, referenceString);
                        refersTo.Remove(0, refersTo.Length);
                    }
                }
            }
            for (int i = 0; i < sheetCount; i++)
            {
                // Selects the sheet in the control before it loads.
                var sheet = EnsureSheet(i);
                sheet.Load();
                int styleCount = 0;
                foreach (KeyValuePair<Coord2D, StyleInfo> styleCoord in sheet.StyleModel)
                {
                    if (styleCoord.Value != null)
                    {
                        // Non-null styles get names built from the sheet index and a running
                        // count, so the third named style on sheet 0 is "x0-2". Null entries do
                        // not advance the count.
                        string styleName = String.Format("x{0}-{1}", i, styleCount++);
                        styleCoord.Value.Name = styleName;
                    }
                }
                Context.FlushLogFile();
            }
                        }
            finally
            {
                // Only an R1C1 control was switched, so only then is its style restored, including
                // when loading throws.
                if (_refStyle == SpreadRefStyle.SS_REFSTYLE_R1C1)
                {
                    SpreadDll.SSSetRefStyle(_hWnd, _refStyle);
                }
            }

            //reset reference style.
#pragma warning restore 618
            return true;
        }

        /// <summary>
        /// The method saves layout to the SpreadPlayer
        /// </summary>
        public bool Save()
        {
            // With a sheet index set in the context, only that sheet is saved, its own result is
            // returned, and the workbook settings below are left untouched.
            if (Context.SpreadSheetIndex != -1)
            {
                SheetView sheetView = EnsureSheet(Context.SpreadSheetIndex);
                return sheetView.Save();
            }
            
            SpreadDll.SSSetIteration(_hWnd, _iteration, _maxIterations, _maxChange);
            // Sheets are written in A1 style; the stored style is restored after the sheet loop.
            SpreadDll.SSSetRefStyle(_hWnd, SpreadRefStyle.SS_REFSTYLE_A1);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_AUTOCALC, _autocalc);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_HORZSCROLLBAR, _showHScrollBar);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_VERTSCROLLBAR, _showVScrollBar);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_ALLOWDRAGDROP, true);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_ALLOWMULTIBLOCKS, true);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_ALLOWUSERFORMULAS, true);
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_PROTECT, _protect);
            // The sheet count is set before the sheets are selected and saved one by one.
            SpreadDll.SSSetSheetCount(_hWnd, (short)Sheets.Count);
            SpreadDll.SSSetTabStripPolicy(_hWnd, _tabStripPolicy);
            SpreadDll.SSSetTabStripRatio(_hWnd, _tabStripRatio);
            SpreadDll.SSSetTabStripLeftSheet(_hWnd, _tabStripLeftSheet);
            SpreadDll.SSSetCellNoteIndicator(_hWnd, _cellNoteIndicator);
            // Every custom name is first defined as "0", so all names exist while sheets are
            // saved. Their real expressions are set after the sheets.
            foreach (KeyValuePair<string, string> item in _customName)
            {
                SpreadDll.SSSetCustomName(HWND, item.Key, "0");
            }

            Context.AppendLog(Resources.LOG_OPEN_IMPSHEET);
            Context.AppendLog("\t\t" + Resources.LOG_LOADSHEET, Context.ExcelSheetIndex);
            for (int i = 0; i < Sheets.Count; i++)
            {
                // Selects each sheet in the control before saving it.
                SheetView sheet = EnsureSheet(i);
                sheet.Save(false);
                Context.FlushLogFile();
            }

            SpreadDll.SSSetRefStyle(_hWnd, _refStyle);

            // Style clean-up runs as a second pass, only after every sheet has been saved and the
            // reference style restored.
            for (int i = 0; i < Sheets.Count; i++)
            {
                SheetView sheet = EnsureSheet(i);
                sheet.CleanUpStyle();
                Context.FlushLogFile();
            }


            Context.AppendLog("");
            Context.AppendLog(Resources.LOG_CLOSE_IMPSHEET);
            // PMT becomes PMTXL again, mirroring Load; a null expression is passed on unchanged.
            foreach (KeyValuePair<string, string> item in _customName)
            {
                string referenceString = item.Value;
                if (referenceString != null)
                {
                    string referenceStringCheckPMT = referenceString.ToUpper();
                    if (referenceStringCheckPMT.IndexOf("PMT(") != -1)
                    {
                        referenceString = ReplaceFormulaFunction(referenceString, "PMT", "PMTXL");
                    }
                }
                SpreadDll.SSSetCustomName(HWND, item.Key, referenceString);
            }
            // Converts the zero-based index back to the control's 1-based numbering, and also
            // makes the active sheet the current sheet.
            SpreadDll.SSSetActiveSheet(_hWnd, (short)(_activeSheet + 1));
            SpreadDll.SSSetSheet(_hWnd, (short)(_activeSheet + 1));
            SpreadDll.SSSetBool(_hWnd, SpreadBool.SSB_ALLOWCELLOVERFLOW, true);
            Context.FlushLogFile();

            return true;
        }

        /// <summary>
        /// Returns the SheetView at index after making sheet index+1 the control's current sheet.
        /// </summary>
        private SheetView EnsureSheet(int index)
        {
            var sheet = Sheets[index];
            SpreadDll.SSSetSheet(_hWnd, (short)(index + 1));
            return sheet;
        }
    }   
}
