namespace FarPoint.Excel
{
    /// <summary>
    /// Whether a chart substream is a chart sheet of its own or a chart embedded in a sheet.
    /// </summary>
    internal enum ChartSheetType
    {
        ChartSheet,
        EmbeddedChartSheet
    }
}
