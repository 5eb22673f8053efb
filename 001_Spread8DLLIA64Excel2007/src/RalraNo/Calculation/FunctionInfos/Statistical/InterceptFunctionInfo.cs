namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Intercept")]
	[FpCategory("Statistical")]
	public class InterceptFunctionInfo : FunctionInfo {
		public override string Name { get { return "INTERCEPT"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> y = new List<double>(), x = new List<double>();
				CalcMath.Pairs(args[0], args[1], y, x);
				CalcMath.Check(x.Count > 0, CalcError.DivideByZero);
				double[] s = CalcMath.CrossProducts(x, y);
				CalcMath.Check(s[0] != 0.0, CalcError.DivideByZero);
				return CalcMath.Mean(y) - s[2] / s[0] * CalcMath.Mean(x);
			});
		}
	}
}
