/*
 * Adapts a single value or a reference to the CalcArray shape, so code that reads arrays by row
 * and column can take either one.
 */
namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Contains array wrappers for single values and references.
    /// </summary>
    public sealed partial class CalcConvert
    {
        #region inner class
        internal class SingleValueArray : CalcArray
        {
            private object data;

            public SingleValueArray(object data)
            {
                this.data = data;
            }

            public override int RowCount
            {
                get
                {
                    return 1;
                }
            }

            public override int ColumnCount
            {
                get
                {
                    return 1;
                }
            }

            /// <summary>
            /// Both indexes are ignored and the stored value is returned, so every position, in
            /// range or not, yields the same value.
            /// </summary>
            public override object GetValue(int row, int column)
            {
                return data;
            }
        }

        internal class ReferenceArray : CalcArray
        {
            private CalcReference reference;

            public ReferenceArray(CalcReference reference)
            {
                this.reference = reference;
            }

            public override int RowCount
            {
                get
                {
                    return reference.RowCount;
                }
            }

            public override int ColumnCount
            {
                get
                {
                    return reference.ColumnCount;
                }
            }

            public override object GetValue(int row, int column)
            {
                // Indexes are relative to the reference's top-left corner and are added to its Row
                // and Column, so for a reference at row 4, column 2, GetValue(1, 0) reads source
                // cell (5, 2).
                return this.reference.GetValue(reference.Row + row, reference.Column + column);
            }
        }
        #endregion
    }
}
