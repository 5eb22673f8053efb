/*
 * Declares chart-placement support: checking anchor items and getting default chart bounds.
 * IExcelLossless2 adds an int-cell, double-offset form of the bounds.
 */
namespace FarPoint.Excel
{
    public interface IExcelLossless
    {
        bool IsSupportedAnchorItem(object item);
        void GetDefaultPositonAndSizeOfChart(out double left, out double right, out double top, out double bottom);
    }

    public interface IExcelLossless2:IExcelLossless
    {
        /// <summary>
        /// Uses the same edge-plus-offset layout as IExcelChartReader3.ExcelSetChartPosAndSize, so
        /// its results can be passed straight into that call.
        /// </summary>
        void GetDefaultPositonAndSizeOfChart(out int left, out int right, out int top, out int bottom, out double leftOffset, out double rightOffset, out double topOffset, out double bottomOffset);
    }
}
