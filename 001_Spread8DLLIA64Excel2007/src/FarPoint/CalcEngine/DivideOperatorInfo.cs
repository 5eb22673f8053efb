using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the division operator (/); a zero divisor gives #DIV/0!.
    /// </summary>
    [Serializable]
    public class DivideOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "/"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Arithmetic(arg0, arg1, (x, y) => y == 0.0 ? (object)CalcError.DivideByZero : x / y);
        }
    }
}
