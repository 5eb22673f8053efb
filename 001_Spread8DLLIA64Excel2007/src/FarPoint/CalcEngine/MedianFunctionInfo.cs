namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Median")]
	[FpCategory("Statistical")]
	public class MedianFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MEDIAN";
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
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 ? CalcError.Number : (object)CalcHelper.Percentile(v, 0.5));
		}
	}
}
