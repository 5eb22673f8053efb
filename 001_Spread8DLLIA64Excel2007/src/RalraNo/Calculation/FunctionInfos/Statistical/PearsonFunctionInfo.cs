namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Pearson")]
	[FpCategory("Statistical")]
	public class PearsonFunctionInfo : FunctionInfo {
		public override string Name { get { return "PEARSON"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> x = new List<double>(), y = new List<double>();
				CalcMath.Pairs(args[0], args[1], x, y);
				CalcMath.Check(x.Count > 0, CalcError.DivideByZero);
				double[] s = CalcMath.CrossProducts(x, y);
				CalcMath.Check(s[0] != 0.0 && s[1] != 0.0, CalcError.DivideByZero);
				return s[2] / Math.Sqrt(s[0] * s[1]);
			});
		}
	}
}
