/*
 * Holds the print settings of a Spread control window. Load fetches the page format struct,
 * callback and application data from the control through SSGetPrintOptionsEx, and most properties
 * then read and write fields of that struct directly. Save writes the struct and application data
 * back, then sets a page break for each listed row and column. Until Load runs, the struct holds
 * default values, and Save would send those.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
namespace FarPoint.Com.Excel
{
internal class PrintInfo : SpreadPart
{
    /// <summary>
    /// Most property values live only in this struct, so the struct is what Save sends.
    /// </summary>
    private SS_PAGEFORMAT _printFormat;
    /// <summary>
    /// Kept in a field so the delegate object stays referenced after Load returns.
    /// </summary>
    private SpreadDll.SS_PRINTFUNC _printFunc;
    /// <summary>
    /// Application data read in Load and sent back unchanged in Save.
    /// </summary>
    private int _appData;
    private List<int> _rowBreaks;
    private List<int> _colBreaks;
    /// <summary>
    /// Header and footer text are plain fields outside the page format struct; Save does not send
    /// them to the control.
    /// </summary>
    private String footer;
    private String header;

    public PrintInfo(SpreadAdapter spread)
       : base(spread)
    {
    }

    public Boolean PrintGrid
    {
        get { return _printFormat.fShowGrid; }
        set { _printFormat.fShowGrid = value; }
    }

    public Boolean CenterOnPageH
    {
        get { return _printFormat.fCenterOnPageH; }
        set { _printFormat.fCenterOnPageH = value; }
    }

    public Boolean CenterOnPageV
    {
        get { return _printFormat.fCenterOnPageV; }
        set { _printFormat.fCenterOnPageV = value; }
    }

    public Boolean PrintColHeaders
    {
        get { return _printFormat.fShowColHeaders; }
        set { _printFormat.fShowColHeaders = value; }
    }

    public Boolean PrintRowHeaders
    {
        get { return _printFormat.fShowRowHeaders; }
        set { _printFormat.fShowRowHeaders = value; }
    }

    public float MarginLeft
    {
        get { return _printFormat.fMarginLeft; }
        set { _printFormat.fMarginLeft = value; }
    }

    public float MarginTop
    {
        get { return _printFormat.fMarginTop; }
        set { _printFormat.fMarginTop = value; }
    }

    public float MarginRight
    {
        get { return _printFormat.fMarginRight; }
        set { _printFormat.fMarginRight = value; }
    }

    public float MarginBottom
    {
        get { return _printFormat.fMarginBottom; }
        set { _printFormat.fMarginBottom = value; }
    }

    public Double ZoomFactor
    {
        get { return _printFormat.ZoomFactor; }
        set { _printFormat.ZoomFactor = value; }
    }

    public Int16 FirstPageNumber
    {
        get { return _printFormat.nPageStart; }
        set { _printFormat.nPageStart = value; }
    }

    public SpreadOrientation Orientation
    {
        get { return _printFormat.wOrientation; }
        set { _printFormat.wOrientation = value; }
    }

    public Boolean ShowColor
    {
        get { return _printFormat.fDrawColors; }
        set { _printFormat.fDrawColors = value; }
    }

    public SpreadScalingMethod ScalingMethod
    {
        get { return _printFormat.wScalingMethod; }
        set { _printFormat.wScalingMethod = value; }
    }

    public Int32 RowStart
    {
        get { return _printFormat.y1CellRange; }
        set { _printFormat.y1CellRange = value; }
    }

    public Int32 RowEnd
    {
        get { return _printFormat.y2CellRange; }
        set { _printFormat.y2CellRange = value; }
    }

    public Int32 ColStart
    {
        get { return _printFormat.x1CellRange; }
        set { _printFormat.x1CellRange = value; }
    }

    public Int32 ColEnd
    {
        get { return _printFormat.x2CellRange; }
        set { _printFormat.x2CellRange = value; }
    }

    /// <summary>
    /// The struct stores this as a byte: any nonzero value reads as true, and the setter writes 1
    /// or 0.
    /// </summary>
    public bool UseSmartPrint
    {
        get { return _printFormat.fSmartPrint == 0 ? false : true; }
        set { _printFormat.fSmartPrint = (byte)(value ? 1 : 0); }
    }

    public Int16 SmartPrintPagesTall
    {
        get { return _printFormat.nBestFitPagesTall; }
        set { _printFormat.nBestFitPagesTall = value; }
    }

    public Int16 SmartPrintPagesWide
    {
        get { return _printFormat.nBestFitPagesWide; }
        set { _printFormat.nBestFitPagesWide = value; }
    }

    public String Footer
    {
        get { return footer; }
        set { footer = value; }
    }

    public String Header
    {
        get { return header; }
        set { header = value; }
    }

    /// <summary>
    /// Created on first access, so callers can add breaks without a null check. Save skips a list
    /// that was never created or is empty.
    /// </summary>
    public List<int> ColBreaks
    {
        get
        {
            if (_colBreaks == null)
            {
                _colBreaks = new List<int>();
            }
            return _colBreaks;
        }
    }
    public List<int> RowBreaks
    {
        get
        {
            if (_rowBreaks == null)
            {
                _rowBreaks = new List<int>();
            }
            return _rowBreaks;
        }
    }

    /// <summary>
    /// No-op callback that returns 0; it only supplies a non-null delegate for the ref parameter of
    /// SSGetPrintOptionsEx.
    /// </summary>
    private static short DummyPrintFunc(IntPtr hDC, short dCommand, short nPageNum, int lAppData, ref SS_PRINTINFO lpPrintInfo)
    {
        return 0;
    }

    /// <summary>
    /// Replaces the struct with a fresh one before the native call, so settings made before Load
    /// are discarded. The native result is ignored, and Load always returns true.
    /// </summary>
    public override bool Load()
    {
        _printFormat = new SS_PAGEFORMAT();
        _printFunc = new SpreadDll.SS_PRINTFUNC(DummyPrintFunc);
        SpreadDll.SSGetPrintOptionsEx(HWND, ref _printFormat, ref _printFunc, ref _appData);
        return true;
    }

    public override bool Save()
    {
        // Sends IntPtr.Zero for the callback instead of the delegate stored by Load, together with
        // _appData. Native results are ignored here and in the break calls, and Save always
        // returns true.
        SpreadDll.SSSetPrintOptionsEx(HWND, ref _printFormat, IntPtr.Zero, _appData);
        if (_rowBreaks != null && _rowBreaks.Count > 0)
        {
            foreach (int row in _rowBreaks)
            {
                SpreadDll.SSSetRowPageBreak(HWND, row + 1, true); // the breaks are 0-based (SheetView.Load), the control's rows 1-based
            }
        }
        if (_colBreaks != null && _colBreaks.Count > 0)
        {
            foreach (int col in _colBreaks)
            {
                SpreadDll.SSSetColPageBreak(HWND, col + 1, true);
            }
        }
        return true;
    }
}
}
