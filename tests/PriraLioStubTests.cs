/*
 * Tests PriraLioStub's save, open and probe entry points against controls filled through
 * SpreadDll. Results are read back through SpreadDll getters, the saved .xlsx package's XML parts
 * via SharpZipLib, or an .xls's BIFF records. One test drives ExcelFileHandler over the adapter
 * directly. The stub's methods take the FPCONTROL pointer built by ControlBlock, while SpreadDll
 * calls take the bare window handle. SSSetSheet picks which sheet later cell calls address, so
 * tests set it before reading. xUnit builds a fresh instance per test, so each test gets its own
 * output and log paths, which Dispose deletes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using FarPoint.Com.Excel;
using FarPoint.Excel;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The COM entry point as the Spread control calls it, on stand-in controls; and ExcelFileHandler as its own caller uses it.
public class PriraLioStubTests : IDisposable
{
    /// <summary>
    /// One stub per test instance; the tests keep no state in it between calls beyond what the
    /// control handles hold.
    /// </summary>
    readonly PriraLioStub stub = new PriraLioStub();
    /// <summary>
    /// The .xlsx path only names a file that the save creates, while GetTempFileName creates the
    /// log file at once; SaveExcelEx and OpenExcelEx write into it, and assertions print it on
    /// failure.
    /// </summary>
    readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx"), log = Path.GetTempFileName();

    public void Dispose()
    {
        // File.Delete does nothing for a path that was never written, so tests that never save
        // still dispose cleanly.
        File.Delete(file);
        File.Delete(log);
    }

    static string Data(string name)
    {
        // Test workbooks are looked up in a data folder beside the test assembly, not the working
        // directory.
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
    }

    // The control's FPCONTROL block, of which the library reads the window handle.
    static IntPtr ControlBlock(IntPtr hWnd)
    {
        // The block is allocated in unmanaged memory because the stub reads it through a pointer,
        // as the control passes it.
        IntPtr fp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL)));
        Marshal.StructureToPtr(new FPCONTROL { hWnd = hWnd }, fp, false);
        return fp;
    }

    static string Value(IntPtr hWnd, int col, int row)
    {
        // 256 characters is the buffer SSGetValue fills; the helper returns whatever text the
        // control put there for the current sheet.
        var text = new StringBuilder(256);
        SpreadDll.SSGetValue(hWnd, col, row, text);
        return text.ToString();
    }

    static string Formula(IntPtr hWnd, int col, int row)
    {
        // Reads the formula in Excel syntax; for a cell without a formula the result is empty, as
        // the .xls reopen below expects.
        var text = new StringBuilder(256);
        SpreadDll.SSGetExcelFormula(hWnd, col, row, text);
        return text.ToString();
    }

    // Two sheets: "Data" with a text, a number, a formula, a bold red cell, a span, sizes, a page break and a name; "Other".
    static IntPtr Filled(int hWnd)
    {
        // Builds the control state through the handle; only the returned block is what the stub's
        // methods accept.
        IntPtr h = new IntPtr(hWnd);
        SpreadDll.SSSetSheetCount(h, 2);
        SpreadDll.SSSetSheetName(h, 1, "Data");
        SpreadDll.SSSetSheetName(h, 2, "Other");
        // Selects sheet 1 so the following cell calls land on "Data" and not on the sheet selected
        // before.
        SpreadDll.SSSetSheet(h, 1);
        SpreadDll.SSSetValue(h, 1, 1, "Hello");
        // The number type is set before the value so the value is stored under that type.
        CellType.Save(h, 2, 1, new NumberCellType { Precision = 2, DecimalChar = ".", Separator = "," });
        SpreadDll.SSSetValue(h, 2, 1, "12.5");
        SpreadDll.SSSetFormula(h, 3, 1, "B1*2", true);
        // Gives the formula cell its computed value: B1 holds 12.5, so B1*2 is 25, which the round
        // trip reads back as the value alongside the formula.
        SpreadDll.SSSetValue(h, 3, 1, "25");
        var lf = new LOGFONT();
        using (var font = new Font("DejaVu Sans", 12, FontStyle.Bold)) font.ToLogFont(lf);
        SpreadDll.SSSetLogFont(h, 1, 1, new FPLOGFONT(lf));
        // The first colour is the background: 0x0000FF in the Windows COLORREF order (0x00BBGGRR)
        // is red, which the round trip reads back as the back colour.
        SpreadDll.SSSetColorRange(h, 1, 1, 1, 1, 0x0000FF, 0x8000000B);
        // A span anchored at column 1, row 2, three columns wide and one row tall; the round trip
        // checks the three columns.
        SpreadDll.SSAddCellSpan(h, 1, 2, 3, 1);
        SpreadDll.SSSetColWidthInPixels(h, 1, 150);
        SpreadDll.SSSetRowHeightInPixels(h, 3, 40);
        // The break is set on row 4 only, so the round trip can tell it apart from row 3.
        SpreadDll.SSSetRowPageBreak(h, 4, true);
        SpreadDll.SSSetCustomName(h, "Rate", "Data!$B$1");
        // Switches to "Other" only after all of "Data" is set, so its one value cannot land on the
        // first sheet.
        SpreadDll.SSSetSheet(h, 2);
        SpreadDll.SSSetValue(h, 1, 1, "x");
        return ControlBlock(h);
    }

    [Fact]
    public void SaveExcelThenOpenExcelRoundTripsTheWorkbook()
    {
        // The source is filled through handle 0x6101 and its block; the destination starts as an
        // empty control with only a block around its handle.
        IntPtr src = new IntPtr(0x6101), dst = new IntPtr(0x6102), from = Filled(0x6101), to = ControlBlock(dst);
        // The active sheet is set to 2 while SSSetSheet moves back to 1, so the test can check
        // that the active sheet and the addressed sheet travel separately.
        SpreadDll.SSSetActiveSheet(src, 2);
        SpreadDll.SSSetSheet(src, 1);
        var page = new SS_PAGEFORMAT { wOrientation = SpreadOrientation.SS_PRINTORIENT_LANDSCAPE, ZoomFactor = 1 };
        // Landscape is set on sheet 1 only, because print options follow the sheet SSSetSheet
        // selected.
        SpreadDll.SSSetPrintOptionsEx(src, ref page, IntPtr.Zero, 0);
        Assert.True(stub.SaveExcel(from, file));
        Assert.True(stub.OpenExcel(to, file));
        // Both the sheet count and the active sheet must come back as 2.
        Assert.Equal(new[] { 2, 2 }, new int[] { SpreadDll.SSGetSheetCount(dst), SpreadDll.SSGetActiveSheet(dst) });
        SpreadDll.SSSetSheet(dst, 1);
        SpreadDll.SS_PRINTFUNC print = null;
        int appData = 0;
        // SSGetPrintOptionsEx overwrites the same page structure that was saved, so the
        // orientation check reads only what came back from the file.
        SpreadDll.SSGetPrintOptionsEx(dst, ref page, ref print, ref appData);
        Assert.Equal(SpreadOrientation.SS_PRINTORIENT_LANDSCAPE, page.wOrientation);
        Assert.Equal(new[] { "Hello", "12.5", "25", "B1*2" }, new[] { Value(dst, 1, 1), Value(dst, 2, 1), Value(dst, 3, 1), Formula(dst, 3, 1) });
        uint back = 0, fore = 0;
        SpreadDll.SSGetDirectColor(dst, 1, 1, ref back, ref fore);
        Assert.Equal(0x0000FFu, back);
        int width = 0, c = 0, r = 0, cols = 0, rows = 0;
        SpreadDll.SSGetColWidthInPixels(dst, 1, ref width);
        Assert.Equal(150, width);
        // The same variable is reused for the row height; 40 is the pixel height set on row 3.
        SpreadDll.SSGetRowHeightInPixels(dst, 3, ref width);
        Assert.Equal(40, width);
        // Row 3 must have no break and row 4 must have one, so a break moved one row off would
        // fail.
        Assert.Equal(new[] { false, true }, new[] { SpreadDll.SSGetRowPageBreak(dst, 3), SpreadDll.SSGetRowPageBreak(dst, 4) });
        SpreadDll.SSGetCellSpan(dst, 1, 2, ref c, ref r, ref cols, ref rows);
        Assert.Equal(3, cols);
        var name = new StringBuilder(64);
        SpreadDll.SSGetCustomName(dst, "Rate", name, 64);
        Assert.Equal("Data!$B$1", name.ToString());
        SpreadDll.SSSetSheet(dst, 2);
        Assert.Equal("x", Value(dst, 1, 1));
        // The loaded adapter exposes the bold font and the number type's precision, which the
        // SpreadDll getters used above do not return.
        var adapter = new SpreadAdapter(dst) { Context = new Context(file, 0, true, -1, -1, null, null) };
        Assert.True(adapter.Load());
        // Adapter indexes count from zero by column then row, so (0, 0) is A1 and (1, 0) is B1.
        Assert.True(adapter.Sheets[0].GetStyle(0, 0).Font.Bold);
        Assert.Equal(2, ((NumberCellType) adapter.Sheets[0].GetStyle(1, 0).CellType).Precision);
    }

    // IPMT and PPMT end in PMT: only PMT itself becomes the control's PMTXL.
    [Fact]
    public void OpenExcelKeepsIpmtAndPpmt()
    {
        IntPtr src = new IntPtr(0x6181), dst = new IntPtr(0x6182);
        SpreadDll.SSSetFormula(src, 1, 1, "IPMT(0.1,1,3,100)", true);
        SpreadDll.SSSetFormula(src, 2, 1, "PPMT(0.1,1,3,100)+PMT(0.1,3,100)", true);
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        Assert.Equal(new[] { "IPMT(0.1,1,3,100)", "PPMT(0.1,1,3,100)+PMT(0.1,3,100)" }, new[] { Formula(dst, 1, 1), Formula(dst, 2, 1) });
    }

    // A fine dashed border goes as Excel's thin dashed one (as it comes back), not as dotted.
    [Fact]
    public void SaveExcelWritesAFineDashedBorderAsDashed()
    {
        IntPtr h = new IntPtr(0x6191);
        SpreadDll.SSSetValue(h, 1, 1, "x");
        SpreadDll.SSSetBorderRange(h, 1, 1, 1, 1, SpreadBorderType.SS_BORDERTYPE_LEFT, SpreadBorderStyle.SS_BORDERSTYLE_FINE_DASH, 0);
        // Flag 0 keeps formulas; the log text becomes the assertion message, so a failed save
        // shows why.
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
        {
            string text = styles.ReadToEnd();
            // The styles part of the package is searched as text: the left border must be written
            // with Excel's dashed style, and no dotted style may appear anywhere.
            Assert.Contains("<left style=\"dashed\"", text);
            Assert.DoesNotContain("dotted", text);
        }
    }

    // Fit to page (the control's smart print) comes back when the opened file is saved again.
    [Fact]
    public void OpenExcelKeepsFitToPageForTheNextSave()
    {
        IntPtr src = new IntPtr(0x61A1), dst = new IntPtr(0x61A2);
        SpreadDll.SSSetValue(src, 1, 1, "x");
        // fSmartPrint with one page wide and tall is what gets saved as fit to page.
        var page = new SS_PAGEFORMAT { fSmartPrint = 1, ZoomFactor = 1, nBestFitPagesWide = 1, nBestFitPagesTall = 1 };
        SpreadDll.SSSetPrintOptionsEx(src, ref page, IntPtr.Zero, 0);
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        SpreadDll.SS_PRINTFUNC print = null;
        int appData = 0;
        // The structure is cleared before reading, so a 1 can only come from the reopened control.
        page = new SS_PAGEFORMAT();
        SpreadDll.SSGetPrintOptionsEx(dst, ref page, ref print, ref appData);
        Assert.Equal(1, page.fSmartPrint);
    }

    // A selection of whole columns comes back as the control gives one: its rows -1.
    [Fact]
    public void OpenExcelSelectsWholeColumnsAsTheControlDoes()
    {
        IntPtr src = new IntPtr(0x61D1), dst = new IntPtr(0x61D2);
        SpreadDll.SSSetValue(src, 1, 1, "x");
        // Row -1 in both corners is the control's way of selecting columns 2 to 3 whole.
        var block = new SS_SELBLOCK { cellUL = new SS_CELLCOORD { col = 2, row = -1 }, cellLR = new SS_CELLCOORD { col = 3, row = -1 } };
        SpreadDll.SSAddMultiSelBlocks(src, ref block);
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        short count = 0;
        IntPtr blocks = SpreadDll.SSGetMultiSelBlocks(dst, ref count);
        // SSGetMultiSelBlocks returns a pointer to a pointer to the blocks; the first block is
        // read through both.
        block = (SS_SELBLOCK) Marshal.PtrToStructure(Marshal.ReadIntPtr(blocks), typeof(SS_SELBLOCK));
        // One block must come back, with the columns kept and both rows still -1, not the sheet's
        // first and last row.
        Assert.Equal(new[] { 1, 2, -1, 3, -1 }, new[] { count, block.cellUL.col, block.cellUL.row, block.cellLR.col, block.cellLR.row });
    }

    // A currency cell whose negatives show as 1- $ (its negative style 14) goes as 0.00- "$" and comes back so.
    [Fact]
    public void OpenExcelKeepsACurrencyMinusBeforeASpacedSymbol()
    {
        IntPtr src = new IntPtr(0x6E01), dst = new IntPtr(0x6E02);
        CellType.Save(src, 1, 1, new CurrencyCellType { Precision = 2, ShowCurrencySymbol = true, CurrencySymbol = "$", NegStyle = CurrencyNegStyle.Style14 });
        SpreadDll.SSSetValue(src, 1, 1, "-12.5");
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        Assert.Equal(CurrencyNegStyle.Style14, ((CurrencyCellType) CellType.Load(dst, 1, 1)).NegStyle);
    }

    // A currency symbol of more than one letter ([$]0.00"EUR") comes back whole, and after the number.
    [Fact]
    public void OpenExcelKeepsAWordCurrencySymbolAndWhereItStands()
    {
        IntPtr src = new IntPtr(0x6E31), dst = new IntPtr(0x6E32);
        CellType.Save(src, 1, 1, new CurrencyCellType { Precision = 2, ShowCurrencySymbol = true, CurrencySymbol = "EUR", PosStyle = CurrencyPosStyle.Style2, NegStyle = CurrencyNegStyle.Style6 });
        SpreadDll.SSSetValue(src, 1, 1, "12.5");
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        var currency = (CurrencyCellType) CellType.Load(dst, 1, 1);
        Assert.Equal(new object[] { "EUR", CurrencyPosStyle.Style2, CurrencyNegStyle.Style6 }, new object[] { currency.CurrencySymbol, currency.PosStyle, currency.NegStyle });
    }

    // A number's negative section takes Excel's minus where the user's culture has another sign (U+2212 in some), and comes back so.
    [Fact]
    public void OpenExcelKeepsANumbersMinusUnderACultureWithAnotherSign()
    {
        IntPtr src = new IntPtr(0x6E71), dst = new IntPtr(0x6E72);
        CellType.Save(src, 1, 1, new NumberCellType { Precision = 2, NegStyle = NumberNegStyle.Style2 });
        SpreadDll.SSSetValue(src, 1, 1, "-12.5");
        // The culture is swapped only around the save and restored in finally, so a failing save
        // cannot leave later code in this thread under the altered culture.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Cloning the invariant culture gives a writable copy whose only change is the negative
        // sign.
        var minus = (System.Globalization.CultureInfo) System.Globalization.CultureInfo.InvariantCulture.Clone();
        minus.NumberFormat.NegativeSign = "\u2212";
        System.Threading.Thread.CurrentThread.CurrentCulture = minus;
        try
        {
            Assert.True(stub.SaveExcel(ControlBlock(src), file));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
        // The file is opened under the original culture, so the negative style must come from the
        // format written to the file.
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        Assert.Equal(NumberNegStyle.Style2, ((NumberCellType) CellType.Load(dst, 1, 1)).NegStyle);
    }

    // A date with a two-digit year (dd.mm.yy) comes back with a two-digit year, not in the control's default century style.
    [Fact]
    public void OpenExcelKeepsATwoDigitYear()
    {
        IntPtr src = new IntPtr(0x6E21), dst = new IntPtr(0x6E22);
        // FormatCode, the dot separator and the style all describe dd.mm.yy, with the century
        // style left at its default.
        CellType.Save(src, 1, 1, new DateCellType { DateStyleInternal = DateCellTypeStyle.IDF_DDMMYY, Separator = '.', CenturyStyle = DateCenturyStyle.DefaultCentury, FormatCode = "dd.mm.yy" });
        // The value is given as month, day, four-digit year: 15 March 2024.
        SpreadDll.SSSetValue(src, 1, 1, "03152024");
        Assert.True(stub.SaveExcel(ControlBlock(src), file));
        Assert.True(stub.OpenExcel(ControlBlock(dst), file));
        SpreadDll.SSSetSheet(dst, 1);
        var date = (DateCellType) CellType.Load(dst, 1, 1);
        Assert.Equal(new object[] { DateCenturyStyle.DefaultCentury, '.', DateCellTypeStyle.IDF_DDMMYY }, new object[] { date.CenturyStyle, date.Separator, date.DateStyleInternal });
    }

    [Fact]
    public void SaveExcelExWithNoFormulasWritesValuesOnlyAndItsLog()
    {
        // Flag 1 saves values only; the log must hold the start line with the path and the end
        // line, in that order, once other lines are filtered out.
        Assert.True(stub.SaveExcelEx(Filled(0x6111), file, log, 1, null), File.ReadAllText(log));
        Assert.Equal(new[] { "Saving file: " + file, "End of export." }, File.ReadAllLines(log).Select(l => l.Trim()).Where(l => l.StartsWith("Saving") || l.StartsWith("End")));
        using (var zip = new ZipFile(file))
        using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/worksheets/sheet1.xml"))))
        {
            string sheet = reader.ReadToEnd();
            // C1 must still be written as a cell, here with its value 25, while no formula element
            // appears in the sheet.
            Assert.Contains("<c r=\"C1\"", sheet);
            Assert.DoesNotContain("<f>", sheet);
        }
    }

    // A date type in the control's default format (as an .xlsx built-in date format arrives) keeps a date format;
    // a time cell goes as a time of day, not as today's date with that time.
    [Fact]
    public void SaveExcelWritesTheDefaultDateFormatAndATimeOfDay()
    {
        IntPtr h = new IntPtr(0x6171);
        CellType.Save(h, 1, 1, new DateCellType());
        // The value 03152024 is 15 March 2024; in Excel's 1900 date system that is serial 45292
        // for 1 January plus 74 days (31 + 29 + 14), giving the 45366 checked below.
        SpreadDll.SSSetValue(h, 1, 1, "03152024");
        CellType.Save(h, 2, 1, new TimeCellType { HourStyle = TimeHourStyle.Hour24, ShowSeconds = true, Separator = ':' });
        // 120000 is 12:00:00, half a day, so a time of day alone is written as 0.5 with no date
        // part.
        SpreadDll.SSSetValue(h, 2, 1, "120000");
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
        using (var sheet = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/worksheets/sheet1.xml"))))
        {
            // The default date type must produce a month/day/four-digit-year format, written with
            // escaped slashes in styles.xml.
            Assert.Contains("formatCode=\"mm\\/dd\\/yyyy\"", styles.ReadToEnd());
            string cells = sheet.ReadToEnd();
            Assert.Contains("<v>45366</v>", cells);
            Assert.Contains("<v>0.5</v>", cells);
        }
    }

    // A date or a time type set by its style alone (its format NULL, the control's own) is written with the default separator.
    [Fact]
    public void SaveExcelWritesDateAndTimeTypesSetWithoutAFormat()
    {
        IntPtr h = new IntPtr(0x6E11);
        var type = new SS_CELLTYPE();
        SS_DATE min = new SS_DATE { nDay = 1, nMonth = 1, nYear = 1900 }, max = new SS_DATE { nDay = 31, nMonth = 12, nYear = 2099 };
        // The date style bits (day first, with century) are passed with a null format pointer, so
        // the save must build the format from the bits alone.
        SpreadDll.SSSetTypeDate(h, ref type, DateCellTypeStyle.DS_DDMMYY | DateCellTypeStyle.DS_CENTURY, IntPtr.Zero, ref min, ref max);
        SpreadDll.SSSetCellType(h, 1, 1, ref type);
        SpreadDll.SSSetValue(h, 1, 1, "03152024");
        // A 24-hour time type without seconds must come out as hh:mm.
        CellType.Save(h, 2, 1, new TimeCellType { HourStyle = TimeHourStyle.Hour24 });
        SpreadDll.SSSetValue(h, 2, 1, "120000");
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
        {
            string text = styles.ReadToEnd();
            Assert.Contains("formatCode=\"dd\\/mm\\/yyyy\"", text);
            Assert.Contains("formatCode=\"hh\\:mm\"", text);
        }
    }

    // A date type set with neither a format nor a date style shows the control's default format, and is written so, not as a bare number.
    [Fact]
    public void SaveExcelWritesADateTypeWithoutAFormatInTheDefaultOne()
    {
        IntPtr h = new IntPtr(0x6E51);
        var type = new SS_CELLTYPE();
        SS_DATE min = new SS_DATE { nDay = 1, nMonth = 1, nYear = 1900 }, max = new SS_DATE { nDay = 31, nMonth = 12, nYear = 2099 };
        // A style of 0 with a null format leaves the type to the control's default, which the save
        // writes as mm/dd/yyyy.
        SpreadDll.SSSetTypeDate(h, ref type, 0, IntPtr.Zero, ref min, ref max);
        SpreadDll.SSSetCellType(h, 1, 1, ref type);
        SpreadDll.SSSetValue(h, 1, 1, "03152024");
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
            Assert.Contains("formatCode=\"mm\\/dd\\/yyyy\"", styles.ReadToEnd());
    }

    // A date type set with the MM/DD/YY date style (0x6000, which holds the bits of DD/MON/YY's 0x2000) is written month first.
    [Fact]
    public void SaveExcelWritesTheMonthFirstDateStyle()
    {
        IntPtr h = new IntPtr(0x6E61);
        var type = new SS_CELLTYPE();
        SS_DATE min = new SS_DATE { nDay = 1, nMonth = 1, nYear = 1900 }, max = new SS_DATE { nDay = 31, nMonth = 12, nYear = 2099 };
        SpreadDll.SSSetTypeDate(h, ref type, DateCellTypeStyle.DS_MMDDYY | DateCellTypeStyle.DS_CENTURY, IntPtr.Zero, ref min, ref max);
        SpreadDll.SSSetCellType(h, 1, 1, ref type);
        SpreadDll.SSSetValue(h, 1, 1, "03152024");
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
            Assert.Contains("formatCode=\"mm\\/dd\\/yyyy\"", styles.ReadToEnd());
    }

    // A number type with the international leading zero (the default) shows 0.5 as 0.50 in Excel too, not as .50.
    [Fact]
    public void SaveExcelWritesANumberWithItsLeadingZero()
    {
        IntPtr h = new IntPtr(0x6E41);
        // Only the precision is set, so the leading zero comes from the type's defaults.
        CellType.Save(h, 1, 1, new NumberCellType { Precision = 2 });
        SpreadDll.SSSetValue(h, 1, 1, "0.5");
        Assert.True(stub.SaveExcelEx(ControlBlock(h), file, log, 0, null), File.ReadAllText(log));
        using (var zip = new ZipFile(file))
        using (var styles = new StreamReader(zip.GetInputStream(zip.GetEntry("xl/styles.xml"))))
            Assert.Contains("formatCode=\"0.00;", styles.ReadToEnd());
    }

    [Fact]
    public void OpenExcelExOfOneExcelSheetFillsOneSpreadSheetAndLeavesTheOthers()
    {
        // The control already holds Filled's two sheets, so it can show which sheet the open
        // replaces and which it leaves.
        IntPtr h = new IntPtr(0x6121), fp = Filled(0x6121);
        // Opens Excel sheet index 1 into spread sheet index 1; the control's second sheet gets
        // "two" while its first keeps "Hello", so the spread sheet index counts from zero here.
        Assert.True(stub.OpenExcelEx(fp, Data("book.xlsx"), log, 1, 1, null), File.ReadAllText(log));
        Assert.Contains("Loading file: " + Data("book.xlsx"), File.ReadAllText(log));
        Assert.Equal(2, SpreadDll.SSGetSheetCount(h));
        SpreadDll.SSSetSheet(h, 1);
        Assert.Equal("Hello", Value(h, 1, 1));
        SpreadDll.SSSetSheet(h, 2);
        Assert.Equal("two", Value(h, 1, 1));
    }

    [Fact]
    public void OpenExcelOfAnXlsFromLibreOfficeFillsTheControl()
    {
        IntPtr h = new IntPtr(0x6131);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("reader.xls")));
        Assert.Equal(2, SpreadDll.SSGetSheetCount(h));
        SpreadDll.SSSetSheet(h, 1);
        // Values come back as control text: the number as 1.5, and the formula in B3 in Excel
        // syntax with its quoted strings.
        Assert.Equal(new[] { "1.5", "hello", "IF(A3,\"yes\",\"no\")" }, new[] { Value(h, 1, 1), Value(h, 1, 2), Formula(h, 2, 3) });
        int width = 0;
        SpreadDll.SSGetColWidthInPixels(h, 2, ref width);
        // That is 8 × 7 + 5 = 61 pixels for a column with no width of its own.
        Assert.Equal(8 * 7 + 5, width);   // DEFCOLWIDTH's 8 characters
    }

    // date1904.xlsx: LibreOffice's .xlsx of a sheet with 1904 dates (its null date 1904-01-01), A1 the date 2024-03-15.
    [Fact]
    public void OpenExcelCountsA1904WorkbooksDatesFrom1904()
    {
        IntPtr h = new IntPtr(0x61E1);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("date1904.xlsx")));
        // In the 1904 system the serial for 15 March 2024 is 1462 smaller than in the 1900 system;
        // reading it as a 1900 serial would give a date four years earlier, not 03152024.
        Assert.Equal("03152024", Value(h, 1, 1));
    }

    // rednegative.xlsx: LibreOffice's .xlsx of A1 -1234.5 in #,##0.00;[RED]\-#,##0.00; Excel takes a colour in any case, LibreOffice writes capitals.
    [Fact]
    public void OpenExcelReadsARedInCapitals()
    {
        IntPtr h = new IntPtr(0x6E81);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("rednegative.xlsx")));
        SpreadDll.SSSetSheet(h, 1);
        var number = (NumberCellType) CellType.Load(h, 1, 1);
        Assert.Equal(new object[] { 2, true, true, NumberNegStyle.Style2 }, new object[] { number.Precision, number.ShowSeparator, number.NegRed, number.NegStyle });
    }

    // eurafter.xlsx: LibreOffice's .xlsx of A1 -1234.5 in #,##0.00\ [$€-407];\-#,##0.00\ [$€-407], the euro after the number and a space.
    [Fact]
    public void OpenExcelPutsABracketedSymbolWhereItStands()
    {
        IntPtr h = new IntPtr(0x6E82);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("eurafter.xlsx")));
        SpreadDll.SSSetSheet(h, 1);
        var currency = (CurrencyCellType) CellType.Load(h, 1, 1);
        Assert.Equal(new object[] { "€", CurrencyPosStyle.Style4, CurrencyNegStyle.Style9 }, new object[] { currency.CurrencySymbol, currency.PosStyle, currency.NegStyle });
    }

    // localenumber.xlsx: LibreOffice's .xlsx of A1 -1234.5 in [$-409]#,##0.00, a number format tagged with its locale and no currency symbol.
    [Fact]
    public void OpenExcelKeepsANumberTaggedWithALocaleANumber()
    {
        IntPtr h = new IntPtr(0x6E83);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("localenumber.xlsx")));
        SpreadDll.SSSetSheet(h, 1);
        // IsType fails if the locale tag turns the format into a currency type instead of a
        // number.
        var number = Assert.IsType<NumberCellType>(CellType.Load(h, 1, 1));
        Assert.Equal(new object[] { 2, true }, new object[] { number.Precision, number.ShowSeparator });
    }

    // minusquoted.xlsx: LibreOffice's .xlsx of A1 -1234.5 in 0.00;"- "0.00 (SaveExcel's 0.00;- 0.00, the minus and space quoted).
    [Fact]
    public void OpenExcelReadsAQuotedMinus()
    {
        IntPtr h = new IntPtr(0x6E84);
        Assert.True(stub.OpenExcel(ControlBlock(h), Data("minusquoted.xlsx")));
        SpreadDll.SSSetSheet(h, 1);
        Assert.Equal(NumberNegStyle.Style3, ((NumberCellType) CellType.Load(h, 1, 1)).NegStyle);
    }

    /// <summary>
    /// Expected results: 1 for a plain .xlsx, 2 for an encrypted one, 0 for .xls and for other
    /// files.
    /// </summary>
    [Theory]
    [InlineData("book.xlsx", 1)]
    [InlineData("standard_pw.xlsx", 2)]
    [InlineData("small.xls", 0)]
    [InlineData("reader.fods", 0)]
    public void IsExcelFileTellsXlsxEncryptedAndOther(string name, short expected)
    {
        // All cases share one handle, which the probe does not fill.
        Assert.Equal(expected, stub.IsExcelFile(ControlBlock(new IntPtr(0x6141)), Data(name)));
    }

    [Fact]
    public void SaveExcelExWithAPasswordEncryptsAndOpenExcelExNeedsIt()
    {
        IntPtr fp = Filled(0x6151), to = ControlBlock(new IntPtr(0x6152));
        // SaveExcelEx with no log path and a password writes an encrypted package, which
        // IsExcelFile then reports as 2.
        Assert.True(stub.SaveExcelEx(fp, file, null, 0, "s3cret"));
        Assert.Equal(2, stub.IsExcelFile(fp, file));
        // A wrong password must make the open fail; the same block is then opened with the right
        // one.
        Assert.False(stub.OpenExcelEx(to, file, null, -1, -1, "wrong"));
        Assert.True(stub.OpenExcelEx(to, file, null, -1, -1, "s3cret"));
        // The value is read through the bare handle 0x6152, the one inside the block used for the
        // open.
        Assert.Equal("Hello", Value(new IntPtr(0x6152), 1, 1));
    }

    // The first sheet's records of an .xls: type and body.
    static System.Collections.Generic.List<Tuple<int, byte[]>> SheetRecords(string xls)
    {
        var records = new System.Collections.Generic.List<Tuple<int, byte[]>>();
        // The .xls is a compound file; its workbook stream holds the BIFF records as a 16-bit
        // type, a 16-bit length and that many body bytes.
        CompoundFile storage = new CompoundFile(null);
        using (var stream = File.OpenRead(xls))
            Assert.True(storage.Read(stream));
        var reader = new BinaryReader(storage.GetStream(WorkbookStreamNames.Workbook));
        // Reads until a 0x0A record has just been read and at least two 0x809 records have been
        // seen: the first 0x0A before the second 0x809 does not stop it, so reading ends at the
        // 0x0A after the first sheet's records. If the stream ends first, BinaryReader throws
        // EndOfStreamException.
        while (records.Count == 0 || records[records.Count - 1].Item1 != 0x0A || records.Count(r => r.Item1 == 0x809) < 2)
            records.Add(Tuple.Create((int) reader.ReadUInt16(), reader.ReadBytes(reader.ReadUInt16())));
        // Drops everything up to and including the first 0x0A, then anything before the next
        // 0x809, leaving the first sheet's records from its 0x809 to its 0x0A.
        return records.SkipWhile(r => r.Item1 != 0x0A).Skip(1).SkipWhile(r => r.Item1 != 0x809).ToList();
    }

    // Job 6: ExcelFileHandler over the adapter writes .xls (BIFF8) without UseOOXMLFormat, and opens and probes files and streams.
    [Fact]
    public void ExcelFileHandlerSavesXlsAndOpensAndProbesFilesAndStreams()
    {
        string xls = Path.ChangeExtension(file, ".xls");
        try
        {
            // Only the side effect on handle 0x6161 is needed, so the returned block is not used.
            Filled(0x6161);
            SpreadDll.SSSetSheet(new IntPtr(0x6161), 1);
            // The break after column 2 is what the 0x1A record is checked for below.
            SpreadDll.SSSetColPageBreak(new IntPtr(0x6161), 2, true);
            // The adapter is loaded once and shared by both handlers below.
            var from = new FarPoint.Com.Excel.Excel(new FPCONTROL { hWnd = new IntPtr(0x6161) }) { Context = new Context(xls, 0, true, -1, -1, null, null) };
            from.Load();
            // the adapter has no formula tokens for the BIFF writer: formulas go as their values
            Assert.True(new ExcelFileHandler(from).Save(xls, ExcelSaveFlags.NoFormulas));
            // a stream that can't be written: Save says so
            Assert.False(new ExcelFileHandler(from).Save(new MemoryStream(new byte[0], false), ExcelSaveFlags.NoFormulas));
            // row heights in twips (the default one too: DEFAULTROWHEIGHT), COLINFO the widths (not rows for columns), a column break
            var records = SheetRecords(xls);
            // Looks up the 0x208 record whose first field, the zero-based row, matches, and reads
            // the height field at offset 6; Single fails if the row is missing or repeated.
            Func<int, int> height = row => records.Where(r => r.Item1 == 0x208 && BitConverter.ToUInt16(r.Item2, 0) == row).Select(r => (int) BitConverter.ToUInt16(r.Item2, 6)).Single();
            int px = 0;
            // Row -1 reads the control's default row height.
            SpreadDll.SSGetRowHeightInPixels(new IntPtr(0x6161), -1, ref px);
            // Heights go as twips at 15 per pixel: the default height in pixels times 15, and row
            // 3's 40 pixels (zero-based row 2) as 600.
            Assert.Equal(new[] { px * 15, 600 }, new[] { BitConverter.ToUInt16(records.Single(r => r.Item1 == 0x225).Item2, 2), height(2) });
            var widths = records.Where(r => r.Item1 == 0x7D).Select(r => BitConverter.ToUInt16(r.Item2, 4)).ToList();
            // Column 1 was set to 150 pixels; its width must be more than 1.5 times the next
            // column's, which keeps the default width.
            Assert.True(widths[0] > 1.5 * widths[1]);
            // DEFCOLWIDTH in characters (of about 7 px), not the control's pixels
            SpreadDll.SSGetColWidthInPixels(new IntPtr(0x6161), -1, ref px);
            // The character count times about 7 pixels must fall within 14 pixels below the
            // control's default width, so pixels written as characters would fail.
            Assert.InRange(BitConverter.ToUInt16(records.Single(r => r.Item1 == 0x55).Item2, 0) * 7, px - 14, px);
            // The field at offset 2 holds column 1, the control's column 2 counted from zero,
            // after which the break was set.
            Assert.Equal(1, BitConverter.ToUInt16(records.Single(r => r.Item1 == 0x1A).Item2, 2));
            bool isBiff = false;
            // A second handler over an empty control only probes, so it needs no loaded adapter.
            var handler = new ExcelFileHandler(new FarPoint.Com.Excel.Excel(new FPCONTROL { hWnd = new IntPtr(0x6162) }));
            Assert.True(handler.IsExcelFile(xls, ref isBiff));
            Assert.True(isBiff);
            using (var stream = File.OpenRead(Data("book.xlsx")))
                Assert.True(handler.IsExcelStream(stream, ref isBiff) && !isBiff);
            using (var stream = File.OpenRead(Data("reader.fods")))
                Assert.False(handler.IsExcelStream(stream));

            IntPtr h = new IntPtr(0x6162);
            var into = new FarPoint.Com.Excel.Excel(new FPCONTROL { hWnd = h }) { Context = new Context(xls, 0, false, -1, -1, null, null) };
            Assert.True(new ExcelFileHandler(into).Open(xls, -1, ExcelOpenFlags.NoFlagsSet));
            SpreadDll.SSSetSheet(h, 1);
            // The file was saved without formulas, so C1 comes back as its value 25 with an empty
            // formula.
            Assert.Equal(new[] { "Hello", "12.5", "25", "" }, new[] { Value(h, 1, 1), Value(h, 2, 1), Value(h, 3, 1), Formula(h, 3, 1) });
            using (var stream = File.OpenRead(xls))
                Assert.True(new ExcelFileHandler(into).Open(null, stream, null, -1, ExcelOpenFlags.NoFlagsSet));
        }
        finally
        {
            File.Delete(xls);
        }
    }
}
