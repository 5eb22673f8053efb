using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the negation operator (-), which changes the sign of its operand.
    /// </summary>
    [Serializable]
    public class NegateOperatorInfo : UnaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "-"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg)
        {
            return CalcHelper.Arithmetic(arg, 0.0, (x, y) => -x);
        }
    }
}
