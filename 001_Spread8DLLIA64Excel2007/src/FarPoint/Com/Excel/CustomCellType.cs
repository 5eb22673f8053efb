
/*
 * Cell type whose loading step reads no bytes and always reports success.
 */
namespace FarPoint.Com.Excel
{
    internal class CustomCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }
    }
}
