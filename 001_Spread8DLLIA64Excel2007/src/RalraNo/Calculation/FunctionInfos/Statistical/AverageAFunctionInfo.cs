namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("AverageA")]
	[FpCategory("Statistical")]
	public class AverageAFunctionInfo : FunctionInfo {
		public override string Name { get { return "AVERAGEA"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args, 0, true);
				CalcMath.Check(values.Count > 0, CalcError.DivideByZero);
				return CalcMath.Mean(values);
			});
		}
	}
}
