namespace FarPoint.Excel
{
    /// <summary>
    /// The kind of a cached sheet substream, one per block of SubstreamContainer (same order as its blocks):
    /// a worksheet, dialog sheet, macro sheet, chart sheet or VBA module.
    /// </summary>
    internal enum SubstreamKind
    {
        Worksheet = 0,
        DialogSheet = 1,
        MacroSheet = 2,
        ChartSheet = 3,
        VbaModule = 4
    }
}
