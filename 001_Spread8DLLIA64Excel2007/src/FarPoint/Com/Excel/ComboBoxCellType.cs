
/*
 * Cell type that loads without reading the buffer; LoadInternal always returns true.
 */
namespace FarPoint.Com.Excel
{
    internal class ComboBoxCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }
    }
}
