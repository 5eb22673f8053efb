namespace FarPoint.Excel
{
    /// <summary>
    /// Positioning modes of a chart element's corners (MS-XLS 2.4.207 Pos, mdTopLt and mdBotRt).
    /// MOVE_NORESIZE (MDFX): offsets from the default position; MDABS: in points; MDPARENT: relative to the
    /// parent (a size for the lower-right corner); MDKTH: offset from the default position in SPRC;
    /// MDCHART: in SPRC (1/4000 of the chart area) from the chart's upper-left corner.
    /// </summary>
    public enum PositionMode : ushort
    {
        MOVE_NORESIZE = 0x0000,
        MDABS = 0x0001,
        MDPARENT = 0x0002,
        MDKTH = 0x0003,
        MDCHART = 0x0005
    }
}
