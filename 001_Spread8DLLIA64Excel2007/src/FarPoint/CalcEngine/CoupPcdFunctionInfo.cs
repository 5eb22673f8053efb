namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CoupPcd")]
	[FpCategory("Financial")]
	public class CoupPcdFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUPPCD";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i >= 3;
		}
		public override object Evaluate(object[] args) {
            double[] x = { 0.0, 0.0, 0.0, 0.0 };
            CalcError error = CalcHelper.ToNumbers(args, x);
            if (error != null)
            {
                return error;
            }
            return FinancialHelper.Security(x[0], x[1], x[2], x[3], (s, m, f, b) => (object)FinancialMath.PreviousCouponDate(s, m, f));
		}
	}
}
