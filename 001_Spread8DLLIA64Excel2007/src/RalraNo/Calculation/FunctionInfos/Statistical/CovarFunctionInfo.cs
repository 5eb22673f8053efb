namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Covar")]
	[FpCategory("Statistical")]
	public class CovarFunctionInfo : FunctionInfo {
		public override string Name { get { return "COVAR"; } }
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
				return CalcMath.CrossProducts(x, y)[2] / x.Count;
			});
		}
	}
}
