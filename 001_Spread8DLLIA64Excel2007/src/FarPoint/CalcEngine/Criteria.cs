using System;
using System.Text.RegularExpressions;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// A condition on a cell value, as in the criteria of SUMIF and the database functions: a comparison operator
    /// and a value. Equality compares text without case and with the wildcards * and ? (~ escapes them); the
    /// ordering operators compare only values of the same kind.
    /// </summary>
    internal class Criteria
    {
        private static readonly BinaryOperatorInfo[] prefixes = { BinaryOperatorInfo.LessThanOrEqualOperator, BinaryOperatorInfo.GreaterThanOrEqualOperator, BinaryOperatorInfo.NotEqualOperator, BinaryOperatorInfo.EqualOperator, BinaryOperatorInfo.LessThanOperator, BinaryOperatorInfo.GreaterThanOperator };
        private BinaryOperatorInfo op;
        private object value;
        private Regex pattern;

        public Criteria(BinaryOperatorInfo op, object value)
        {
            this.op = op;
            this.value = value;
            string text = value as string;
            if (text != null)
            {
                string expression = Regex.Replace(text, @"~[*?~]|[*?]|[^*?~]+|~", m => m.Value.Length == 2 && m.Value[0] == '~' ? Regex.Escape(m.Value.Substring(1)) : m.Value == "*" ? ".*" : m.Value == "?" ? "." : Regex.Escape(m.Value));
                pattern = new Regex("^" + expression + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
        }

        /// <summary>
        /// Reads a criteria argument: a value means equality; text may start with an operator, and the rest is
        /// read as a number (or a date), a logical value or an error if it is one.
        /// </summary>
        internal static Criteria Parse(object criteria)
        {
            criteria = CalcHelper.ToScalar(criteria);
            string text = criteria as string;
            if (text == null)
            {
                return new Criteria(BinaryOperatorInfo.EqualOperator, criteria ?? string.Empty);
            }
            BinaryOperatorInfo op = BinaryOperatorInfo.EqualOperator;
            foreach (BinaryOperatorInfo prefix in prefixes)
            {
                if (text.StartsWith(prefix.Name, StringComparison.Ordinal))
                {
                    op = prefix;
                    text = text.Substring(prefix.Name.Length);
                    break;
                }
            }
            double number;
            CalcError error;
            object value = text;
            if (CalcHelper.ToNumber(text, out number) == null)
            {
                value = number;
            }
            else if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase))
            {
                value = text.Length == 4;
            }
            else if (CalcError.TryParse(text.ToUpperInvariant(), out error))
            {
                value = error;
            }
            return new Criteria(op, value);
        }

        /// <summary>
        /// Returns whether a cell value meets the condition.
        /// </summary>
        public bool Match(object x)
        {
            x = CalcHelper.ToScalar(x);
            bool equal = ReferenceEquals(op, BinaryOperatorInfo.EqualOperator);
            if (equal || ReferenceEquals(op, BinaryOperatorInfo.NotEqualOperator))
            {
                return IsEqual(x) == equal;
            }
            if (x == null || x is CalcError || value is CalcError || Kind(x) != Kind(value))
            {
                return false;
            }
            return (bool)op.Evaluate((double)CalcHelper.Compare(x, value), 0.0);
        }

        private bool IsEqual(object x)
        {
            if (value is string && ((string)value).Length == 0)
            {
                return x == null || (x is string && ((string)x).Length == 0);
            }
            if (x == null || Kind(x) != Kind(value))
            {
                return false;
            }
            if (x is CalcError)
            {
                return ReferenceEquals(x, value);
            }
            return pattern != null ? pattern.IsMatch((string)x) : CalcHelper.Compare(x, value) == 0;
        }

        private static int Kind(object x)
        {
            return x is string ? 1 : x is bool ? 2 : x is CalcError ? 3 : 0;
        }
    }
}
