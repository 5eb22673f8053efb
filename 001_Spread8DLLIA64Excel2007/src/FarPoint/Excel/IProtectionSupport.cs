/*
 * Declares two getters that deliver protection settings through ref parameters and return a bool.
 * One covers the workbook: keys plus structure, window and revision locks. The other covers one
 * sheet: its password, its protected flag and its per-action permissions.
 */
namespace FarPoint.Excel
{
    /// <summary>
    /// Implemented by writers that hand workbook and sheet protection to the BIFF writer.
    /// </summary>
    public interface IProtectionSupport
    {
        bool ExcelGetWorkbookProtection(ref byte[] protectionKey, ref byte[] revisionKey, ref bool structureLocked, ref bool windowsLocked, ref bool revisionLocked);
        bool ExcelGetSheetViewProtection(short sheet, ref byte[] password, ref bool isProtected,
            ref bool objects, ref bool scenarios, ref bool formatCells,
            ref bool formatColumns, ref bool formatRows, ref bool insertColumns,
            ref bool insertRows, ref bool insertHyperlinks, ref bool deleteColumns,
            ref bool deleteRows, ref bool selectLockedCells, ref bool sort,
            ref bool autoFilter, ref bool pivotTables, ref bool selectUnlockedCells);
    }
}
