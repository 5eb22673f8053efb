/*
 * Computes sum-of-years'-digits depreciation for one period. Negative salvage, life under 1, or a
 * period outside (0, life] gives #NUM!. Unconvertible arguments give #VALUE!.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[FpCategory("Financial")]
	[ExcelFunction("Syd")]
	public class SydFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SYD";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override object Evaluate(object[] args) {
            try
            {
                double cost = CalcConvert.ToDouble(args[0]);
                double salvage = CalcConvert.ToDouble(args[1]);
                double life = CalcConvert.ToDouble(args[2]);
                double period = CalcConvert.ToDouble(args[3]);
                if ((salvage < 0.0) || ((life < 1.0) || ((period <= 0.0) || (period > life))))
                {
                    return CalcError.Number;
                }
                // Weight is (life − period + 1) ÷ (life(life+1)/2). For example, cost 10000,
                // salvage 1000, life 5 and period 1 give 9000 × 5 × 2 ÷ 30 = 3000. Period 5 gives
                // 600.
                return ((((cost - salvage) * (life - period + 1)) * 2.0) / (life * (life + 1.0)));
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
        }	
	}
}
