using FarPoint.CalcEngine;
namespace FarPoint.Excel
{
    /// <summary>
    /// Enumerates the values of a database column in the rows that match a criteria range.
    /// </summary>
    internal class DatabaseCriteriaEnumerator : System.Collections.IEnumerator
    {
        public DatabaseCriteriaEnumerator(FarPoint.CalcEngine.CalcArray a, object b, FarPoint.CalcEngine.CalcArray c)
        {
            table = a;
            data = c;
            row = 0;
            columnIndex = GetColumnIndex(a, b);
            if (((a.RowCount >= 2) && (a.ColumnCount >= 1)) == false)
            {
                throw new System.InvalidCastException();
            }
            else if (((c.RowCount >= 2) && (c.ColumnCount >= 1)) == false)
            {
                throw new System.InvalidCastException();
            }
            else if (((columnIndex >= 0) && (a.ColumnCount > columnIndex)) == false)
            {
                throw new System.InvalidCastException();
            }
        }
        public DatabaseCriteriaEnumerator(FarPoint.CalcEngine.CalcArray a, FarPoint.CalcEngine.CalcArray b)
        {
            table = a;
            data = b;
            row = 0;
            columnIndex = -1;
            if ((a.RowCount >= 2) && (a.ColumnCount >= 1))
            {
                if ((b.RowCount >= 2) && (b.ColumnCount >= 1))
                {
                    return;
                }
            }
            throw new System.InvalidCastException();
        }
        private int GetColumnIndex(FarPoint.CalcEngine.CalcArray a, object b)
        {
            if (b is string)
            {
                for (int i = 0; (i < a.ColumnCount); i++)
                {
                    string val = FarPoint.CalcEngine.CalcConvert.ToString(a.GetValue(0, i));
                    if (string.Compare((string)b, val, true) == 0)
                    {
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                return (FarPoint.CalcEngine.CalcConvert.ToInt(b) - 1);
            }
        }
        private Criteria ParseCriteria(object a)
        {
            if (a is string)
            {
                string c = (string)a;
                double d = 0;
                for (int i = 0; (i < operators.Length); i++)
                {
                    if (c.StartsWith(operators[i].Name))
                    {
                        c = c.Substring(operators[i].Name.Length);
                        if (double.TryParse(c, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                        {
                            a = d;
                        }
                        else if (string.Compare(c, "true", true) == 0)
                        {
                            a = true;
                        }
                        else if (string.Compare(c, "false", true) == 0)
                        {
                            a = false;
                        }
                        else
                        {
                            a = c;
                        }
                        return new Criteria(operators[i], a);
                    }
                }
                return new Criteria(BinaryOperatorInfo.EqualOperator, (string)a + "*");
            }
            else if (a != null)
            {
                return new Criteria(BinaryOperatorInfo.EqualOperator, a);
            }
            return null;
        }
        private bool MatchCriteria()
        {
            bool flag = false;
            for (int i = 1; (((flag == false) && (i < data.RowCount))); i++)
            {
                flag = true;
                for (int j = 0; (((flag == true) && (j < data.ColumnCount))); j++)
                {
                    Criteria c = ParseCriteria(data.GetValue(i, j));
                    if (c != null)
                    {
                        int index = GetColumnIndex(table, data.GetValue(0, j));
                        object x = table.GetValue(row, index);
                        flag = c.Match(x);
                    }
                }
            }
            return flag;
        }
        #region IEnumerator Members
        object System.Collections.IEnumerator.Current
        {
            get
            {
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
        private FarPoint.CalcEngine.CalcArray data;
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
