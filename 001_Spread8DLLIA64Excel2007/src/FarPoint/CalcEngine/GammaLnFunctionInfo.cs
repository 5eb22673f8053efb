namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GammaLn")]
	[FpCategory("Statistical")]
	public class GammaLnFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GAMMALN";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 ? CalcError.Number : (object)Distributions.GammaLn(x[0]), 0.0);
		}
	}
}
