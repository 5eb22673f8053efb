namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("PercentRank")]
	[FpCategory("Statistical")]
	public class PercentRankFunctionInfo : FunctionInfo {
		public override string Name { get { return "PERCENTRANK"; } }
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
				double x = FunctionHelper.ToDouble(args[1]), digits = e4.a(args, 2) ? Math.Truncate(FunctionHelper.ToDouble(args[2])) : 3.0;
				CalcMath.Check(digits >= 1.0 && values.Count > 0);
				values.Sort();
				int n = values.Count;
				CalcMath.Check(x >= values[0] && x <= values[n - 1], CalcError.NotAvailable);
				int below = values.FindAll(v => v < x).Count;
				double rank = n == 1 ? 1.0 : values.Contains(x) ? below / (n - 1.0) : (below - 1 + (x - values[below - 1]) / (values[below] - values[below - 1])) / (n - 1.0);
				double scale = Math.Pow(10.0, digits);
				return Math.Floor(rank * scale * (1.0 + 1E-14)) / scale;
			});
		}
	}
}
