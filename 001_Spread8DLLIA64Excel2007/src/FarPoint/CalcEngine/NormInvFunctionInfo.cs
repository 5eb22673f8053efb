namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormInv")]
	[FpCategory("Statistical")]
	public class NormInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NORMINV";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] >= 1.0 || x[2] <= 0.0 ? CalcError.Number : (object)(x[1] + x[2] * Distributions.NormSInv(x[0])), 0.0, 0.0, 0.0);
		}
	}
}
