namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormSInv")]
	[FpCategory("Statistical")]
	public class NormSInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NORMSINV";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] >= 1.0 ? CalcError.Number : (object)Distributions.NormSInv(x[0]), 0.0);
		}
	}
}
