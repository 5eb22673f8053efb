using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
        /// Returns the value at a zero-based row and column of an array or reference (a single value is its own only
        /// element; beyond the end of an array, empty as beyond a range).
        /// </summary>
        internal static object GetValueFromArray(object value, int row, int column)
        {
            CalcReference reference = value as CalcReference;
            if (reference != null)
            {
                return reference.GetValue(reference.Row + row, reference.Column + column);
            }
            CalcArray array = value as CalcArray;
            if (array == null)
            {
                return value;
            }
            return row < array.RowCount && column < array.ColumnCount ? array.GetValue(row, column) : null;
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
            return ToNumbers(args, values, 0);
        }

        /// <summary>
        /// Converts the arguments from <paramref name="start"/> on to numbers in place of the given values (see above).
        /// </summary>
        internal static CalcError ToNumbers(object[] args, double[] values, int start)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (ArgumentHelper.IsGiven(args, start + i))
                {
                    CalcError error = ToNumber(args[start + i], out values[i]);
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
        /// The random number source of RAND and RANDBETWEEN.
        /// </summary>
        internal static readonly Random Random = new Random();

        /// <summary>
        /// Collects the numbers of all arguments (see <see cref="CollectNumbers(object[], int, List{double}, bool, bool)"/>)
        /// and applies an aggregate to them; a NaN or infinite result is #NUM!.
        /// </summary>
        internal static object Aggregate(object[] args, bool allValues, Func<List<double>, object> aggregate)
        {
            List<double> list = new List<double>();
            CalcError error = CollectNumbers(args, list, allValues);
            object result = error ?? aggregate(list);
            return result is double ? CalcConvert.ConvertNaNorInfinityToError((double)result) : result;
        }

        /// <summary>
        /// The mean of the values; #DIV/0! when there is none.
        /// </summary>
        internal static object Average(List<double> values)
        {
            return values.Count == 0 ? (object)CalcError.DivideByZero : values.Average();
        }

        /// <summary>
        /// The product start * (start + step) * ... up to end (1 when start exceeds end): factorials.
        /// </summary>
        internal static double Product(double start, double end, double step)
        {
            double product = 1.0;
            for (double i = start; i <= end && !double.IsInfinity(product); i += step)
            {
                product *= i;
            }
            return product;
        }

        /// <summary>
        /// The greatest common divisor of two whole numbers.
        /// </summary>
        internal static double Gcd(double a, double b)
        {
            while (b != 0.0)
            {
                double remainder = a % b;
                a = b;
                b = remainder;
            }
            return a;
        }

        /// <summary>
        /// (a + b + ...)! / (a! b! ...) of whole numbers, as a product of binomial coefficients.
        /// </summary>
        internal static double Multinomial(List<double> values)
        {
            double total = 0.0;
            double result = 1.0;
            foreach (double value in values)
            {
                total += Math.Truncate(value);
                result *= (double)Combin(total, Math.Truncate(value));
            }
            return result;
        }

        /// <summary>
        /// Sums a function of the deviations of the values from their mean.
        /// </summary>
        internal static double SumDeviations(List<double> values, Func<double, double> term)
        {
            double mean = values.Average();
            return values.Sum(x => term(x - mean));
        }

        /// <summary>
        /// The variance of the values, of a sample (n - 1) or of the population (n); #DIV/0! when too few.
        /// </summary>
        internal static object Variance(List<double> values, bool sample)
        {
            int n = values.Count - (sample ? 1 : 0);
            if (n <= 0)
            {
                return CalcError.DivideByZero;
            }
            return SumDeviations(values, x => x * x) / n;
        }

        /// <summary>
        /// The number of combinations of k items out of n (both whole); #NUM! unless 0 &lt;= k &lt;= n.
        /// </summary>
        internal static object Combin(double n, double k)
        {
            if (n < 0.0 || k < 0.0 || n < k)
            {
                return CalcError.Number;
            }
            double result = 1.0;
            for (double i = 1.0; i <= Math.Min(k, n - k); i++)
            {
                result = result * (n - i + 1.0) / i;
            }
            return Math.Round(result);
        }

        /// <summary>
        /// Rounds a number to a multiple of another with the given rounding of the quotient (a quotient within
        /// 1E-12 of a whole number counts as whole, as Excel's 15 digits do).
        /// </summary>
        internal static double Multiple(double value, double multiple, Func<double, double> rounding)
        {
            double quotient = value / multiple;
            double whole = Math.Round(quotient);
            return rounding(Math.Abs(quotient - whole) <= Math.Abs(quotient) * 1E-12 ? whole : quotient) * multiple;
        }

        /// <summary>
        /// Rounds to a number of digits (negative: left of the point) on Excel's 15 significant digits:
        /// mode 0 rounds half away from zero, -1 toward zero, 1 away from zero.
        /// </summary>
        internal static double Round(double value, double digits, int mode)
        {
            int places = (int)Math.Max(-28.0, Math.Min(28.0, Math.Truncate(digits)));
            if (Math.Abs(value) * Math.Pow(10.0, places) >= 1E27)
            {
                return value;
            }
            decimal scale = 1M;
            for (int i = 0; i < Math.Abs(places); i++)
            {
                scale *= 10M;
            }
            decimal scaled = places >= 0 ? (decimal)value * scale : (decimal)value / scale;
            decimal whole = Math.Truncate(scaled);
            if (mode == 0)
            {
                whole = Math.Round(scaled, MidpointRounding.AwayFromZero);
            }
            else if (mode > 0 && whole != scaled)
            {
                whole += Math.Sign(scaled);
            }
            return (double)(places >= 0 ? whole / scale : whole * scale);
        }

        /// <summary>
        /// Collects the pairs of two arrays or ranges of the same size where both values are numbers; #N/A when the
        /// sizes differ, and an error in either propagates.
        /// </summary>
        internal static CalcError CollectPairs(object first, object second, List<double> xs, List<double> ys)
        {
            if (GetCount(first) != GetCount(second))
            {
                return CalcError.NotAvailable;
            }
            for (int i = 0; i < GetCount(first); i++)
            {
                object x = GetValueAt(first, i);
                object y = GetValueAt(second, i);
                double a = 0.0;
                double b = 0.0;
                if (x is CalcError || y is CalcError)
                {
                    return (CalcError)(x is CalcError ? x : y);
                }
                if (CalcConvert.TryConvert(x, ref a) && CalcConvert.TryConvert(y, ref b))
                {
                    xs.Add(a);
                    ys.Add(b);
                }
            }
            return null;
        }

        /// <summary>
        /// The sum of the products of the deviations of two lists of the same length from their means (Sxy).
        /// </summary>
        internal static double Deviations(List<double> xs, List<double> ys)
        {
            if (xs.Count == 0)
            {
                return 0.0;
            }
            double xMean = xs.Average();
            double yMean = ys.Average();
            return xs.Select((x, i) => (x - xMean) * (ys[i] - yMean)).Sum();
        }

        /// <summary>
        /// Applies a function to the number pairs of the first two arguments (see <see cref="CollectPairs"/>);
        /// a NaN or infinite result is #NUM!.
        /// </summary>
        internal static object Pairs(object[] args, Func<List<double>, List<double>, object> function)
        {
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            object result = (object)CollectPairs(args[0], args[1], xs, ys) ?? function(xs, ys);
            return result is double ? CalcConvert.ConvertNaNorInfinityToError((double)result) : result;
        }

        /// <summary>
        /// Sums a function of the number pairs of two arrays of the same size (SUMX2MY2 and the like).
        /// </summary>
        internal static object SumPairs(object[] args, Func<double, double, double> term)
        {
            return Pairs(args, (xs, ys) => xs.Select((x, i) => term(x, ys[i])).Sum());
        }

        /// <summary>
        /// The values at the positions where each range of <paramref name="pairs"/> (range, criteria, range,
        /// criteria, ...) meets its criteria, taken from <paramref name="values"/> at the row and column of the
        /// first range. A range of another size than the first (or, with <paramref name="sameSize"/>, values of
        /// another size) is #VALUE!.
        /// </summary>
        internal static CalcError Matches(object values, object[] pairs, bool sameSize, List<object> matched)
        {
            int rows = GetRowCount(pairs[0]);
            int columns = GetColumnCount(pairs[0]);
            Criteria[] criteria = new Criteria[pairs.Length / 2];
            for (int k = 0; k < criteria.Length; k++)
            {
                if (GetRowCount(pairs[2 * k]) != rows || GetColumnCount(pairs[2 * k]) != columns)
                {
                    return CalcError.Value;
                }
                criteria[k] = Criteria.Parse(pairs[2 * k + 1]);
            }
            if (sameSize && (GetRowCount(values) != rows || GetColumnCount(values) != columns))
            {
                return CalcError.Value;
            }
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    int k = 0;
                    while (k < criteria.Length && criteria[k].Match(GetValueFromArray(pairs[2 * k], row, column)))
                    {
                        k++;
                    }
                    if (k == criteria.Length)
                    {
                        matched.Add(GetValueFromArray(values, row, column));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies an aggregate to the numbers among the matched values (see <see cref="Matches"/>); an error
        /// among them propagates.
        /// </summary>
        internal static object AggregateMatches(object values, object[] pairs, bool sameSize, Func<List<double>, object> aggregate)
        {
            List<object> matched = new List<object>();
            CalcError error = Matches(values, pairs, sameSize, matched);
            object[] cells = matched.ToArray();
            List<double> numbers = new List<double>();
            object result = error ?? CollectNumbers(new object[] { ToArray(cells) }, numbers, false) ?? aggregate(numbers);
            return result is double ? CalcConvert.ConvertNaNorInfinityToError((double)result) : result;
        }

        private static CalcArray ToArray(object[] values)
        {
            object[,] array = new object[1, values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                array[0, i] = values[i];
            }
            return new ValueArray(array);
        }

        /// <summary>
        /// A function result: a NaN or infinite number is #NUM!.
        /// </summary>
        internal static object Result(object value)
        {
            return value is double ? CalcConvert.ConvertNaNorInfinityToError((double)value) : value;
        }

        /// <summary>
        /// The k-th percentile (0..1) of the values, interpolated between the closest ranks as Excel's PERCENTILE.
        /// </summary>
        internal static double Percentile(List<double> values, double k)
        {
            List<double> sorted = values.OrderBy(x => x).ToList();
            double position = k * (sorted.Count - 1);
            int index = (int)Math.Floor(position);
            return index + 1 < sorted.Count ? sorted[index] + (position - index) * (sorted[index + 1] - sorted[index]) : sorted[index];
        }

        /// <summary>
        /// The rank of x among the sorted values as a fraction (PERCENTRANK), interpolated between two values and
        /// truncated to the given significant digits; #N/A outside the values.
        /// </summary>
        internal static object PercentRank(List<double> sorted, double x, double significance)
        {
            if (sorted.Count == 0 || significance < 1.0)
            {
                return CalcError.Number;
            }
            if (x < sorted[0] || x > sorted[sorted.Count - 1])
            {
                return CalcError.NotAvailable;
            }
            int less = sorted.Count(a => a < x);
            double rank = sorted.Count == 1 ? 1.0 : sorted[less] == x ? less / (sorted.Count - 1.0) : (less - 1 + (x - sorted[less - 1]) / (sorted[less] - sorted[less - 1])) / (sorted.Count - 1.0);
            return Round(rank, Math.Truncate(significance), -1);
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
