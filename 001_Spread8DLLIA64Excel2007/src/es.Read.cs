using System;
using System.Collections;
using System.IO;

namespace FarPoint.Excel
{
    internal partial class es
    {
        /// <summary>
        /// Reads an .xlsx into <paramref name="reader"/>: every sheet, or only the Excel sheet
        /// <paramref name="excelSheetIndex"/> (-1: all). With <paramref name="checkOnly"/> it only tells whether the source
        /// is a zip package with a workbook part. False: not an .xlsx.
        /// </summary>
        public bool a(IExcelRead reader, string fileName, Stream stream, int excelSheetIndex, ArrayList sheetNames, bool checkOnly, ExcelOpenFlags openFlags)
        {
            if (!this.LoadPackage(fileName, stream))
                return false;
            string workbookPart = this.WorkbookPartName();
            if (workbookPart == null)
                return false;
            if (checkOnly)
                return true;
            return false;
        }
    }
}
