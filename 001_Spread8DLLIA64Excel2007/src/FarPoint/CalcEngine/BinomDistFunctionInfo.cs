/*
 * Evaluates BINOMDIST from four numeric arguments, summing binomial terms when a cumulative result
 * is asked for.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("BinomDist")]
	[FpCategory("Statistical")]
	public class BinomDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BINOMDIST";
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
            // Successes and trials are truncated; negative successes, more successes than trials,
            // or a probability outside 0 to 1 gives #NUM!. A nonzero fourth argument sums k = 0
            // through successes (2 gives Range(0, 3): 0, 1, 2); otherwise only k = successes is
            // taken.
            return CalcHelper.Number(args, x => Math.Truncate(x[0]) < 0.0 || Math.Truncate(x[0]) > Math.Truncate(x[1]) || x[2] < 0.0 || x[2] > 1.0 ? CalcError.Number : (object)Enumerable.Range(x[3] != 0.0 ? 0 : (int)Math.Truncate(x[0]), x[3] != 0.0 ? (int)Math.Truncate(x[0]) + 1 : 1).Sum(k => Distributions.Binomial(k, Math.Truncate(x[1]), x[2])), 0.0, 0.0, 0.0, 0.0);
		}
	}
}
