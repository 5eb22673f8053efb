/*
 * Plain holder that pairs a file name with a beginning and an ending sheet name, set by
 * constructor or directly.
 */
namespace FarPoint.Com.Excel
{
    class ExcelExternSheet
    {
        public string fileName;
        public string beginSheetName;
        public string endSheetName;

        /// <summary>
        /// Leaves all three fields null until the caller assigns them.
        /// </summary>
        public ExcelExternSheet()
        {
        }

        public ExcelExternSheet(string fn, string begin, string end)
        {
            this.fileName = fn;
            this.beginSheetName = begin;
            this.endSheetName = end;
        }
    }
}
