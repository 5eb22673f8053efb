namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Poisson")]
	[FpCategory("Statistical")]
	public class PoissonFunctionInfo : FunctionInfo {
		public override string Name { get { return "POISSON"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = Math.Truncate(FunctionHelper.ToDouble(args[0])), mean = FunctionHelper.ToDouble(args[1]);
				CalcMath.Check(x >= 0.0 && mean >= 0.0);
				if (FunctionHelper.ToBool(args[2])) {
					return CalcMath.GammaRegularized(x + 1.0, mean, true);
				}
				return mean == 0.0 ? (x == 0.0 ? 1.0 : 0.0) : Math.Exp(x * Math.Log(mean) - mean - CalcMath.GammaLn(x + 1.0));
			});
		}
	}
}
