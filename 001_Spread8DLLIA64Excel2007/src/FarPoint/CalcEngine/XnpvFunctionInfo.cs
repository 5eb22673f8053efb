namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Xnpv")]
	[FpCategory("Financial")]
	public class XnpvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "XNPV";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i > 0;
		}
		public override object Evaluate(object[] args) {
            List<double> values = new List<double>();
            List<double> dates = new List<double>();
            double[] x = { 0.0 };
            CalcError error = CalcHelper.CollectPairs(args[1], args[2], values, dates) ?? CalcHelper.ToNumbers(args, x, 0);
            if (error != null || values.Count != CalcHelper.GetCount(args[1]) || dates.Exists(d => Math.Truncate(d) < Math.Truncate(dates[0])) || x[0] <= -1.0)
            {
                return error == null || error == CalcError.NotAvailable ? CalcError.Number : error;
            }
            Func<double, double> npv = rate => values.Select((v, i) => v / Math.Pow(1.0 + rate, (Math.Truncate(dates[i]) - Math.Truncate(dates[0])) / 365.0)).Sum();
            return CalcHelper.Result(npv(x[0]));
		}
	}
}
