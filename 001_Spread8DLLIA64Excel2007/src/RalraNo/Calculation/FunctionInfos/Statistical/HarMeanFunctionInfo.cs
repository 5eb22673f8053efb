namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("HarMean")]
	[FpCategory("Statistical")]
	public class HarMeanFunctionInfo : FunctionInfo {
		public override string Name { get { return "HARMEAN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, false);
				CalcMath.Check(values.Count > 0);
				double sum = 0.0;
				foreach (double value in values) {
					CalcMath.Check(value > 0.0);
					sum += 1.0 / value;
				}
				return values.Count / sum;
			});
		}
	}
}
