/*
 * Represents the sheet's corner area, which keeps no state of its own. Its row and column counts
 * are forwarded to the sheet view.
 */
namespace FarPoint.Com.Excel
{
    internal class SheetCorner : DataArea
{
    private SheetView _sheetView;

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

    public SheetCorner(SpreadAdapter spread, SheetView sheetView)
        : base(spread)
    {
        _sheetView = sheetView;
    }

    /// <summary>
    /// Nothing is read from or written to the control; both Load and Save simply report success.
    /// </summary>
    public override bool Load()
    {
        return true;
    }

    public override bool Save()
    {
        return true;
    }
}
}
