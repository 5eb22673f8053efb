using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the comparison operator less than (<).
    /// </summary>
    [Serializable]
    public class LessThanOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "<"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Comparison(arg0, arg1, c => c < 0);
        }
    }
}
