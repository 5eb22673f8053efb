/*
 * Holds a flag, a file name, a sheet count and a list of sheet names in public fields.
 */
using System.Collections;

namespace FarPoint.Excel
{
    public class SupBook
    {
        public bool isCurrentBook;
        public string fileName;
        public int sheetCount;
        /// <summary>
        /// Starts empty; nothing here keeps its length equal to sheetCount.
        /// </summary>
        public ArrayList sheetNames = new ArrayList();

        /// <summary>
        /// Leaves isCurrentBook false, fileName null and sheetCount zero.
        /// </summary>
        public SupBook() { }

        public SupBook(bool isCurrentBook)
        {
            this.isCurrentBook = isCurrentBook;
        }
    }
}
