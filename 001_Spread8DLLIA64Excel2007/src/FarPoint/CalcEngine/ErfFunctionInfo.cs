namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Erf")]
	[FpCategory("Statistical")]
	public class ErfFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ERF";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] < 0.0 ? CalcError.Number : (object)(ArgumentHelper.IsGiven(args, 1) ? Distributions.Erf(x[1]) - Distributions.Erf(x[0]) : Distributions.Erf(x[0])), 0.0, 0.0);
		}
	}
}
