namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("FvSchedule")]
	[FpCategory("Financial")]
	public class FvScheduleFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FVSCHEDULE";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsReference(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            List<double> rates = new List<double>();
            double principal;
            CalcError error = CalcHelper.ToNumber(args[0], out principal);
            for (int i = 0; error == null && i < CalcHelper.GetCount(args[1]); i++)
            {
                // numbers or blank cells; any other value is #VALUE!
                object value = CalcHelper.GetValueAt(args[1], i);
                double rate = 0.0;
                error = value is string || value is bool ? CalcError.Value : CalcHelper.ToNumber(value, out rate);
                rates.Add(rate);
            }
            return error ?? CalcHelper.Result(rates.Aggregate(principal, (value, rate) => value * (1.0 + rate)));
		}
	}
}
