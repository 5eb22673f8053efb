namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Skew")]
	[FpCategory("Statistical")]
	public class SkewFunctionInfo : FunctionInfo {
		public override string Name { get { return "SKEW"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, false);
				double n = values.Count;
				CalcMath.Check(n >= 3.0, CalcError.DivideByZero);
				double deviation = Math.Sqrt(CalcMath.Variance(values, false));
				CalcMath.Check(deviation != 0.0, CalcError.DivideByZero);
				return n / ((n - 1.0) * (n - 2.0)) * CalcMath.Moment(values, 3) / Math.Pow(deviation, 3.0);
			});
		}
	}
}
