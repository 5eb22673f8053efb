/*
 * Combines IExcelBiffRead and IExcelXml into one reader interface, adding no members.
 */
namespace FarPoint.Excel
{
    public interface IExcelRead : IExcelBiffRead, IExcelXml
    {
    }
}
