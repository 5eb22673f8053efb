
/*
 * Cell type that loads by decoding the style bits already held in _cellType through GetStyle,
 * ignoring buf and off.
 */
namespace FarPoint.Com.Excel
{
    internal class PicCellType: CellType
    {
        protected override bool LoadInternal(byte[] buf, int off)
        {
            GetStyle(_cellType.Style);
            return true;
        }
    }
}
