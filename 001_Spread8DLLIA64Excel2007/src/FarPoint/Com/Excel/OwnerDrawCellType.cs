
/*
 * Cell type whose LoadInternal skips the buffer entirely and always returns true.
 */
namespace FarPoint.Com.Excel
{
    internal class OwnerDrawCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }

    }
}
