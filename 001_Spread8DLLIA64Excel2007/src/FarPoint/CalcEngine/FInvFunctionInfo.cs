namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FInv")]
	[FpCategory("Statistical")]
	public class FInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FINV";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[0] > 1.0 || Math.Truncate(x[1]) < 1.0 || Math.Truncate(x[2]) < 1.0 ? CalcError.Number : (object)Distributions.Inverse(t => -Distributions.FDist(t, Math.Truncate(x[1]), Math.Truncate(x[2])), -x[0], 0.0, 1.0), 0.0, 0.0, 0.0);
		}
	}
}
