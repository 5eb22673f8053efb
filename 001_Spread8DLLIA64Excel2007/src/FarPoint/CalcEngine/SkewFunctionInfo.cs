/*
 * Implements SKEW over up to 255 arguments, all of which may be references. With n values and
 * sample variance s², the result is n/((n-1)(n-2)) times SumDeviations, given a function that
 * divides its input by s and cubes it.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Skew")]
	[FpCategory("Statistical")]
	public class SkewFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SKEW";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            // Fewer than three values, or a variance of zero, would put a zero in a divisor, so
            // the divide-by-zero error is returned before the formula runs.
            return CalcHelper.Aggregate(args, false, v => v.Count < 3 || (double)CalcHelper.Variance(v, true) == 0.0 ? CalcError.DivideByZero : (object)(v.Count / ((v.Count - 1.0) * (v.Count - 2.0)) * CalcHelper.SumDeviations(v, x => Math.Pow(x / Math.Sqrt((double)CalcHelper.Variance(v, true)), 3.0))));
		}
	}
}
