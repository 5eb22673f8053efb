namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("AverageIfs")]
	[FpCategory("Statistical")]
	public class AverageIfsFunctionInfo : FunctionInfo {
		public override string Name { get { return "AVERAGEIFS"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return i % 2 == 0 || i == 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return false;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(CalcMath.Matching(args, 1, args[0]));
				CalcMath.Check(values.Count > 0, CalcError.DivideByZero);
				return CalcMath.Mean(values);
			});
		}
	}
}
