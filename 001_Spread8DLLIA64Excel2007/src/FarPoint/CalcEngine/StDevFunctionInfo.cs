/*
 * Implements STDEV. Aggregate is called with its flag set to false, where STDEVA passes true, and
 * Variance is called with true. A double variance is square-rooted, and any other Variance result,
 * such as an error, is returned unchanged.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("StDev")]
	[FpCategory("Statistical")]
	public class StDevFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "STDEV";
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
            return CalcHelper.Aggregate(args, false, v => CalcHelper.Variance(v, true) is double ? Math.Sqrt((double)CalcHelper.Variance(v, true)) : CalcHelper.Variance(v, true));
		}
	}
}
