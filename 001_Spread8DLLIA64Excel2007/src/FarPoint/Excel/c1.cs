namespace FarPoint.Excel
{
    /// <summary>
    /// The kind of a cached sheet substream, one per block of SubstreamContainer (same order as its blocks):
    /// a = worksheet, b = dialog sheet, c = macro sheet, d = chart sheet, e = VBA module.
    /// </summary>
    internal enum c1
    {
        a = 0,
        b = 1,
        c = 2,
        d = 3,
        e = 4
    }
}
