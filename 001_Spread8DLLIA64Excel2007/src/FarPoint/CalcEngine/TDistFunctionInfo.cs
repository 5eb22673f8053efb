/*
 * Implements TDIST(x, degrees, tails), with degrees and tails truncated. A negative x, fewer than
 * one degree, or tails other than 1 or 2 gives the number error. Otherwise the result is tails *
 * 0.5 * BetaI(df/(df + x²), df/2, 0.5).
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TDist")]
	[FpCategory("Statistical")]
	public class TDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TDIST";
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
            return CalcHelper.Number(args, x => x[0] < 0.0 || Math.Truncate(x[1]) < 1.0 || (Math.Truncate(x[2]) != 1.0 && Math.Truncate(x[2]) != 2.0) ? CalcError.Number : (object)(Math.Truncate(x[2]) * 0.5 * Distributions.BetaI(Math.Truncate(x[1]) / (Math.Truncate(x[1]) + x[0] * x[0]), Math.Truncate(x[1]) / 2.0, 0.5)), 0.0, 0.0, 0.0);
		}
	}
}
