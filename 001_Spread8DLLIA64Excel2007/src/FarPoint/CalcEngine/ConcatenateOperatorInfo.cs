using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the text concatenation operator (&).
    /// </summary>
    [Serializable]
    public class ConcatenateOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "&"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Lift(arg0, arg1, (a, b) =>
            {
                string[] text = new string[2];
                return (object)CalcHelper.ToText(a, out text[0]) ?? (object)CalcHelper.ToText(b, out text[1]) ?? text[0] + text[1];
            });
        }
    }
}
