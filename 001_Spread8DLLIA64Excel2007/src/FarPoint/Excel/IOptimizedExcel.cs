/*
 * Declares Stop, which takes the sheet as an int rather than a short.
 */
namespace FarPoint.Excel
{
    public interface IOptimizedExcel
    {
        void Stop(int sheet);
    }
}
