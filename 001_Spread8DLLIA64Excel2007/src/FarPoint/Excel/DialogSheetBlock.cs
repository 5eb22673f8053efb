/*
 * A record block for a dialog sheet; it adds nothing to RecordBlock.
 */
namespace FarPoint.Excel
{
    internal class DialogSheetBlock : RecordBlock
    {
    }
}
