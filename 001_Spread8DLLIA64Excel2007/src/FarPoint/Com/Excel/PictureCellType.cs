
/*
 * Cell type whose LoadInternal ignores its arguments and always reports success.
 */
namespace FarPoint.Com.Excel
{
    internal class PictureCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            return true;
        }

    }
}
