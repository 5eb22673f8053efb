namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("AverageA")]
	[FpCategory("Statistical")]
	public class AverageAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "AVERAGEA";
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
            return CalcHelper.Aggregate(args, true, v => CalcHelper.Average(v));
		}
	}
}
