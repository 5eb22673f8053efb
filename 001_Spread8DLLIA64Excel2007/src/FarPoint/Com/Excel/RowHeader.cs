/*
 * Holds the row-header settings for one sheet: whether the headers show and how many header
 * columns there are. It syncs them with the native spread control through the sheet view's window
 * handle. Load fetches both values. Save always writes visibility, but sends the column count only
 * when it exceeds one.
 */
using System;

namespace FarPoint.Com.Excel
{
    internal class RowHeader : DataArea
{
    private bool _visible = true;
    private int _colCount = 1;
    private const int MAX_ROW_HEADER_COLUMN = 256;
    private readonly SheetView _sheetView;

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

    public int ColCount
    {
        get
        {
            return _colCount;
        }
        set
        {
            // The valid range is 0 to 256; for example, -1 throws and the stored count stays as it
            // was.
            if (value < 0 || value > MAX_ROW_HEADER_COLUMN)
            {
                throw new ArgumentOutOfRangeException();
            }
            _colCount = value;
        }
    }

    /// <summary>
    /// The row count is forwarded to the sheet view instead of being kept here, so the header
    /// always matches the sheet's rows.
    /// </summary>
    public override int RowCount
    {
        get
        {
            return _sheetView.RowCount;
        }
        set
        {
            _sheetView.RowCount = value;
        }
    }

    public RowHeader(SpreadAdapter spread, SheetView sheetView)
        : base(spread)
    {
        _sheetView = sheetView;
    }

    public override bool Load()
    {
        _visible = SpreadDll.SSGetBool(_sheetView.HWND, SpreadBool.SSB_SHOWROWHEADERS);
        _colCount = SpreadDll.SSGetRowHeaderCols(_sheetView.HWND);
        return true;
    }

    public override bool Save()
    {
        SpreadDll.SSSetBool(_sheetView.HWND, SpreadBool.SSB_SHOWROWHEADERS, _visible);
        // Counts of 0 or 1 are skipped, leaving the control's existing header-column setting in
        // place.
        if (_colCount > 1)
        {
            SpreadDll.SSSetRowHeaderCols(_sheetView.HWND, _colCount);
        }
        return true;
    }
}
}
