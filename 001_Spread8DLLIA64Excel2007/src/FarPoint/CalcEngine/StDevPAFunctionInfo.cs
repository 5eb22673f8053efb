/*
 * Implements STDEVPA. Aggregate is called with its flag set to true, and Variance is called with
 * false, unlike STDEVA. A double variance is square-rooted, and any other Variance result is
 * returned unchanged.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("StDevPA")]
	[FpCategory("Statistical")]
	public class StDevPAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "STDEVPA";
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
            return CalcHelper.Aggregate(args, true, v => CalcHelper.Variance(v, false) is double ? Math.Sqrt((double)CalcHelper.Variance(v, false)) : CalcHelper.Variance(v, false));
		}
	}
}
