/*
 * Drives the PriraLioStub Excel save and open calls through the native control library's SS*
 * functions. Main writes FPCONTROL blocks into unmanaged memory, Fill populates a workbook through
 * P/Invoke, and Print reads a workbook back. The stub's calls receive only the block pointer,
 * while Fill and Print use the bare handle, so the handle stored in a block must match the one
 * later passed to the SS* calls. Each block is freed with FreeHGlobal after its last use, and the
 * exit code depends only on the save and open results.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using FarPoint.Com.Excel;

// The example host does what the native Spread control does around this library: it hands PriraLioStub a pointer to
// its FPCONTROL and owns the workbook, here one of the stand-in control (stubs/SpreadControl), filled through its SS* API.
// Without arguments it fills a control, saves it as .xlsx with a log, opens that file into a second control and prints it;
// given a file, it opens that file and prints its cells.
static class Program
{
    const string Control = "libspreadcontrol.so";

    /// <summary>
    /// Four pointer-sized fields in sequential layout, so Marshal.SizeOf gives four times
    /// IntPtr.Size, which is 32 bytes in a 64-bit process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct FPCONTROL { public IntPtr hWnd, hCtl, lObject, lpDispatch; }

    /// <summary>
    /// With CharSet.Ansi the ByValTStr face name is marshaled as a 32-byte inline char array, so a
    /// longer name is truncated to leave room for the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct LOGFONT
    {
        public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
        public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
    }

    /// <summary>
    /// Default sequential layout pads the byte cSeparator up to the next int boundary, so nFormat
    /// sits at offset 8 and the struct is 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct SS_DATEFORMAT { public int bCentury; public byte cSeparator; public int nFormat; public int bSpin; }

    [DllImport(Control)] static extern bool SSSetSheetCount(IntPtr hWnd, short count);
    [DllImport(Control)] static extern short SSGetSheetCount(IntPtr hWnd);
    [DllImport(Control)] static extern bool SSSetSheet(IntPtr hWnd, short sheet);
    [DllImport(Control)] static extern bool SSSetSheetName(IntPtr hWnd, short sheet, string name);
    [DllImport(Control)] static extern short SSGetSheetName(IntPtr hWnd, short sheet, StringBuilder name, short len);
    [DllImport(Control)] static extern bool SSSetValue(IntPtr hWnd, int col, int row, string value);
    [DllImport(Control)] static extern int SSGetValueLen(IntPtr hWnd, int col, int row);
    [DllImport(Control)] static extern int SSGetValue(IntPtr hWnd, int col, int row, StringBuilder value);
    [DllImport(Control)] static extern bool SSSetFormula(IntPtr hWnd, int col, int row, string formula, bool buildDependencies);
    [DllImport(Control)] static extern int SSGetExcelFormulaLen(IntPtr hWnd, int col, int row);
    [DllImport(Control)] static extern int SSGetExcelFormula(IntPtr hWnd, int col, int row, StringBuilder formula);
    [DllImport(Control)] static extern int SSGetNextNonEmptyRow(IntPtr hWnd, int row);
    [DllImport(Control)] static extern int SSGetNextNonEmptyColumnInRow(IntPtr hWnd, int row, int col);
    /// <summary>
    /// The cell type is a byte buffer the caller owns. Fill first passes each buffer to an
    /// SSSetType* call and only then hands it to SSSetCellType.
    /// </summary>
    [DllImport(Control)] static extern bool SSSetCellType(IntPtr hWnd, int col, int row, byte[] cellType);
    [DllImport(Control)] static extern IntPtr SSSetTypeNumberEx(IntPtr hWnd, byte[] cellType, int style, byte decimals, double min, double max,
        bool showSeparator, string decimalChar, string separator, byte leadingZero, byte negStyle, bool spin, bool spinWrap, double spinInc);
    [DllImport(Control)] static extern IntPtr SSSetTypeDate(IntPtr hWnd, byte[] cellType, int style, ref SS_DATEFORMAT format, IntPtr min, IntPtr max);
    [DllImport(Control)] static extern bool SSSetLogFont(IntPtr hWnd, int col, int row, ref LOGFONT logFont);
    [DllImport(Control)] static extern bool SSSetColorRange(IntPtr hWnd, int col, int row, int col2, int row2, uint back, uint fore);
    [DllImport(Control)] static extern short SSAddCellSpan(IntPtr hWnd, int col, int row, int numCols, int numRows);
    [DllImport(Control)] static extern bool SSSetColWidthInPixels(IntPtr hWnd, int col, int width);
    [DllImport(Control)] static extern bool SSSetCellNote(IntPtr hWnd, int col, int row, string note);

    static int Main(string[] args)
    {
        var stub = new PriraLioStub();
        // The handle given to NewControl here must be the same one given to Print, because the
        // block and the SS* calls are linked only through this value.
        if (args.Length > 0)
        {
            IntPtr fp = NewControl(new IntPtr(0x4003));
            bool opened = stub.OpenExcel(fp, args[0]);
            Console.WriteLine("OpenExcel({0}): {1}", args[0], opened);
            Print(new IntPtr(0x4003));
            // The block is freed only after Print, which works through the handle rather than the
            // block.
            Marshal.FreeHGlobal(fp);
            return opened ? 0 : 1;
        }

        // Two distinct handles keep the filled workbook and the reopened one apart, so Print shows
        // what came back from the file rather than what Fill wrote.
        IntPtr first = new IntPtr(0x4001), second = new IntPtr(0x4002);
        IntPtr fp1 = NewControl(first), fp2 = NewControl(second);
        Fill(first);
        // The log shares the temp file's name with a .log extension, so it is example-host.log in
        // the same temp folder.
        string file = Path.Combine(Path.GetTempPath(), "example-host.xlsx"), log = Path.ChangeExtension(file, ".log");
        bool saved = stub.SaveExcelEx(fp1, file, log, 0, null);
        Console.WriteLine("SaveExcelEx({0}, log {1}): {2}", file, log, saved);
        // The reopen runs even if the save failed, and the exit code is 0 only when both succeed.
        bool reopened = stub.OpenExcel(fp2, file);
        Console.WriteLine("OpenExcel into a second control: {0}", reopened);
        Console.WriteLine("IsExcelFile: {0}", stub.IsExcelFile(fp2, file));
        Print(second);
        Marshal.FreeHGlobal(fp1);
        Marshal.FreeHGlobal(fp2);
        return saved && reopened ? 0 : 1;
    }

    // The control's block as the control hands it to the library: only the window handle is read.
    static IntPtr NewControl(IntPtr hWnd)
    {
        IntPtr fp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL)));
        Marshal.StructureToPtr(new FPCONTROL { hWnd = hWnd }, fp, false);
        return fp;
    }

    /// <summary>
    /// Cell calls act on the sheet chosen by the last SSSetSheet. Sheet 1 is therefore filled
    /// first, then sheet 2, and sheet 1 is made active again at the end.
    /// </summary>
    static void Fill(IntPtr hWnd)
    {
        SSSetSheetCount(hWnd, 2);
        SSSetSheetName(hWnd, 1, "Sales");
        SSSetSheetName(hWnd, 2, "Notes");
        SSSetSheet(hWnd, 1);
        SSSetValue(hWnd, 1, 1, "Item");
        SSSetValue(hWnd, 2, 1, "Amount");
        SSSetValue(hWnd, 3, 1, "Date");
        SSSetValue(hWnd, 1, 2, "Pens");
        // One number type is applied to both B2 and B3, so both share 2 decimals and the -1e6 to
        // 1e6 range.
        var number = new byte[71];
        SSSetTypeNumberEx(hWnd, number, 0, 2, -1e6, 1e6, true, ".", ",", 0, 0, false, false, 1);
        // The type is applied before SSSetValue, so the value is written into a cell that is
        // already typed.
        SSSetCellType(hWnd, 2, 2, number);
        SSSetCellType(hWnd, 2, 3, number);
        SSSetValue(hWnd, 2, 2, "12.5");
        var date = new byte[71];
        var mmddyyyy = new SS_DATEFORMAT { bCentury = 1, cSeparator = (byte)'/', nFormat = 102 };
        SSSetTypeDate(hWnd, date, 0, ref mmddyyyy, IntPtr.Zero, IntPtr.Zero);
        SSSetCellType(hWnd, 3, 2, date);
        SSSetValue(hWnd, 3, 2, "03152024"); // the control's date value, MMDDYYYY
        SSSetValue(hWnd, 1, 3, "Total");
        // B3 gets a formula and then the value 25, which is that formula's result for B2 = 12.5
        // (12.5 * 2). Print then shows both the value and the formula for this cell.
        SSSetFormula(hWnd, 2, 3, "SUM(B2)*2", true);
        SSSetValue(hWnd, 2, 3, "25");
        var font = new LOGFONT { lfHeight = -16, lfWeight = 700, lfItalic = 1, lfFaceName = "DejaVu Sans" };
        SSSetLogFont(hWnd, 1, 1, ref font);
        SSSetColorRange(hWnd, 1, 1, 3, 1, 0x00FFFF, 0x800000); // yellow fill, navy text (COLORREF is 0x00BBGGRR)
        // Starting at column 1, row 4, with three columns and one row, the span covers A4:C4, and
        // its text is written to the anchor cell A4.
        SSAddCellSpan(hWnd, 1, 4, 3, 1);
        SSSetValue(hWnd, 1, 4, "A span over three columns");
        SSSetColWidthInPixels(hWnd, 1, 120);
        SSSetCellNote(hWnd, 2, 2, "Checked");
        SSSetSheet(hWnd, 2);
        SSSetValue(hWnd, 1, 1, "Second sheet");
        SSSetSheet(hWnd, 1);
    }

    // A1 style column letters of a 1-based column: A..Z, AA..ZZ, AAA...
    static string ColumnName(int col)
    {
        string name = "";
        // Worked example for 28: (27 % 26) = 1 gives 'B' and col becomes 1, then 0 gives 'A', so
        // the result is AB. A column of 0 or less yields an empty string.
        for (; col > 0; col = (col - 1) / 26)
            name = (char)('A' + (col - 1) % 26) + name;
        return name;
    }

    /// <summary>
    /// Walks the sheets from 1 to the count and reselects each one, because the cell calls act on
    /// the active sheet. Only non-empty cells are visited, row by row and then column by column,
    /// until the library returns -1. The last sheet is left active.
    /// </summary>
    static void Print(IntPtr hWnd)
    {
        var text = new StringBuilder(256);
        for (short sheet = 1; sheet <= SSGetSheetCount(hWnd); sheet++)
        {
            SSSetSheet(hWnd, sheet);
            SSGetSheetName(hWnd, sheet, text, (short)text.Capacity);
            Console.WriteLine("Sheet {0} \"{1}\"", sheet, text);
            // Starting from row 0 and column -1 makes the first call return the first non-empty
            // row or column, since each call here takes the index to continue after.
            for (int row = SSGetNextNonEmptyRow(hWnd, 0); row != -1; row = SSGetNextNonEmptyRow(hWnd, row))
                for (int col = SSGetNextNonEmptyColumnInRow(hWnd, row, -1); col != -1; col = SSGetNextNonEmptyColumnInRow(hWnd, row, col))
                {
                    // One builder is reused for the sheet name, the value and the formula. Its
                    // capacity is grown to the length plus one for the terminator before the
                    // library writes into it.
                    text.EnsureCapacity(SSGetValueLen(hWnd, col, row) + 1);
                    SSGetValue(hWnd, col, row, text);
                    // The line is built before the formula is read into the same builder, so it
                    // keeps the value text that the formula would otherwise overwrite.
                    string cell = string.Format("  {0}{1}: {2}", ColumnName(col), row, text);
                    // The walk can reach cells with neither a value nor a formula, and those are
                    // left out of the output.
                    if (SSGetExcelFormulaLen(hWnd, col, row) == 0 && text.Length == 0)
                        continue; // a styled empty cell
                    if (SSGetExcelFormulaLen(hWnd, col, row) > 0)
                    {
                        text.EnsureCapacity(SSGetExcelFormulaLen(hWnd, col, row) + 1);
                        SSGetExcelFormula(hWnd, col, row, text);
                        cell += "  =" + text;
                    }
                    Console.WriteLine(cell);
                }
        }
    }
}
