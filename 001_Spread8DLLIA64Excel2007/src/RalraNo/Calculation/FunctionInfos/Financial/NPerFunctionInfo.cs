namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NPer")]
	[FpCategory("Financial")]
	public class NPerFunctionInfo : FunctionInfo {
		public override string Name { get { return "NPER"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double rate = FunctionHelper.ToDouble(args[0]), payment = FunctionHelper.ToDouble(args[1]), present = FunctionHelper.ToDouble(args[2]), future = (e4.a(args, 3) ? FunctionHelper.ToDouble(args[3]) : 0.0);
				double due = payment * (1.0 + rate * CalcMath.PaymentType(args, 4));
				if (rate == 0.0) {
					CalcMath.Check(payment != 0.0);
					return -(present + future) / payment;
				}
				return Math.Log((due - future * rate) / (due + present * rate)) / Math.Log(1.0 + rate);
			});
		}
	}
}
