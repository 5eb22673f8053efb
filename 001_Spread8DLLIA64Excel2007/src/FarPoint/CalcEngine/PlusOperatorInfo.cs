using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the unary plus operator (+), which returns its operand unchanged.
    /// </summary>
    [Serializable]
    public class PlusOperatorInfo : UnaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "+"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg)
        {
            return arg;
        }
    }
}
