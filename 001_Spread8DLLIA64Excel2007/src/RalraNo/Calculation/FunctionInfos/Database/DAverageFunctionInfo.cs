namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("DAverage")]
	[FpCategory("Database")]
	public class DAverageFunctionInfo : FunctionInfo {
		public override string Name { get { return "DAVERAGE"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(CalcMath.Database(args));
				CalcMath.Check(values.Count > 0, CalcError.DivideByZero);
				return CalcMath.Mean(values);
			});
		}
	}
}
