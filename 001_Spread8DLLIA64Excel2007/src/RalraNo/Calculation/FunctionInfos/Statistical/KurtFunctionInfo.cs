namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Kurt")]
	[FpCategory("Statistical")]
	public class KurtFunctionInfo : FunctionInfo {
		public override string Name { get { return "KURT"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, false);
				double n = values.Count;
				CalcMath.Check(n >= 4.0, CalcError.DivideByZero);
				double variance = CalcMath.Variance(values, false);
				CalcMath.Check(variance != 0.0, CalcError.DivideByZero);
				return n * (n + 1.0) / ((n - 1.0) * (n - 2.0) * (n - 3.0)) * CalcMath.Moment(values, 4) / (variance * variance) - 3.0 * (n - 1.0) * (n - 1.0) / ((n - 2.0) * (n - 3.0));
			});
		}
	}
}
