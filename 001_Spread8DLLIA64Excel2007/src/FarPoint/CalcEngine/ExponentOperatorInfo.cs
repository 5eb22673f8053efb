using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents the exponent operator (^); 0^0 gives #NUM!, 0 to a negative power #DIV/0!.
    /// </summary>
    [Serializable]
    public class ExponentOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return "^"; }
        }

        /// <summary>
        /// Evaluates the operator with Excel's conversions and errors.
        /// </summary>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Arithmetic(arg0, arg1, (x, y) => x == 0.0 && y <= 0.0 ? (y == 0.0 ? CalcError.Number : CalcError.DivideByZero) : (object)Math.Pow(x, y));
        }
    }
}
