/*
 * Implements CONFIDENCE from alpha, a standard deviation and a sample size, as NormSInv(1 - alpha
 * / 2) * sd / sqrt(trunc(size)).
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Confidence")]
	[FpCategory("Statistical")]
	public class ConfidenceFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "CONFIDENCE";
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
            // Alpha must lie strictly between 0 and 1, the deviation must be positive, and the
            // size must be at least 1; otherwise the result is #NUM. For example, alpha 0.05 uses
            // NormSInv(0.975), and a size of 1.9 passes the check and truncates to 1.
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] >= 1.0 || x[1] <= 0.0 || x[2] < 1.0 ? CalcError.Number : (object)(Distributions.NormSInv(1.0 - x[0] / 2.0) * x[1] / Math.Sqrt(Math.Truncate(x[2]))), 0.0, 0.0, 0.0);
		}
	}
}
