namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Prob")]
	[FpCategory("Statistical")]
	public class ProbFunctionInfo : FunctionInfo {
		public override string Name { get { return "PROB"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsReference(int i) {
			return i < 2;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> x = new List<double>(), p = new List<double>();
				CalcMath.Pairs(args[0], args[1], x, p);
				double lower = FunctionHelper.ToDouble(args[2]), upper = (e4.a(args, 3) ? FunctionHelper.ToDouble(args[3]) : lower), sum = 0.0, total = 0.0;
				for (int i = 0; i < x.Count; i++) {
					CalcMath.Check(p[i] >= 0.0 && p[i] <= 1.0);
					total += p[i];
					sum += x[i] >= lower && x[i] <= upper ? p[i] : 0.0;
				}
				CalcMath.Check(Math.Abs(total - 1.0) < 1E-10);
				return sum;
			});
		}
	}
}
