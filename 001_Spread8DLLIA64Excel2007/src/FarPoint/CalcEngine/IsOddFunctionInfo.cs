/*
 * Reports whether a number is odd, ignoring its sign and fraction. Arguments that CalcConvert
 * cannot turn into a double give #VALUE!.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsOdd")]
    [FpCategory("Information")]
	public class IsOddFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISODD";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            try
            {
                double number = CalcConvert.ToDouble(args[0]);
                // For example, -3.7 becomes 3.7, then 3, then 3 % 2 = 1, which gives true. A value
                // of 0.5 truncates to 0, which gives false.
                return ((Math.Truncate(Math.Abs(number)) % 2.0) != 0.0);
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}
	}
}
