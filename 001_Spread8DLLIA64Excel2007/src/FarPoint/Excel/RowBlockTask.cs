/*
 * Describes one block of sheet rows for SheetRowReader.ReadRows and carries back what it found.
 * The inherited start index and count select the rows, rowIndex seeds the row numbering, and the
 * counters and row arrays are filled while the rows are read.
 */
namespace FarPoint.Excel
{
    class RowBlockTask : RowRangeTask
    {
        private int valueRowCount;
        private int formatRowCount;
        private int formulaRowCount;
        /// <summary>
        /// Zero-based sheet row before the block. ReadRows gives a row without an explicit r
        /// attribute this value plus one, so a block whose first row lacks r starts one row past
        /// it.
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// Set only while rows are being collected and at least one row of that kind was found;
        /// otherwise it stays null.
        /// </summary>
        private RowElement[] valueRows;
        private RowElement[] formatRows;
        private RowElement[] formulaRows;

        public int GetValueRowCount()
        {
            return valueRowCount;
        }

        public void SetValueRowCount(int value)
        {
            valueRowCount = value;
        }

        public int GetFormatRowCount()
        {
            return formatRowCount;
        }

        public void SetFormatRowCount(int value)
        {
            formatRowCount = value;
        }

        public int GetFormulaRowCount()
        {
            return formulaRowCount;
        }

        public void SetFormulaRowCount(int value)
        {
            formulaRowCount = value;
        }

        public int GetRowIndex()
        {
            return rowIndex;
        }

        public void SetRowIndex(int value)
        {
            rowIndex = value;
        }

        public RowElement[] GetValueRows()
        {
            return valueRows;
        }

        public void SetValueRows(RowElement[] value)
        {
            valueRows = value;
        }

        public RowElement[] GetFormatRows()
        {
            return formatRows;
        }

        public void SetFormatRows(RowElement[] value)
        {
            formatRows = value;
        }

        public RowElement[] GetFormulaRows()
        {
            return formulaRows;
        }

        public void SetFormulaRows(RowElement[] value)
        {
            formulaRows = value;
        }

        public RowBlockTask(int startIndex, int count, int rowIndex)
            : base(startIndex, count)
        {
            this.rowIndex = rowIndex;
        }
    }
}
