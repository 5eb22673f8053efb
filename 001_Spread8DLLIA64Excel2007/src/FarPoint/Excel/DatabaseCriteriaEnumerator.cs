/*
 * Walks the data rows of a database range and yields the chosen column's value in each row that
 * satisfies a criteria range. Row 0 of both ranges is a header: database headers name columns, and
 * criteria headers say which column each condition tests. Criteria rows below the header are
 * alternatives, and within one row every non-null cell must hold. Each cell is parsed into an
 * operator and operand on every test, and Current is valid only after MoveNext returns true.
 */
using FarPoint.CalcEngine;
namespace FarPoint.Excel
{
    /// <summary>
    /// Enumerates the values of a database column in the rows that match a criteria range.
    /// </summary>
    internal class DatabaseCriteriaEnumerator : System.Collections.IEnumerator
    {
        /// <summary>
        /// Throws InvalidCastException unless each range has a header plus at least one more row
        /// and one column, and field resolves to an existing column; an unknown label gives -1 and
        /// fails.
        /// </summary>
        public DatabaseCriteriaEnumerator(FarPoint.CalcEngine.CalcArray database, object field, FarPoint.CalcEngine.CalcArray criteria)
        {
            table = database;
            this.criteria = criteria;
            row = 0;
            columnIndex = GetColumnIndex(database, field);
            if (((database.RowCount >= 2) && (database.ColumnCount >= 1)) == false)
            {
                throw new System.InvalidCastException();
            }
            else if (((criteria.RowCount >= 2) && (criteria.ColumnCount >= 1)) == false)
            {
                throw new System.InvalidCastException();
            }
            else if (((columnIndex >= 0) && (database.ColumnCount > columnIndex)) == false)
            {
                throw new System.InvalidCastException();
            }
        }
        public DatabaseCriteriaEnumerator(FarPoint.CalcEngine.CalcArray database, FarPoint.CalcEngine.CalcArray criteria)
        {
            table = database;
            this.criteria = criteria;
            row = 0;
            columnIndex = -1;
            if ((database.RowCount >= 2) && (database.ColumnCount >= 1))
            {
                if ((criteria.RowCount >= 2) && (criteria.ColumnCount >= 1))
                {
                    return;
                }
            }
            throw new System.InvalidCastException();
        }
        /// <summary>
        /// A string is matched case-insensitively against row 0 cells as text, first match wins,
        /// else -1. Anything else is a 1-based column number: 3 gives 2, 0 gives -1.
        /// </summary>
        private int GetColumnIndex(FarPoint.CalcEngine.CalcArray database, object field)
        {
            if (field is string)
            {
                for (int i = 0; (i < database.ColumnCount); i++)
                {
                    string label = FarPoint.CalcEngine.CalcConvert.ToString(database.GetValue(0, i));
                    if (string.Compare((string)field, label, true) == 0)
                    {
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                return (FarPoint.CalcEngine.CalcConvert.ToInt(field) - 1);
            }
        }
        private Criteria ParseCriteria(object value)
        {
            if (value is string)
            {
                string text = (string)value;
                double number = 0;
                // The first operator whose Name starts the text wins, so array order decides
                // between names sharing a prefix. The rest becomes an invariant-culture double,
                // then true or false ignoring case, else text: a Name followed by 10 gives that
                // operator with 10.0.
                for (int i = 0; (i < operators.Length); i++)
                {
                    if (text.StartsWith(operators[i].Name))
                    {
                        text = text.Substring(operators[i].Name.Length);
                        if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                        {
                            value = number;
                        }
                        else if (string.Compare(text, "true", true) == 0)
                        {
                            value = true;
                        }
                        else if (string.Compare(text, "false", true) == 0)
                        {
                            value = false;
                        }
                        else
                        {
                            value = text;
                        }
                        return new Criteria(operators[i], value);
                    }
                }
                // Text without an operator becomes an equality test with an asterisk appended: abc
                // is compared with abc*.
                return new Criteria(BinaryOperatorInfo.EqualOperator, (string)value + "*");
            }
            else if (value != null)
            {
                return new Criteria(BinaryOperatorInfo.EqualOperator, value);
            }
            // A null cell gives null, which MatchCriteria treats as no condition.
            return null;
        }
        private bool MatchCriteria()
        {
            bool match = false;
            // Stops at the first criteria row whose conditions all hold, and within a row at the
            // first failing cell; a row of only null cells matches every data row.
            for (int i = 1; (((match == false) && (i < criteria.RowCount))); i++)
            {
                match = true;
                for (int j = 0; (((match == true) && (j < criteria.ColumnCount))); j++)
                {
                    Criteria condition = ParseCriteria(criteria.GetValue(i, j));
                    if (condition != null)
                    {
                        int index = GetColumnIndex(table, criteria.GetValue(0, j));
                        object value = table.GetValue(row, index);
                        match = condition.Match(value);
                    }
                }
            }
            return match;
        }
        #region IEnumerator Members
        object System.Collections.IEnumerator.Current
        {
            get
            {
                // Row 0 is the header and RowCount is past the end, so this throws before the
                // first MoveNext and after the last.
                if (((row > 0) && (table.RowCount > row)) == false)
                {
                    throw new System.InvalidOperationException();
                }
                return table.GetValue(row, columnIndex);
            }
        }
        public bool MoveNext()
        {
            bool isMatch = false;
            while ((isMatch == false) && (row < table.RowCount))
            {
                // The first call steps from the header to row 1. With two data rows that both
                // fail, row goes 1, 2, 3; at 3 the loop ends, false is returned, and later calls
                // stay false.
                row++;
                if ((row < table.RowCount) == false)
                {
                    continue;
                }
                isMatch = MatchCriteria();
            }
            return isMatch;
        }
        public void Reset()
        {
            row = 0;
        }
        #endregion
        private FarPoint.CalcEngine.CalcArray table;
        private FarPoint.CalcEngine.CalcArray criteria;
        private int row;
        private int columnIndex;
        private static BinaryOperatorInfo[] operators = new BinaryOperatorInfo[] {BinaryOperatorInfo.EqualOperator, BinaryOperatorInfo.NotEqualOperator, 
                                                                                 BinaryOperatorInfo.LessThanOrEqualOperator, 
                                                                                 BinaryOperatorInfo.GreaterThanOrEqualOperator,
                                                                                 BinaryOperatorInfo.LessThanOperator,
                                                                                 BinaryOperatorInfo.GreaterThanOperator};
        private static CalcError[] errors = new CalcError[] {CalcError.DivideByZero, CalcError.NotAvailable, CalcError.Name, CalcError.Null,
                                                            CalcError.Number, CalcError.Reference, CalcError.Value};
    }
}
