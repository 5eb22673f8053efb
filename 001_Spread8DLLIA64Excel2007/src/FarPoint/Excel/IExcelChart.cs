
/*
 * Declares two chart operations: querying cross-axis support and adjusting axis location by sheet
 * and chart index.
 */
namespace FarPoint.Excel
{
    public interface IExcelChart
    {
        bool SupportCrossAxis();
        void AdjustAxisLocation(short sheetIndex, int chartIndex);
    }
}
