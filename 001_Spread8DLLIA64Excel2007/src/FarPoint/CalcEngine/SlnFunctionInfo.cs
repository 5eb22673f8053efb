/*
 * Computes straight-line depreciation per period as (cost − salvage) ÷ life. A zero life gives
 * #DIV/0!, and unconvertible arguments give #VALUE!. Negative values are not rejected.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[FpCategory("Financial")]
	[ExcelFunction("Sln")]
	public class SlnFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SLN";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args) {
            try
            {
                double cost = CalcConvert.ToDouble(args[0]);
                double salvage = CalcConvert.ToDouble(args[1]);
                double life = CalcConvert.ToDouble(args[2]);
                if (life == 0)
                {
                    return CalcError.DivideByZero;
                }
                // For example, cost 10000, salvage 1000 and life 5 give 9000 ÷ 5 = 1800.
                return ((cost - salvage) / life);
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}
	}
}
