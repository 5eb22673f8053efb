namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("StEyx")]
	[FpCategory("Statistical")]
	public class StEyxFunctionInfo : FunctionInfo {
		public override string Name { get { return "STEYX"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> y = new List<double>(), x = new List<double>();
				CalcMath.Pairs(args[0], args[1], y, x);
				CalcMath.Check(x.Count >= 3, CalcError.DivideByZero);
				double[] s = CalcMath.CrossProducts(x, y);
				CalcMath.Check(s[0] != 0.0, CalcError.DivideByZero);
				return Math.Sqrt((s[1] - s[2] * s[2] / s[0]) / (x.Count - 2));
			});
		}
	}
}
