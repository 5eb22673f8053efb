/*
 * Combines IExcelBiffWrite and IExcelXml into one writer interface, adding no members.
 */
namespace FarPoint.Excel
{
    public interface IExcelWrite : IExcelBiffWrite, IExcelXml
    {
    }
}
