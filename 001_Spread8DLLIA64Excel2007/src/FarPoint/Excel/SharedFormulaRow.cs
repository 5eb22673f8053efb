/*
 * Pairs a zero-based row index with the columns in that row whose shared formula data came back as
 * a uint, as gathered by SheetRowReader.
 */
namespace FarPoint.Excel
{
    class SharedFormulaRow
    {
        int row;
        System.Collections.Generic.List<int> columns;

        public int GetRow()
        {
            return row;
        }

        public System.Collections.Generic.List<int> GetColumns()
        {
            return columns;
        }

        public SharedFormulaRow(int row, System.Collections.Generic.List<int> columns)
        {
            this.row = row;
            this.columns = columns;
        }
    }
}
