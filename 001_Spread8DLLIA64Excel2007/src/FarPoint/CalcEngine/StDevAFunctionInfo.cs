/*
 * Implements STDEVA. Aggregate is called with its flag set to true, where STDEV passes false, and
 * Variance is called with true. A double variance is square-rooted, and any other Variance result
 * is returned unchanged.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("StDevA")]
	[FpCategory("Statistical")]
	public class StDevAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "STDEVA";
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
            return CalcHelper.Aggregate(args, true, v => CalcHelper.Variance(v, true) is double ? Math.Sqrt((double)CalcHelper.Variance(v, true)) : CalcHelper.Variance(v, true));
		}
	}
}
