namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Weibull")]
	[FpCategory("Statistical")]
	public class WeibullFunctionInfo : FunctionInfo {
		public override string Name { get { return "WEIBULL"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), alpha = FunctionHelper.ToDouble(args[1]), beta = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(x >= 0.0 && alpha > 0.0 && beta > 0.0);
				double power = Math.Pow(x / beta, alpha);
				return FunctionHelper.ToBool(args[3]) ? 1.0 - Math.Exp(-power) : alpha / beta * Math.Pow(x / beta, alpha - 1.0) * Math.Exp(-power);
			});
		}
	}
}
