namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Multinomial")]
	[FpCategory("Mathematical")]
	public class MultinomialFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MULTINOMIAL";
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
            return CalcHelper.Aggregate(args, false, v => v.Any(x => x < 0.0) ? CalcError.Number : (object)CalcHelper.Multinomial(v));
		}
	}
}
