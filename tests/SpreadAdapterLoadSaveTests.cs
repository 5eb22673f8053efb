/*
 * Tests SpreadAdapter in both directions. Load reads a control, filled through SpreadDll, into
 * sheet views; Save writes those sheet views into a second, empty control, whose state is then
 * read back through SpreadDll. Adapter indexes count from zero while the control's count from one,
 * so the adapter's column 1 is the control's column 2. The second test checks that a font size
 * survives the trip into the control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using FarPoint.Com.Excel;
using Xunit;

public class SpreadAdapterLoadSaveTests
{
    /// <summary>
    /// Colours are Windows COLORREF values in 0x00BBGGRR order, so red is 0x0000FF and blue
    /// 0xFF0000.
    /// </summary>
    const uint Red = 0x0000FF, Blue = 0xFF0000, Green = 0x008000, None = 0x8000000B;

    static FPLOGFONT BoldFont()
    {
        var lf = new LOGFONT();
        // ToLogFont fills the LOGFONT that FPLOGFONT wraps for SSSetLogFont.
        using (var font = new Font("DejaVu Sans", 12, FontStyle.Bold)) font.ToLogFont(lf);
        return new FPLOGFONT(lf);
    }

    [Fact]
    public void LoadReadsAFilledControlAndSaveWritesTheSameIntoAnother()
    {
        IntPtr src = new IntPtr(0x7001), dst = new IntPtr(0x7002);
        SpreadDll.SSSetSheetCount(src, 2);
        SpreadDll.SSSetSheet(src, 1);
        SpreadDll.SSSetSheetName(src, 1, "Data");
        SpreadDll.SSSetValue(src, 1, 1, "Hello");
        SpreadDll.SSSetValue(src, 2, 1, "12.5");
        SpreadDll.SSSetFormula(src, 3, 1, "SUM(B1,1)", true);
        SpreadDll.SSSetLogFont(src, 1, 1, BoldFont());
        SpreadDll.SSSetColorRange(src, 1, 1, 1, 1, Red, Blue);
        SpreadDll.SSSetBorderRange(src, 1, 2, 1, 2, SpreadBorderType.SS_BORDERTYPE_LEFT, SpreadBorderStyle.SS_BORDERSTYLE_SOLID, Green);
        CellType.Save(src, 2, 1, new NumberCellType { Precision = 2, Min = -10, Max = 100, DecimalChar = ".", Separator = ",", ShowSeparator = true });
        SpreadDll.SSAddCellSpan(src, 1, 3, 2, 1);
        SpreadDll.SSSetColWidthInPixels(src, 2, 100);
        // Hides row 4, which the adapter reports as invisible row 3.
        SpreadDll.SSShowRow(src, 4, false);
        SpreadDll.SSSetCustomName(src, "Rate", "Data!$B$1");
        // A selection of columns 2 to 3 and rows 2 to 4, which must come back unchanged in the
        // second control.
        var block = new SS_SELBLOCK { cellUL = new SS_CELLCOORD { col = 2, row = 2 }, cellLR = new SS_CELLCOORD { col = 3, row = 4 } };
        SpreadDll.SSAddMultiSelBlocks(src, ref block);
        SpreadDll.SSSetSheet(src, 2);
        SpreadDll.SSSetSheetName(src, 2, "Other");
        SpreadDll.SSSetValue(src, 1, 1, "x");

        var from = new SpreadAdapter(src) { Context = new Context("a.xlsx", 0, true, -1, -1, null, null) };
        Assert.True(from.Load());
        Assert.Equal(new[] { "Data", "Other" }, from.Sheets.Select(s => s.Name));
        SheetView data = from.Sheets[0];
        Assert.Equal("Hello", data.GetValue(0, 0));
        Assert.Equal("SUM(B1,1)", data.GetFormula(2, 0));
        Assert.Equal(100, data.GetColumnWidth(1));
        Assert.False(data.GetRowVisble(3));
        Assert.Equal("Data!$B$1", from.CustomNames["Rate"]);
        Font font = data.GetStyle(0, 0).Font; // read through GetObject from the control's font handle
        Assert.Equal("DejaVu Sans", font.Name);
        Assert.True(font.Bold);
        Assert.Equal(12, font.SizeInPoints);

        var to = new SpreadAdapter(dst) { Context = new Context("a.xlsx", 0, false, -1, -1, null, null) };
        // Enumerates a copy, so the loop does not depend on whether adding a sheet to the target
        // changes the source's collection.
        foreach (SheetView sheet in from.Sheets.ToList()) to.Sheets.Add(sheet);
        foreach (var name in from.CustomNames) to.AddCustomName(name.Key, name.Value);
        Assert.True(to.Save());
        short count = 0;
        IntPtr blocks = SpreadDll.SSGetMultiSelBlocks(dst, ref count);
        var got = (SS_SELBLOCK)System.Runtime.InteropServices.Marshal.PtrToStructure(System.Runtime.InteropServices.Marshal.ReadIntPtr(blocks), typeof(SS_SELBLOCK));
        Assert.Equal(new[] { 1, 2, 2, 3, 4 }, new[] { count, got.cellUL.col, got.cellUL.row, got.cellLR.col, got.cellLR.row });

        Assert.Equal(2, SpreadDll.SSGetSheetCount(dst));
        var text = new StringBuilder(256);
        SpreadDll.SSGetSheetName(dst, 2, text, 256);
        Assert.Equal("Other", text.ToString());
        SpreadDll.SSSetSheet(dst, 1);
        SpreadDll.SSGetValue(dst, 1, 1, text);
        Assert.Equal("Hello", text.ToString());
        SpreadDll.SSGetValue(dst, 2, 1, text);
        Assert.Equal("12.5", text.ToString());
        SpreadDll.SSGetExcelFormula(dst, 3, 1, text);
        Assert.Equal("SUM(B1,1)", text.ToString());
        uint back = 0, fore = 0;
        Assert.True(SpreadDll.SSGetDirectColor(dst, 1, 1, ref back, ref fore));
        // The first colour set is the back colour and the second the fore colour, and both must
        // come back in that order.
        Assert.Equal(new[] { Red, Blue }, new[] { back, fore });
        SpreadBorderStyle l = 0, t = 0, r = 0, b = 0; uint lc = 0, tc = 0, rc = 0, bc = 0;
        Assert.True(SpreadDll.SSGetDirectBorderEx(dst, 1, 2, ref l, ref lc, ref t, ref tc, ref r, ref rc, ref b, ref bc));
        Assert.Equal(SpreadBorderStyle.SS_BORDERSTYLE_SOLID, l);
        Assert.Equal(Green, lc);
        Assert.IsType<NumberCellType>(CellType.Load(dst, 2, 1));
        Assert.Equal(2, ((NumberCellType)CellType.Load(dst, 2, 1)).Precision);
        int c = 0, w = 0, nc = 0, nr = 0;
        // The span anchored at column 1, row 3 must report two columns.
        Assert.Equal(2, SpreadDll.SSGetCellSpan(dst, 1, 3, ref c, ref w, ref nc, ref nr));
        Assert.Equal(2, nc);
        Assert.True(SpreadDll.SSGetColWidthInPixels(dst, 2, ref w));
        Assert.Equal(100, w);
        Assert.True(SpreadDll.SSIsRowHidden(dst, 4));
        var def = new StringBuilder(64);
        SpreadDll.SSGetCustomName(dst, "Rate", def, 64);
        Assert.Equal("Data!$B$1", def.ToString());
    }
    // Excel's default 11pt font stays 11pt through the control (Mono's ToLogFont truncated it to 14px, read back as 10pt).
    [Fact]
    public void SaveKeepsAnElevenPointFont()
    {
        IntPtr src = new IntPtr(0x7011), dst = new IntPtr(0x7012);
        SpreadDll.SSSetValue(src, 1, 1, "x");
        var from = new SpreadAdapter(src) { Context = new Context("a.xlsx", 0, true, -1, -1, null, null) };
        Assert.True(from.Load());
        // A new 11pt style replaces the loaded one on A1 before the sheet is handed to the target
        // adapter.
        from.Sheets[0].SetStyle(0, 0, new StyleInfo { Font = new Font("DejaVu Sans", 11) });
        var to = new SpreadAdapter(dst) { Context = new Context("a.xlsx", 0, false, -1, -1, null, null) };
        to.Sheets.Add(from.Sheets[0]);
        Assert.True(to.Save());
        // At 96 dpi, 11pt is about 14.67 pixels; truncating to 14 would read back as 10pt, so
        // exactly 11 must come back.
        Assert.Equal(11, SheetView.FromHFont(SpreadDll.SSGetDirectFont(dst, 1, 1)).SizeInPoints);
    }
}
