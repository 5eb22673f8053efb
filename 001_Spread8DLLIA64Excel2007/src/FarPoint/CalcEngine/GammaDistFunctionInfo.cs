namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GammaDist")]
	[FpCategory("Statistical")]
	public class GammaDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GAMMADIST";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] <= 0.0 || x[2] <= 0.0 ? CalcError.Number : (object)(x[3] != 0.0 ? Distributions.GammaP(x[1], x[0] / x[2]) : Math.Pow(x[0], x[1] - 1.0) * Math.Exp(-x[0] / x[2] - x[1] * Math.Log(x[2]) - Distributions.GammaLn(x[1]))), 0.0, 0.0, 0.0, 0.0);
		}
	}
}
