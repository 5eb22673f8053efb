
/*
 * Cell type whose LoadInternal reads nothing from the buffer and always reports success.
 */
namespace FarPoint.Com.Excel
{
    internal class ButtonCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }

    }
}
