/*
 * A record block for a module sheet; it adds nothing to RecordBlock.
 */
namespace FarPoint.Excel
{
    internal class ModuleSheetBlock : RecordBlock
    {
    }
}
