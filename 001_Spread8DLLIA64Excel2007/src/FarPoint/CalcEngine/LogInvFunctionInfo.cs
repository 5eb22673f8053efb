namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("LogInv")]
	[FpCategory("Statistical")]
	public class LogInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LOGINV";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] >= 1.0 || x[2] <= 0.0 ? CalcError.Number : (object)Math.Exp(x[1] + x[2] * Distributions.NormSInv(x[0])), 0.0, 0.0, 0.0);
		}
	}
}
