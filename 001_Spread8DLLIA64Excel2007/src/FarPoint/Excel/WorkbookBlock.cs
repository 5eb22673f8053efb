/*
 * A record block for a workbook's global records; it adds nothing to RecordBlock.
 */
namespace FarPoint.Excel
{
    internal class WorkbookBlock : RecordBlock
    {
    }
}
