namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Xirr")]
	[FpCategory("Financial")]
	public class XirrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "XIRR";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i < 2;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            List<double> values = new List<double>();
            List<double> dates = new List<double>();
            double[] x = { 0.1 };
            CalcError error = CalcHelper.CollectPairs(args[0], args[1], values, dates) ?? CalcHelper.ToNumbers(args, x, 2);
            if (error != null || values.Count != CalcHelper.GetCount(args[0]) || dates.Exists(d => Math.Truncate(d) < Math.Truncate(dates[0])) || !values.Exists(v => v > 0.0) || !values.Exists(v => v < 0.0))
            {
                return error == null || error == CalcError.NotAvailable ? CalcError.Number : error;
            }
            Func<double, double> npv = rate => values.Select((v, i) => v / Math.Pow(1.0 + rate, (Math.Truncate(dates[i]) - Math.Truncate(dates[0])) / 365.0)).Sum();
            return CalcHelper.Result(FinancialHelper.Solve(npv, x[0]));
		}
	}
}
