namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GammaInv")]
	[FpCategory("Statistical")]
	public class GammaInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "GAMMAINV"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]), alpha = FunctionHelper.ToDouble(args[1]), beta = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(p >= 0.0 && p < 1.0 && alpha > 0.0 && beta > 0.0);
				return beta * CalcMath.Inverse(x => CalcMath.GammaRegularized(alpha, x, false), p, 0.0, 1.0);
			});
		}
	}
}
