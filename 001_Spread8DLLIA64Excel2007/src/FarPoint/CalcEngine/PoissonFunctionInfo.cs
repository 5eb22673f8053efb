namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Poisson")]
	[FpCategory("Statistical")]
	public class PoissonFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "POISSON";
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
            return CalcHelper.Number(args, x => Math.Truncate(x[0]) < 0.0 || x[1] < 0.0 ? CalcError.Number : (object)(x[2] != 0.0 ? Distributions.GammaQ(Math.Truncate(x[0]) + 1.0, x[1]) : (x[1] == 0.0 ? (Math.Truncate(x[0]) == 0.0 ? 1.0 : 0.0) : Math.Exp(Math.Truncate(x[0]) * Math.Log(x[1]) - x[1] - Distributions.GammaLn(Math.Truncate(x[0]) + 1.0)))), 0.0, 0.0, 0.0);
		}
	}
}
