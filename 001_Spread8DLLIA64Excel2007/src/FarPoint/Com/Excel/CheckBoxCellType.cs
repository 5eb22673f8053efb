
/*
 * Cell type whose LoadInternal ignores buf and off and always returns true.
 */
namespace FarPoint.Com.Excel
{
    internal class CheckBoxCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }

    }
}
