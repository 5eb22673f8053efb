using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the addition operator (+).
    /// </summary>
    [Serializable]
    public class AddOperatorInfo : BinaryOperatorInfo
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
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Arithmetic(arg0, arg1, (x, y) => x + y);
        }
    }
}
