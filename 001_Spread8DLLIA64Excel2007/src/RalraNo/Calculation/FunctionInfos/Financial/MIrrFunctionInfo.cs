namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("MIrr")]
	[FpCategory("Financial")]
	public class MIrrFunctionInfo : FunctionInfo {
		public override string Name { get { return "MIRR"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args[0]);
				double finance = FunctionHelper.ToDouble(args[1]), reinvest = FunctionHelper.ToDouble(args[2]), positive = 0.0, negative = 0.0;
				int n = values.Count;
				for (int i = 0; i < n; i++) {
					positive += values[i] > 0.0 ? values[i] * Math.Pow(1.0 + reinvest, n - 1 - i) : 0.0;
					negative += values[i] < 0.0 ? values[i] / Math.Pow(1.0 + finance, i) : 0.0;
				}
				CalcMath.Check(positive != 0.0 && negative != 0.0, CalcError.DivideByZero);
				return Math.Pow(-positive / negative, 1.0 / (n - 1)) - 1.0;
			});
		}
	}
}
