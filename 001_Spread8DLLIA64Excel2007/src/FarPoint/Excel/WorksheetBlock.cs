/*
 * A record block for a worksheet; it adds nothing to RecordBlock.
 */
namespace FarPoint.Excel
{
    internal class WorksheetBlock : RecordBlock
    {
    }
}
