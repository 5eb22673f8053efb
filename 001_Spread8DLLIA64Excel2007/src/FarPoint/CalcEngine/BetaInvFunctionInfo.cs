namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BetaInv")]
	[FpCategory("Statistical")]
	public class BetaInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "BETAINV";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 5;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i >= 3;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] > 1.0 || x[1] <= 0.0 || x[2] <= 0.0 || x[3] >= x[4] ? CalcError.Number : (object)(x[3] + (x[4] - x[3]) * Distributions.Inverse(t => Distributions.BetaI(t, x[1], x[2]), x[0], 0.0, 1.0)), 0.0, 0.0, 0.0, 0.0, 1.0);
		}
	}
}
