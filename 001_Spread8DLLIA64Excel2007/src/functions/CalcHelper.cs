using System;
using System.Collections.Generic;
using System.Globalization;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Argument handling shared by the functions and operators: arrays and references, conversions with Excel's errors.
    /// </summary>
    internal static class CalcHelper
    {
        /// <summary>
        /// An array of computed values.
        /// </summary>
        [Serializable]
        internal class ValueArray : CalcArray
        {
            private object[,] values;

            public ValueArray(object[,] values)
            {
                this.values = values;
            }

            public override int RowCount
            {
                get { return values.GetLength(0); }
            }

            public override int ColumnCount
            {
                get { return values.GetLength(1); }
            }

            public override object GetValue(int row, int column)
            {
                return values[row, column];
            }
        }

        internal static bool IsArray(object value)
        {
            return value is CalcReference || value is CalcArray;
        }

        internal static int GetRowCount(object value)
        {
            CalcReference reference = value as CalcReference;
            if (reference != null)
            {
                return reference.RowCount;
            }
            CalcArray array = value as CalcArray;
            return array != null ? array.RowCount : 1;
        }

        internal static int GetColumnCount(object value)
        {
            CalcReference reference = value as CalcReference;
            if (reference != null)
            {
                return reference.ColumnCount;
            }
            CalcArray array = value as CalcArray;
            return array != null ? array.ColumnCount : 1;
        }

        /// <summary>
        /// Returns the value at a zero-based row and column of an array or reference (a single value is its own only element).
        /// </summary>
        internal static object GetValueFromArray(object value, int row, int column)
        {
            CalcReference reference = value as CalcReference;
            if (reference != null)
            {
                return reference.GetValue(reference.Row + row, reference.Column + column);
            }
            CalcArray array = value as CalcArray;
            return array != null ? array.GetValue(row, column) : value;
        }

        internal static int GetCount(object value)
        {
            return GetRowCount(value) * GetColumnCount(value);
        }

        /// <summary>
        /// Returns the element at a row-major index of an array or reference.
        /// </summary>
        internal static object GetValueAt(object value, int index)
        {
            int columns = GetColumnCount(value);
            return GetValueFromArray(value, index / columns, index % columns);
        }

        /// <summary>
        /// Returns the single value of an argument: the value of a one-cell reference, the first element of an
        /// array, #VALUE! for a larger reference (no implicit intersection without a context).
        /// </summary>
        internal static object ToScalar(object value)
        {
            if (value is CalcArray || (value is CalcReference && GetCount(value) == 1))
            {
                return GetValueFromArray(value, 0, 0);
            }
            return value is CalcReference ? CalcError.Value : value;
        }

        /// <summary>
        /// Converts a value to a number as Excel does: empty is 0, logical values 1 or 0, text a number or a date
        /// if it reads as one, else #VALUE!. Returns the error, or null on success.
        /// </summary>
        internal static CalcError ToNumber(object value, out double result)
        {
            result = 0.0;
            value = ToScalar(value);
            if (value is CalcError)
            {
                return (CalcError)value;
            }
            if (value == null || value is CalcMissingArgument)
            {
                return null;
            }
            if (value is bool)
            {
                result = (bool)value ? 1.0 : 0.0;
                return null;
            }
            string text = value as string;
            if (text == null)
            {
                return CalcConvert.TryConvert(value, ref result) ? null : CalcError.Value;
            }
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return null;
            }
            DateTime date;
            if (text.Trim().Length == 0 || !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out date))
            {
                return CalcError.Value;
            }
            result = date.Date == DateTime.MinValue ? date.TimeOfDay.TotalDays : date.ToOADate();
            return null;
        }

        /// <summary>
        /// Converts the arguments to numbers in place of the given values; an argument not given keeps its value
        /// (the default). Returns the first error, or null.
        /// </summary>
        internal static CalcError ToNumbers(object[] args, double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (e4.a(args, i))
                {
                    CalcError error = ToNumber(args[i], out values[i]);
                    if (error != null)
                    {
                        return error;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Evaluates a numeric function: converts the arguments (defaults for those not given), applies the
        /// function, and turns a NaN or infinite result into #NUM!.
        /// </summary>
        internal static object Number(object[] args, Func<double[], object> function, params double[] values)
        {
            CalcError error = ToNumbers(args, values);
            if (error != null)
            {
                return error;
            }
            object result = function(values);
            return result is double ? CalcConvert.ConvertNaNorInfinityToError((double)result) : result;
        }

        /// <summary>
        /// Converts a value to a logical value: numbers are TRUE unless 0, text must read TRUE or FALSE.
        /// </summary>
        internal static CalcError ToBool(object value, out bool result)
        {
            result = false;
            value = ToScalar(value);
            string text = value as string;
            if (value is bool)
            {
                result = (bool)value;
            }
            else if (text != null)
            {
                result = string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase);
                return result || string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase) ? null : CalcError.Value;
            }
            else
            {
                double number;
                CalcError error = ToNumber(value, out number);
                result = number != 0.0;
                return error;
            }
            return null;
        }

        /// <summary>
        /// Converts a value to text: numbers in Excel's general format (15 digits), TRUE/FALSE, empty "".
        /// </summary>
        internal static CalcError ToText(object value, out string result)
        {
            result = string.Empty;
            value = ToScalar(value);
            if (value is CalcError)
            {
                return (CalcError)value;
            }
            double number = 0.0;
            if (value == null || value is CalcMissingArgument)
            {
                return null;
            }
            result = CalcConvert.TryConvert(value, ref number) ? number.ToString("G15", CultureInfo.CurrentCulture) : CalcConvert.ToString(value);
            return null;
        }

        /// <summary>
        /// Collects the numbers of the arguments from <paramref name="start"/> on as Excel's aggregates do: a number,
        /// logical value or numeric text given directly counts, other direct text is #VALUE!; in a reference or array
        /// only numbers count, unless <paramref name="allValues"/> (the *A functions: text 0, logical 1 or 0).
        /// Errors propagate; with <paramref name="skipSubtotals"/> the cells holding subtotals are left out.
        /// </summary>
        internal static CalcError CollectNumbers(object[] args, int start, List<double> list, bool allValues, bool skipSubtotals)
        {
            for (int i = start; i < args.Length; i++)
            {
                object arg = args[i];
                if (!IsArray(arg))
                {
                    double number;
                    CalcError error = ToNumber(arg, out number);
                    if (error != null)
                    {
                        return error;
                    }
                    list.Add(number);
                    continue;
                }
                CalcReference reference = arg as CalcReference;
                for (int row = 0; row < GetRowCount(arg); row++)
                {
                    for (int column = 0; column < GetColumnCount(arg); column++)
                    {
                        if (skipSubtotals && reference != null && reference.IsSubtotal(reference.Row + row, reference.Column + column))
                        {
                            continue;
                        }
                        object value = GetValueFromArray(arg, row, column);
                        double number = 0.0;
                        if (value is CalcError)
                        {
                            return (CalcError)value;
                        }
                        if (CalcConvert.TryConvert(value, ref number) || (allValues && (value is string || value is bool)))
                        {
                            list.Add(value is bool ? ((bool)value ? 1.0 : 0.0) : number);
                        }
                    }
                }
            }
            return null;
        }

        internal static CalcError CollectNumbers(object[] args, List<double> list, bool allValues)
        {
            return CollectNumbers(args, 0, list, allValues, false);
        }

        /// <summary>
        /// Collects logical values as AND/OR do: in arrays and references logical values and numbers count and
        /// text is skipped; a direct argument must convert. No logical value at all is #VALUE!.
        /// </summary>
        internal static CalcError CollectBools(object[] args, List<bool> list)
        {
            foreach (object arg in args)
            {
                int count = IsArray(arg) ? GetCount(arg) : 1;
                for (int i = 0; i < count; i++)
                {
                    object value = IsArray(arg) ? GetValueAt(arg, i) : arg;
                    bool result;
                    CalcError error = value is CalcError ? (CalcError)value : null;
                    if (error == null && IsArray(arg) && (value == null || value is string))
                    {
                        continue;
                    }
                    if (error == null && (error = ToBool(value, out result)) == null)
                    {
                        list.Add(result);
                    }
                    if (error != null)
                    {
                        return error;
                    }
                }
            }
            return list.Count == 0 ? CalcError.Value : null;
        }

        /// <summary>
        /// AND (<paramref name="any"/> false) or OR (true) of the logical values of the arguments.
        /// </summary>
        internal static object Logical(object[] args, bool any)
        {
            List<bool> list = new List<bool>();
            CalcError error = CollectBools(args, list);
            return error ?? (object)(any ? list.Contains(true) : !list.Contains(false));
        }

        /// <summary>
        /// Applies a scalar operation to two operands, element by element when either is an array or a larger
        /// reference (a side with one row or column is repeated; cells beyond the smaller side are #N/A).
        /// </summary>
        internal static object Lift(object left, object right, Func<object, object, object> operation)
        {
            if (GetCount(left) == 1 && GetCount(right) == 1)
            {
                return operation(ToScalar(left), ToScalar(right));
            }
            int rows = Math.Max(GetRowCount(left), GetRowCount(right));
            int columns = Math.Max(GetColumnCount(left), GetColumnCount(right));
            object[,] result = new object[rows, columns];
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    object a = Element(left, row, column);
                    object b = Element(right, row, column);
                    result[row, column] = a is CalcError ? a : b is CalcError ? b : operation(a, b);
                }
            }
            return new ValueArray(result);
        }

        private static object Element(object value, int row, int column)
        {
            int rows = GetRowCount(value);
            int columns = GetColumnCount(value);
            row = rows == 1 ? 0 : row;
            column = columns == 1 ? 0 : column;
            return row < rows && column < columns ? GetValueFromArray(value, row, column) : CalcError.NotAvailable;
        }

        /// <summary>
        /// Applies an arithmetic operation to two operands converted to numbers (element by element for arrays);
        /// errors propagate, a NaN or infinite result is #NUM!.
        /// </summary>
        internal static object Arithmetic(object left, object right, Func<double, double, object> operation)
        {
            return Lift(left, right, (a, b) =>
            {
                double[] x = new double[2];
                object result = (object)ToNumber(a, out x[0]) ?? (object)ToNumber(b, out x[1]) ?? operation(x[0], x[1]);
                return result is double ? CalcConvert.ConvertNaNorInfinityToError((double)result) : result;
            });
        }

        /// <summary>
        /// Compares two operands (element by element for arrays) and tests the sign of the comparison; errors propagate.
        /// </summary>
        internal static object Comparison(object left, object right, Func<int, bool> test)
        {
            return Lift(left, right, (a, b) => a is CalcError ? a : b is CalcError ? b : (object)test(Compare(a, b)));
        }

        /// <summary>
        /// Compares two single values as Excel does: numbers before text before logical values, text without
        /// regard to case, an empty value as 0, "" or FALSE after the other side.
        /// </summary>
        internal static int Compare(object left, object right)
        {
            left = IsEmpty(left) ? EmptyLike(right) : left;
            right = IsEmpty(right) ? EmptyLike(left) : right;
            int rank = Rank(left).CompareTo(Rank(right));
            if (rank != 0)
            {
                return rank;
            }
            if (left is string)
            {
                return Math.Sign(string.Compare((string)left, (string)right, StringComparison.CurrentCultureIgnoreCase));
            }
            if (left is bool)
            {
                return ((bool)left).CompareTo((bool)right);
            }
            double x = 0.0;
            double y = 0.0;
            CalcConvert.TryConvert(left, ref x);
            CalcConvert.TryConvert(right, ref y);
            return x == y || Math.Abs(x - y) <= Math.Abs(x) * 1E-15 ? 0 : x.CompareTo(y);
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value is CalcMissingArgument;
        }

        private static object EmptyLike(object other)
        {
            return other is string ? (object)string.Empty : other is bool ? (object)false : 0.0;
        }

        private static int Rank(object value)
        {
            return value is string ? 1 : value is bool ? 2 : 0;
        }
    }
}
