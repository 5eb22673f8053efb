using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using FarPoint.Com.Excel;
using Xunit;

// The adapter against the stand-in Spread control (stubs/SpreadControl), reached through SpreadDll and the dllmap.
public class SpreadAdapterTests
{
    static int _nextWindow = 0x5000;

    static IntPtr NewControl()
    {
        return new IntPtr(Interlocked.Increment(ref _nextWindow));
    }

    [Fact]
    public void CellTypesComeBackFromTheControlsPackedRecord()
    {
        IntPtr hWnd = NewControl();
        CellType[] types =
        {
            new NumberCellType { Min = -5, Max = 1e6, Precision = 3, DecimalChar = ".", Separator = ",", ShowSeparator = true,
                LeadingZero = LeadingZero.Yes, NegStyle = NumberNegStyle.Style2, Spin = true, SpinWrap = false, SpinInc = 0.5,
                HAlign = HorizontalAlignment.Right, VAlign = VerticalAlignment.Bottom },
            new CurrencyCellType { Min = 0, Max = 99, Precision = 2, DecimalChar = ".", Separator = " ", CurrencySymbol = "EUR",
                ShowSeparator = true, ShowCurrencySymbol = true, LeadingZero = LeadingZero.No, NegStyle = CurrencyNegStyle.Style3,
                PosStyle = CurrencyPosStyle.Style1, Spin = false, SpinWrap = false, SpinInc = 1, HAlign = HorizontalAlignment.Center },
            new TimeCellType { HourStyle = TimeHourStyle.Hour24, ShowSeconds = true, Separator = '.', Spin = false,
                MinTime = new DateTime(1, 1, 1, 8, 0, 0), MaxTime = new DateTime(1, 1, 1, 17, 30, 0), HAlign = HorizontalAlignment.Left },
        };
        for (int i = 0; i < types.Length; i++)
        {
            Assert.True(CellType.Save(hWnd, 1, i + 1, types[i]));
            CellType loaded = CellType.Load(hWnd, 1, i + 1);
            Assert.IsType(types[i].GetType(), loaded);
            Assert.True(types[i].Equals(loaded), types[i].GetType().Name);
        }
        Assert.Null(CellType.Load(hWnd, 2, 1));
    }

    [Fact]
    public void AFontSetOnACellComesBackThroughGetObject()
    {
        IntPtr hWnd = NewControl();
        var logFont = new LOGFONT();
        using (var font = new Font("DejaVu Sans", 12, FontStyle.Bold | FontStyle.Italic))
        {
            font.ToLogFont(logFont);
        }
        Assert.True(SpreadDll.SSSetLogFont(hWnd, 2, 2, new FPLOGFONT(logFont)));
        IntPtr hFont = SpreadDll.SSGetDirectFont(hWnd, 2, 2);
        Assert.NotEqual(IntPtr.Zero, hFont);
        Assert.Equal(IntPtr.Zero, SpreadDll.SSGetDirectFont(hWnd, 2, -1));
        var read = new FPLOGFONT();
        Assert.Equal(Marshal.SizeOf(read), NativeMethods.GetObject(new HandleRef(null, hFont), Marshal.SizeOf(read), read));
        Assert.Equal("DejaVu Sans", read.lfFaceName);
        Assert.Equal(logFont.lfHeight, read.lfHeight);
        Assert.Equal(700, read.lfWeight);
        Assert.Equal(1, read.lfItalic);
    }

    [Fact]
    public void SpansDefaultSizesAndTheNonEmptyWalk()
    {
        IntPtr hWnd = NewControl();
        int col = 0, row = 0, cols = 0, rows = 0;
        SpreadDll.SSAddCellSpan(hWnd, 2, 3, 2, 2);
        Assert.Equal(2, SpreadDll.SSGetCellSpan(hWnd, 2, 3, ref col, ref row, ref cols, ref rows));
        Assert.Equal(new[] { 2, 3, 2, 2 }, new[] { col, row, cols, rows });
        Assert.Equal(1, SpreadDll.SSGetCellSpan(hWnd, 3, 4, ref col, ref row, ref cols, ref rows));
        Assert.Equal(0, SpreadDll.SSGetCellSpan(hWnd, 4, 3, ref col, ref row, ref cols, ref rows));

        int size = 0;
        Assert.True(SpreadDll.SSGetColWidthInPixels(hWnd, -1, ref size));
        Assert.True(size > 0);
        Assert.True(SpreadDll.SSGetRowHeightInPixels(hWnd, -1, ref size));
        Assert.True(size > 0);

        // rows holding a span, only a style, a value, a formula, or only a row setting; cleared values don't count
        SpreadDll.SSSetColorRange(hWnd, 6, 5, 6, 5, 0xFF, 0x8000000B);
        SpreadDll.SSSetValue(hWnd, 4, 6, "x");
        SpreadDll.SSSetValue(hWnd, 1, 7, "y");
        SpreadDll.SSSetValue(hWnd, 1, 7, "");
        SpreadDll.SSSetFormula(hWnd, 5, 8, "PMTXL(A1,B1,C1)", true);
        SpreadDll.SSShowRow(hWnd, 9, false);
        int r = 0;
        var found = new System.Collections.Generic.List<int>();
        while ((r = SpreadDll.SSGetNextNonEmptyRow(hWnd, r)) != -1)
        {
            found.Add(r);
        }
        Assert.Equal(new[] { 3, 5, 6, 8, 9 }, found);
        Assert.Equal(2, SpreadDll.SSGetNextNonEmptyColumnInRow(hWnd, 3, -1));
        Assert.Equal(-1, SpreadDll.SSGetNextNonEmptyColumnInRow(hWnd, 3, 2));
        Assert.Equal(6, SpreadDll.SSGetNextNonEmptyColumnInRow(hWnd, 5, 0));
        var formula = new System.Text.StringBuilder(64);
        SpreadDll.SSGetExcelFormula(hWnd, 5, 8, formula);
        Assert.Equal("PMT(A1,B1,C1)", formula.ToString());
    }
}
