namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Kurt")]
	[FpCategory("Statistical")]
	public class KurtFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "KURT";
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
            return CalcHelper.Aggregate(args, false, v => v.Count < 4 || (double)CalcHelper.Variance(v, true) == 0.0 ? CalcError.DivideByZero : (object)(v.Count * (v.Count + 1.0) / ((v.Count - 1.0) * (v.Count - 2.0) * (v.Count - 3.0)) * CalcHelper.SumDeviations(v, x => Math.Pow(x * x / (double)CalcHelper.Variance(v, true), 2.0)) - 3.0 * (v.Count - 1.0) * (v.Count - 1.0) / ((v.Count - 2.0) * (v.Count - 3.0))));
		}
	}
}
