namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GammaDist")]
	[FpCategory("Statistical")]
	public class GammaDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "GAMMADIST"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), alpha = FunctionHelper.ToDouble(args[1]), beta = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(x >= 0.0 && alpha > 0.0 && beta > 0.0);
				if (FunctionHelper.ToBool(args[3])) {
					return CalcMath.GammaRegularized(alpha, x / beta, false);
				}
				return Math.Pow(x, alpha - 1.0) * Math.Exp(-x / beta - alpha * Math.Log(beta) - CalcMath.GammaLn(alpha));
			});
		}
	}
}
