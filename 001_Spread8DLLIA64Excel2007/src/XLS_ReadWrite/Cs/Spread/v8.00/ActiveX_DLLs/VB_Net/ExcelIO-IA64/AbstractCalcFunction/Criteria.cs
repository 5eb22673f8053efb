using FarPoint.CalcEngine;
namespace FarPoint.Excel
{
    /// <summary>
    /// One criterion of a criteria range (D* functions) or of the *IF functions: a comparison operator and a
    /// value; text compared with = or &lt;&gt; may hold the wildcards * and ? (~ escapes them).
    /// </summary>
    internal class Criteria
    {
        private BinaryOperatorInfo op;
        private object value;

        public Criteria(BinaryOperatorInfo op, object value)
        {
            this.op = op;
            this.value = value;
        }

        /// <summary>
        /// Reads a criterion as Excel's *IF functions do: a value, or text that starts with an operator.
        /// </summary>
        public static Criteria Parse(object criterion)
        {
            string text = criterion as string;
            foreach (BinaryOperatorInfo info in new BinaryOperatorInfo[] { BinaryOperatorInfo.LessThanOrEqualOperator, BinaryOperatorInfo.GreaterThanOrEqualOperator, BinaryOperatorInfo.NotEqualOperator, BinaryOperatorInfo.EqualOperator, BinaryOperatorInfo.LessThanOperator, BinaryOperatorInfo.GreaterThanOperator })
            {
                if (text != null && text.StartsWith(info.Name, System.StringComparison.Ordinal))
                {
                    return new Criteria(info, ReadValue(text.Substring(info.Name.Length)));
                }
            }
            return new Criteria(BinaryOperatorInfo.EqualOperator, text != null ? ReadValue(text) : criterion ?? string.Empty);
        }

        private static object ReadValue(string text)
        {
            double number;
            if (text.Length > 0 && CalcHelper.ToNumber(text, out number) == null)
            {
                return number;
            }
            bool logical;
            return text.Length > 0 && CalcHelper.ToBool(text, out logical) == null ? (object)logical : text;
        }

        /// <summary>
        /// Returns whether a cell value meets the criterion: = and &lt;&gt; compare values of the same kind (text
        /// with wildcards, "" matches an empty cell); the other operators need a value of the criterion's kind.
        /// </summary>
        public bool Match(object x)
        {
            bool equality = op == BinaryOperatorInfo.EqualOperator || op == BinaryOperatorInfo.NotEqualOperator;
            if (equality)
            {
                string text = value as string;
                bool equal = text != null ? (x == null ? text.Length == 0 : x is string && FunctionHelper.Wildcard(text, true).IsMatch((string)x)) : x != null && Kind(x) == Kind(value) && CalcHelper.Compare(x, value) == 0;
                return equal == (op == BinaryOperatorInfo.EqualOperator);
            }
            return x != null && Kind(x) == Kind(value) && true.Equals(op.Evaluate(x, value));
        }

        private static int Kind(object x)
        {
            return x is string ? 1 : x is bool ? 2 : x is CalcError ? 3 : 0;
        }
    }
}
