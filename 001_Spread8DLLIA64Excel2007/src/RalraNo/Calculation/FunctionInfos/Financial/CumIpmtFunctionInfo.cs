namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CumIpmt")]
	[FpCategory("Financial")]
	public class CumIpmtFunctionInfo : FunctionInfo {
		public override string Name { get { return "CUMIPMT"; } }
		public override int MinArgs { get { return 6; } }
		public override int MaxArgs { get { return 6; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double rate = FunctionHelper.ToDouble(args[0]), periods = FunctionHelper.ToDouble(args[1]), present = FunctionHelper.ToDouble(args[2]), start = Math.Truncate(FunctionHelper.ToDouble(args[3])), end = Math.Truncate(FunctionHelper.ToDouble(args[4]));
				int type = FunctionHelper.ToInt(args[5]);
				CalcMath.Check(rate > 0.0 && periods > 0.0 && present > 0.0 && start >= 1.0 && start <= end && end <= periods && (type == 0 || type == 1));
				double sum = 0.0;
				for (double period = start; period <= end; period++) {
					sum += CalcMath.InterestPayment(rate, period, periods, present, 0.0, type);
				}
				return sum;
			});
		}
	}
}
