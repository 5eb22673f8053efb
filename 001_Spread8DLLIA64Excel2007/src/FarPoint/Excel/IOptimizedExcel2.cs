using System.Collections;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel
{
    /// <summary>
    /// The optimized callbacks of a spreadsheet that reads .xlsx parts itself: the pictures of a sheet's drawing part
    /// are handed over as a table of <see cref="Blip"/>s by relationship id, their streams still in the package.
    /// </summary>
    public interface IOptimizedExcel2
    {
        bool ExcelSetShapeBlips(short sheet, CT_OfficeStyleSheet themes, CT_Drawing1 drawing, Hashtable blips);
    }
}
