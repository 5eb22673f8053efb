/*
 * Detects a macro-enabled workbook by checking whether the package holds a VBA project part.
 */
using go = GrapeCity.Office.Package;


namespace FarPoint.Excel
{
    internal static class OoxmlExcelPackageMethods
    {
        public static bool IsXlsm(go.IPackage pkg)
        {
            return (pkg.GetPart("/xl/vbaProject.bin") != null);
        }
    }
}
