namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("ZTest")]
	[FpCategory("Statistical")]
	public class ZTestFunctionInfo : FunctionInfo {
		public override string Name { get { return "ZTEST"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args[0]);
				double x = FunctionHelper.ToDouble(args[1]);
				CalcMath.Check(values.Count > 0, CalcError.NotAvailable);
				double sigma = e4.a(args, 2) ? FunctionHelper.ToDouble(args[2]) : Math.Sqrt(CalcMath.Variance(values, false));
				CalcMath.Check(sigma != 0.0, CalcError.DivideByZero);
				return 1.0 - CalcMath.NormalCdf((CalcMath.Mean(values) - x) / (sigma / Math.Sqrt(values.Count)));
			});
		}
	}
}
