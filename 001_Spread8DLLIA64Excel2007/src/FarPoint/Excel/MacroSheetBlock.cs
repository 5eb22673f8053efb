/*
 * A record block for a macro sheet; it adds nothing to RecordBlock.
 */
namespace FarPoint.Excel
{
    internal class MacroSheetBlock : RecordBlock
    {
    }
}
