/*
 * Implements TINV(probability, degrees). The probability must lie in (0, 1] and the truncated
 * degrees must be at least 1, or the number error is returned.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TInv")]
	[FpCategory("Statistical")]
	public class TInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TINV";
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
            // Distributions.Inverse finds t in [0, 1] where BetaI(t, df/2, 0.5) equals p. Solving
            // t = df/(df + x²) for x then gives sqrt(df * (1/t - 1)).
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] > 1.0 || Math.Truncate(x[1]) < 1.0 ? CalcError.Number : (object)Math.Sqrt(Math.Truncate(x[1]) * (1.0 / Distributions.Inverse(t => Distributions.BetaI(t, Math.Truncate(x[1]) / 2.0, 0.5), x[0], 0.0, 1.0) - 1.0)), 0.0, 0.0);
		}
	}
}
