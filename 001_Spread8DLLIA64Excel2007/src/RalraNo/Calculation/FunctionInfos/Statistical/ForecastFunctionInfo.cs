namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Forecast")]
	[FpCategory("Statistical")]
	public class ForecastFunctionInfo : FunctionInfo {
		public override string Name { get { return "FORECAST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i > 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]);
				List<double> knownY = new List<double>(), knownX = new List<double>();
				CalcMath.Pairs(args[1], args[2], knownY, knownX);
				CalcMath.Check(knownX.Count > 0, CalcError.DivideByZero);
				double[] s = CalcMath.CrossProducts(knownX, knownY);
				CalcMath.Check(s[0] != 0.0, CalcError.DivideByZero);
				return CalcMath.Mean(knownY) + s[2] / s[0] * (x - CalcMath.Mean(knownX));
			});
		}
	}
}
