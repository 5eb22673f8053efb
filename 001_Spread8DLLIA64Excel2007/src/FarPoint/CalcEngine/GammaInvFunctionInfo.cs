namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GammaInv")]
	[FpCategory("Statistical")]
	public class GammaInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GAMMAINV";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[0] >= 1.0 || x[1] <= 0.0 || x[2] <= 0.0 ? CalcError.Number : (object)(x[2] * Distributions.Inverse(t => Distributions.GammaP(x[1], t), x[0], 0.0, x[1])), 0.0, 0.0, 0.0);
		}
	}
}
