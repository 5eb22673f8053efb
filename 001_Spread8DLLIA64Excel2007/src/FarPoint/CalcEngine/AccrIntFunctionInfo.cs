namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("AccrInt")]
	[FpCategory("Financial")]
	public class AccrIntFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ACCRINT";
			}
		}
		public override int MinArgs {
			get {
				return 6;
			}
		}
		public override int MaxArgs {
			get {
				return 8;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i >= 6;
		}
		public override object Evaluate(object[] args) {
            double[] x = { 0.0, 0.0, 0.0, 0.0, 1000.0, 0.0, 0.0, 1.0 };
            CalcError error = CalcHelper.ToNumbers(args, x);
            if (error != null || x[3] <= 0.0 || x[4] <= 0.0)
            {
                return error ?? CalcError.Number;
            }
            return FinancialHelper.Security(x[7] == 0.0 && x[2] > x[1] ? x[1] : x[0], x[2], x[5], x[6], (s, m, f, b) => x[4] * x[3] * FinancialHelper.YearFrac(s, m, b));
		}
	}
}
