namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Ipmt")]
	[FpCategory("Financial")]
	public class IpmtFunctionInfo : FunctionInfo {
		public override string Name { get { return "IPMT"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 6; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 4;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double period = FunctionHelper.ToDouble(args[1]), periods = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(period >= 1.0 && period <= periods);
				return CalcMath.InterestPayment(FunctionHelper.ToDouble(args[0]), period, periods, FunctionHelper.ToDouble(args[3]), (e4.a(args, 4) ? FunctionHelper.ToDouble(args[4]) : 0.0), CalcMath.PaymentType(args, 5));
			});
		}
	}
}
