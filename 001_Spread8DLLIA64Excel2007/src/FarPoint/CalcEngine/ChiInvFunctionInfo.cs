/*
 * Computes CHIINV by numerically inverting the same GammaQ expression that CHIDIST uses. The
 * probability must lie in (0, 1], and the truncated degrees of freedom must be at least 1 and at
 * most 1E10; anything else gives #NUM.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ChiInv")]
	[FpCategory("Statistical")]
	public class ChiInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "CHIINV";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override object Evaluate(object[] args) {
            // The function and the target are both negated, so the t that Distributions.Inverse
            // finds still satisfies GammaQ(df / 2, t / 2) = p. The values 0.0 and the truncated df
            // are passed on as its last two arguments.
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] > 1.0 || Math.Truncate(x[1]) < 1.0 || x[1] > 1E10 ? CalcError.Number : (object)Distributions.Inverse(t => -Distributions.GammaQ(Math.Truncate(x[1]) / 2.0, t / 2.0), -x[0], 0.0, Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
