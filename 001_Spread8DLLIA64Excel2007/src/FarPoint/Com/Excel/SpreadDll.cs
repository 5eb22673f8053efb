/*
 * Declares P/Invoke calls into the Spread library for workbook, sheet, cell, style and print
 * settings, each taking the control's window handle first. No DllImport sets a CharSet, so strings
 * and StringBuilder buffers cross as ANSI and bool crosses as a 4-byte Win32 BOOL. Text getters
 * write into a StringBuilder the caller sizes, several with a ...Len call that gives the size, and
 * getters with several results fill ref parameters. Only SSGetPrintOptionsEx has a managed body,
 * which turns the print callback into a function pointer and back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// The C API of the native Spread control, called on the control's window handle.
    /// Sheets, rows and columns are 1-based; -1 stands for a whole row, column or sheet.
    /// </summary>
    internal static class SpreadDll
    {
        /// <summary>
        /// The library of the Spread ActiveX control that exports the SS* functions.
        /// </summary>
        public const string SPREAD_DLL = "spr32x80.ocx";

        /// <summary>
        /// The native print callback shape. lAppData is an int like the appData the print options
        /// calls take, and lpPrintInfo arrives as a reference to an SS_PRINTINFO.
        /// </summary>
        public delegate short SS_PRINTFUNC(IntPtr hDC, short dCommand, short nPageNum, int lAppData, ref SS_PRINTINFO lpPrintInfo);

        // workbook

        [DllImport(SPREAD_DLL)]
        public static extern bool SSReset(IntPtr hWnd);

        /// <summary>
        /// sheet is a short, so OpenExcelEx passes its short spreadSheetIndex straight through.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSResetSheet(IntPtr hWnd, short sheet);

        [DllImport(SPREAD_DLL)]
        public static extern short SSGetSheetCount(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetSheetCount(IntPtr hWnd, short sheetCount);

        [DllImport(SPREAD_DLL)]
        public static extern short SSGetSheet(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetSheet(IntPtr hWnd, short sheet);

        [DllImport(SPREAD_DLL)]
        public static extern short SSGetActiveSheet(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetActiveSheet(IntPtr hWnd, short sheet);

        /// <summary>
        /// len is the buffer size in characters. The marshaler sizes the native buffer from the
        /// StringBuilder's Capacity, so the builder needs at least len capacity.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern short SSGetSheetName(IntPtr hWnd, short sheet, StringBuilder name, short len);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetSheetName(IntPtr hWnd, short sheet, string name);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetSheetVisible(IntPtr hWnd, short sheet);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetSheetVisible(IntPtr hWnd, short sheet, bool visible);

        /// <summary>
        /// SpreadBool selects which flag is read or written, and OpenExcelEx turns SSB_REDRAW off
        /// and on through SSSetBool.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetBool(IntPtr hWnd, SpreadBool index);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetBool(IntPtr hWnd, SpreadBool index, bool value);

        /// <summary>
        /// maxIterations and maxChange come back through the refs. The only bool given back is the
        /// return value, while SSSetIteration takes the on/off flag as an argument of its own.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetIteration(IntPtr hWnd, ref short maxIterations, ref double maxChange);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetIteration(IntPtr hWnd, bool iteration, short maxIterations, double maxChange);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadRefStyle SSGetRefStyle(IntPtr hWnd);

        /// <summary>
        /// Like the other setters typed with an enum, this returns a value of that enum rather than
        /// a bool.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern SpreadRefStyle SSSetRefStyle(IntPtr hWnd, SpreadRefStyle refStyle);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadTabStripPolicy SSGetTabStripPolicy(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetTabStripPolicy(IntPtr hWnd, SpreadTabStripPolicy policy);

        [DllImport(SPREAD_DLL)]
        public static extern double SSGetTabStripRatio(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetTabStripRatio(IntPtr hWnd, double ratio);

        [DllImport(SPREAD_DLL)]
        public static extern short SSGetTabStripLeftSheet(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetTabStripLeftSheet(IntPtr hWnd, short sheet);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadCellNoteIndicator SSGetCellNoteIndicator(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetCellNoteIndicator(IntPtr hWnd, SpreadCellNoteIndicator indicator);

        /// <summary>
        /// Both query calls take the previous name, so the length for that name can be read first
        /// and used to size the StringBuilder passed to SSQueryCustomName, whose len is that
        /// buffer's size.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSQueryCustomNameLen(IntPtr hWnd, string prevName);

        [DllImport(SPREAD_DLL)]
        public static extern int SSQueryCustomName(IntPtr hWnd, string prevName, StringBuilder name, int len);

        /// <summary>
        /// Pairs with SSGetCustomName the same way: the length for name sizes the value buffer and
        /// its len.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetCustomNameLen(IntPtr hWnd, string name);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetCustomName(IntPtr hWnd, string name, StringBuilder value, int len);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetCustomName(IntPtr hWnd, string name, string value);

        // sheet

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetMaxRows(IntPtr hWnd);

        /// <summary>
        /// Row and column counts cross as int, while sheet numbers use short.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern void SSSetMaxRows(IntPtr hWnd, int maxRows);

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetMaxCols(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetMaxCols(IntPtr hWnd, int maxCols);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadHeaderDisplay SSGetColHeaderDisplay(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadHeaderDisplay SSSetColHeaderDisplay(IntPtr hWnd, SpreadHeaderDisplay display);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadHeaderDisplay SSGetRowHeaderDisplay(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadHeaderDisplay SSSetRowHeaderDisplay(IntPtr hWnd, SpreadHeaderDisplay display);

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetColHeaderRows(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetColHeaderRows(IntPtr hWnd, int rows);

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetRowHeaderCols(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern void SSSetRowHeaderCols(IntPtr hWnd, int cols);

        /// <summary>
        /// Both counts come back through the refs, columns before rows as in the other two-axis
        /// calls.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetFreeze(IntPtr hWnd, ref int colsFrozen, ref int rowsFrozen);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetFreeze(IntPtr hWnd, int colsFrozen, int rowsFrozen);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetActiveCell(IntPtr hWnd, ref int col, ref int row);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetActiveCell(IntPtr hWnd, int col, int row);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadGridType SSGetGridType(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern SpreadGridType SSSetGridType(IntPtr hWnd, SpreadGridType gridType);

        [DllImport(SPREAD_DLL)]
        public static extern uint SSGetGridColor(IntPtr hWnd);

        [DllImport(SPREAD_DLL)]
        public static extern uint SSSetGridColor(IntPtr hWnd, uint color);

        [DllImport(SPREAD_DLL)]
        public static extern void SSGetOddEvenRowColor(IntPtr hWnd, ref uint oddBack, ref uint oddFore, ref uint evenBack, ref uint evenFore);

        /// <summary>
        /// Sizes are in pixels and are read through a ref, while the matching setter takes the
        /// value directly.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetColWidthInPixels(IntPtr hWnd, int col, ref int width);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetColWidthInPixels(IntPtr hWnd, int col, int width);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetRowHeightInPixels(IntPtr hWnd, int row, ref int height);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetRowHeightInPixels(IntPtr hWnd, int row, int height);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSIsColHidden(IntPtr hWnd, int col);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSIsRowHidden(IntPtr hWnd, int row);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSShowCol(IntPtr hWnd, int col, bool show);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSShowRow(IntPtr hWnd, int row, bool show);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetColPageBreak(IntPtr hWnd, int col);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetColPageBreak(IntPtr hWnd, int col, bool pageBreak);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetRowPageBreak(IntPtr hWnd, int row);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetRowPageBreak(IntPtr hWnd, int row, bool pageBreak);

        /// <summary>
        /// Returns a short rather than bool. The span's anchor cell and its column and row counts
        /// come back through the four refs.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern short SSGetCellSpan(IntPtr hWnd, int col, int row, ref int colAnchor, ref int rowAnchor, ref int numCols, ref int numRows);

        [DllImport(SPREAD_DLL)]
        public static extern short SSAddCellSpan(IntPtr hWnd, int col, int row, int numCols, int numRows);

        /// <summary>
        /// The block count is written through the ref, and the returned pointer addresses native
        /// memory that the caller reads as SS_SELBLOCK values itself.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSGetMultiSelBlocks(IntPtr hWnd, ref short count);

        /// <summary>
        /// Adds one block per call, passed by ref.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSAddMultiSelBlocks(IntPtr hWnd, ref SS_SELBLOCK block);

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetNextNonEmptyRow(IntPtr hWnd, int row);

        /// <summary>
        /// Unlike every other cell call here, this one takes row before column.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetNextNonEmptyColumnInRow(IntPtr hWnd, int row, int col);

        // cells

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetValueLen(IntPtr hWnd, int col, int row);

        /// <summary>
        /// No length is passed, so the StringBuilder must already have capacity for the
        /// SSGetValueLen result plus a terminating null.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetValue(IntPtr hWnd, int col, int row, StringBuilder value);

        /// <summary>
        /// Also passes no length, so the buffer must be sized before the call.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetData(IntPtr hWnd, int col, int row, StringBuilder data);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetValue(IntPtr hWnd, int col, int row, string value);

        [DllImport(SPREAD_DLL)]
        public static extern int SSGetExcelFormulaLen(IntPtr hWnd, int col, int row);

        /// <summary>
        /// Sized the same way, from SSGetExcelFormulaLen.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetExcelFormula(IntPtr hWnd, int col, int row, StringBuilder formula);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetFormula(IntPtr hWnd, int col, int row, string formula, bool buildDependencies);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetCellNote(IntPtr hWnd, int col, int row, string note);

        /// <summary>
        /// lpLogFont is a raw pointer, unlike SSSetLogFont's FPLOGFONT, so the caller places the
        /// font in unmanaged memory itself and keeps it valid until the call returns.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern void SSSetTextTip(IntPtr hWnd, SpreadNoteStyle status, int delay, IntPtr lpLogFont, uint backColor, uint foreColor);

        // styles

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetDirectColor(IntPtr hWnd, int col, int row, ref uint backColor, ref uint foreColor);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetColorRange(IntPtr hWnd, int col, int row, int col2, int row2, uint backColor, uint foreColor);

        /// <summary>
        /// Returns a raw pointer that the caller must interpret, and no font object is built here.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSGetDirectFont(IntPtr hWnd, int col, int row);

        /// <summary>
        /// FPLOGFONT is a class, so it crosses as a pointer to an ANSI LOGFONT and by default in
        /// one direction only: nothing the native side writes comes back.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetLogFont(IntPtr hWnd, int col, int row, FPLOGFONT logFont);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetLogFontRange(IntPtr hWnd, int col, int row, int col2, int row2, FPLOGFONT logFont);

        /// <summary>
        /// Reports one type, style and color for the cell, while the Ex form below reports each
        /// side separately in left, top, right, bottom order.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetDirectBorder(IntPtr hWnd, int col, int row, ref SpreadBorderType type, ref SpreadBorderStyle style, ref uint color);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetDirectBorderEx(IntPtr hWnd, int col, int row,
            ref SpreadBorderStyle leftStyle, ref uint leftColor,
            ref SpreadBorderStyle topStyle, ref uint topColor,
            ref SpreadBorderStyle rightStyle, ref uint rightColor,
            ref SpreadBorderStyle bottomStyle, ref uint bottomColor);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetBorderRange(IntPtr hWnd, int col, int row, int col2, int row2, SpreadBorderType type, SpreadBorderStyle style, uint color);

        /// <summary>
        /// The lock state comes back as a raw int, not a bool.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern int SSGetDirectLock(IntPtr hWnd, int col, int row);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetLockRange(IntPtr hWnd, int col, int row, int col2, int row2, bool locked);

        /// <summary>
        /// cellType is a pointer the caller allocates, large enough for an SS_CELLTYPE, since the
        /// native call writes into it.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSGetDirectCellType(IntPtr hWnd, int col, int row, IntPtr cellType);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetCellType(IntPtr hWnd, int col, int row, ref SS_CELLTYPE cellType);

        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetCellTypeRange(IntPtr hWnd, int col, int row, int col2, int row2, ref SS_CELLTYPE cellType);

        /// <summary>
        /// The SSSetType calls take the caller's SS_CELLTYPE by ref, so what the native side writes
        /// lands in that struct, the same type that SSSetCellType and SSSetCellTypeRange take. Each
        /// also returns a raw pointer.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeEdit(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, int len, EditCharSet charSet, EditCase charCase);

        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeStaticText(IntPtr hWnd, ref SS_CELLTYPE cellType, int style);

        /// <summary>
        /// format crosses as a raw pointer, while min and max go by ref.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeDate(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, IntPtr format, ref SS_DATE min, ref SS_DATE max);

        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeTime(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, IntPtr format, ref SS_TIME min, ref SS_TIME max);

        /// <summary>
        /// decimalChar and separator cross as ANSI strings, and each bool crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeNumberEx(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, byte decimals, double min, double max,
            bool showSeparator, string decimalChar, string separator, LeadingZero leadingZero, NumberNegStyle negStyle,
            bool spin, bool spinWrap, double spinInc);

        /// <summary>
        /// P/Invoke binds arguments by position, so this long list must match the native export's
        /// order exactly.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeCurrencyEx(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, byte decimals, double min, double max,
            bool showSeparator, bool showSymbol, string decimalChar, string separator, string symbol, LeadingZero leadingZero,
            CurrencyNegStyle negStyle, CurrencyPosStyle posStyle, bool spin, bool spinWrap, double spinInc);

        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypePercentEx(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, byte decimals, double min, double max,
            string decimalChar, LeadingZero leadingZero, PercentNegStyle negStyle, bool spin, bool spinWrap, double spinInc);

        [DllImport(SPREAD_DLL)]
        public static extern IntPtr SSSetTypeScientific(IntPtr hWnd, ref SS_CELLTYPE cellType, int style, byte decimals, double min, double max, string decimalChar);

        /// <summary>
        /// Has no SS prefix but comes from the same library, and it fills the format struct through
        /// the ref.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool DateGetFormat(IntPtr hWnd, ref SS_DATEFORMAT format);

        [DllImport(SPREAD_DLL)]
        public static extern bool TimeGetFormat(IntPtr hWnd, ref SS_TIMEFORMAT format);

        // print

        [DllImport(SPREAD_DLL, EntryPoint = "SSGetPrintOptionsEx")]
        private static extern bool SSGetPrintOptionsExPtr(IntPtr hWnd, ref SS_PAGEFORMAT pageFormat, ref IntPtr printFunc, ref int appData);

        /// <summary>
        /// The print callback crosses as a function pointer, since Mono marshals no delegate by reference.
        /// </summary>
        public static bool SSGetPrintOptionsEx(IntPtr hWnd, ref SS_PAGEFORMAT pageFormat, ref SS_PRINTFUNC printFunc, ref int appData)
        {
            // A null delegate crosses as a zero pointer, and otherwise the delegate becomes a
            // native function pointer.
            IntPtr given = printFunc == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(printFunc);
            // given is kept to tell afterwards whether the native side replaced the pointer.
            IntPtr func = given;
            bool result = SSGetPrintOptionsExPtr(hWnd, ref pageFormat, ref func, ref appData);
            // Keeps the delegate reachable until the native call has returned, so the pointer made
            // from it stays valid during the call.
            GC.KeepAlive(printFunc);
            // An unchanged pointer leaves printFunc as the caller's own delegate instance, and
            // only a new pointer is wrapped, with zero becoming null. For example, passing null
            // and getting zero back keeps null.
            if (func != given)
            {
                printFunc = func == IntPtr.Zero ? null : (SS_PRINTFUNC)Marshal.GetDelegateForFunctionPointer(func, typeof(SS_PRINTFUNC));
            }
            return result;
        }

        /// <summary>
        /// printFunc is a raw pointer here. One made with Marshal.GetFunctionPointerForDelegate
        /// stays valid only while its delegate stays reachable.
        /// </summary>
        [DllImport(SPREAD_DLL)]
        public static extern bool SSSetPrintOptionsEx(IntPtr hWnd, ref SS_PAGEFORMAT pageFormat, IntPtr printFunc, int appData);
    }
}
