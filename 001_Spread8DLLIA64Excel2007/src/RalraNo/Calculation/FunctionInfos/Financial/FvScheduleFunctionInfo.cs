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
            CalcError error = CalcHelper.ToNumber(args[0], out principal) ?? CalcHelper.CollectNumbers(args, 1, rates, false, false);
            return error ?? CalcHelper.Result(rates.Aggregate(principal, (value, rate) => value * (1.0 + rate)));
		}
	}
}
