namespace FarPoint.Excel
{
    /// <summary>
    /// The two kinds of pivot table record runs: a pivot table view (starts with SXVIEW) and a pivot cache (starts with SXIDSTM).
    /// </summary>
    internal enum PivotDataType
    {
        Definition,
        Cache
    }
}
