/*
 * Holds the column-header settings for one sheet: whether the headers show and how many header
 * rows there are. It moves these settings to and from the native spread control through the window
 * handle that the sheet view supplies. Load reads both values from the control. Save writes
 * visibility every time, but writes the row count only when it is above one.
 */
using System;
namespace FarPoint.Com.Excel
{
    internal class ColumnHeader : DataArea
{
    private const int MAX_COLUMN_HEADER_ROW = 256;
    private int _rowCount = 1;
    private bool _visible = true;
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

    /// <summary>
    /// The column count is not stored here; reading or setting it goes straight to the sheet view,
    /// so the header and the sheet share one count.
    /// </summary>
    public override int ColCount
    {
        get
        {
            return _sheetView.ColCount;
        }
        set
        {
            _sheetView.ColCount = value;
        }
    }

    public int RowCount
    {
        get
        {
            return _rowCount;
        }
        set
        {
            // Accepts 0 to 256 inclusive; for example, 257 throws and leaves the earlier count
            // unchanged.
            if (value < 0 || value > MAX_COLUMN_HEADER_ROW)
            {
                throw new ArgumentOutOfRangeException();
            }
            _rowCount = value;
        }
    }

    public ColumnHeader(SpreadAdapter spread, SheetView sheetView)
        : base(spread)
    {
        _sheetView = sheetView;
    }

    public override bool Load()
    {
        _visible = SpreadDll.SSGetBool(_sheetView.HWND, SpreadBool.SSB_SHOWCOLHEADERS);
        _rowCount = SpreadDll.SSGetColHeaderRows(_sheetView.HWND);
        return true;
    }

    public override bool Save()
    {
        SpreadDll.SSSetBool(_sheetView.HWND, SpreadBool.SSB_SHOWCOLHEADERS, _visible);
        // A count of 0 or 1 is not written, so the control keeps whatever header-row count it
        // already has.
        if (_rowCount > 1)
        {
            SpreadDll.SSSetColHeaderRows(_sheetView.HWND, _rowCount);
        }
        return true;
    }
}
}
