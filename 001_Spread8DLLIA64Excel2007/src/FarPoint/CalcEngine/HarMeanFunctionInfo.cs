namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("HarMean")]
	[FpCategory("Statistical")]
	public class HarMeanFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "HARMEAN";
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
            return CalcHelper.Aggregate(args, false, v => v.Count == 0 || v.Any(x => x <= 0.0) ? CalcError.Number : (object)(v.Count / v.Sum(x => 1.0 / x)));
		}
	}
}
