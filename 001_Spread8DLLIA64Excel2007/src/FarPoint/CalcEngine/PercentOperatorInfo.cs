using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the percent operator (%), which divides its operand by 100.
    /// </summary>
    [Serializable]
    public class PercentOperatorInfo : UnaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "%"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg)
        {
            return CalcHelper.Arithmetic(arg, 0.0, (x, y) => x / 100.0);
        }
    }
}
