/*
 * Checks that cell types and fonts set on a cell through the spreadsheet adapter come back
 * unchanged, with each control addressed only by a window handle. Each test takes a new handle
 * from a shared counter, so its cells start empty and no other test in this class uses them. It
 * then writes through CellType or SpreadDll, reads the value back and compares it.
 */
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
        // Interlocked.Increment returns the incremented value, so the first handle is 0x5001 and
        // no two callers get the same one, even when tests run in parallel.
        return new IntPtr(Interlocked.Increment(ref _nextWindow));
    }

    [Fact]
    public void CellTypesComeBackFromTheControlsPackedRecord()
    {
        IntPtr hWnd = NewControl();
        // Covers one number, one currency and one time cell type, each with most of its settings
        // filled in: ranges, separators, spin options, alignment and time limits.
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
        // Each type is saved to cell (1, i + 1), then loaded back. It must come back as the same
        // concrete class and compare equal. The type name is the failure message, so a failing
        // case shows which type broke.
        for (int i = 0; i < types.Length; i++)
        {
            Assert.True(CellType.Save(hWnd, 1, i + 1, types[i]));
            CellType loaded = CellType.Load(hWnd, 1, i + 1);
            Assert.IsType(types[i].GetType(), loaded);
            Assert.True(types[i].Equals(loaded), types[i].GetType().Name);
        }
        // A cell that was never saved loads as null, not as some default cell type.
        Assert.Null(CellType.Load(hWnd, 2, 1));
    }

    [Fact]
    public void AFontSetOnACellComesBackThroughGetObject()
    {
        IntPtr hWnd = NewControl();
        var logFont = new LOGFONT();
        // Only the LOGFONT fields copied by ToLogFont are needed afterwards, so the Font can be
        // disposed at once.
        using (var font = new Font("DejaVu Sans", 12, FontStyle.Bold | FontStyle.Italic))
        {
            font.ToLogFont(logFont);
        }
        // After the font is set on cell (2, 2), SSGetDirectFont must return a handle for that cell
        // but a zero handle for (2, -1).
        Assert.True(SpreadDll.SSSetLogFont(hWnd, 2, 2, new FPLOGFONT(logFont)));
        IntPtr hFont = SpreadDll.SSGetDirectFont(hWnd, 2, 2);
        Assert.NotEqual(IntPtr.Zero, hFont);
        Assert.Equal(IntPtr.Zero, SpreadDll.SSGetDirectFont(hWnd, 2, -1));
        var read = new FPLOGFONT();
        // GetObject must report exactly Marshal.SizeOf(read) bytes. The face name, height, weight
        // 700 (bold) and italic flag then show the handle was built from the LOGFONT that was set.
        Assert.Equal(Marshal.SizeOf(read), NativeMethods.GetObject(new HandleRef(null, hFont), Marshal.SizeOf(read), read));
        Assert.Equal("DejaVu Sans", read.lfFaceName);
        Assert.Equal(logFont.lfHeight, read.lfHeight);
        Assert.Equal(700, read.lfWeight);
        Assert.Equal(1, read.lfItalic);
    }
}
