namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("FTest")]
	[FpCategory("Statistical")]
	public class FTestFunctionInfo : FunctionInfo {
		public override string Name { get { return "FTEST"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> first = CalcMath.Numbers(args[0]), second = CalcMath.Numbers(args[1]);
				double v1 = CalcMath.Variance(first, false), v2 = CalcMath.Variance(second, false);
				CalcMath.Check(v1 != 0.0 && v2 != 0.0, CalcError.DivideByZero);
				double p = CalcMath.FTail(v1 / v2, first.Count - 1, second.Count - 1);
				return 2.0 * Math.Min(p, 1.0 - p);
			});
		}
	}
}
