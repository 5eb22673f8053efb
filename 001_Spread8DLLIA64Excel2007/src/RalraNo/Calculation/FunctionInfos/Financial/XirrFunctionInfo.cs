namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Xirr")]
	[FpCategory("Financial")]
	public class XirrFunctionInfo : FunctionInfo {
		public override string Name { get { return "XIRR"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i < 2;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> flows = new List<double>(), days = new List<double>();
				CalcMath.CashFlows(args[0], args[1], flows, days);
				CalcMath.CheckSigns(flows);
				return CalcMath.Root(rate => CalcMath.Xnpv(rate, flows, days), (e4.a(args, 2) ? FunctionHelper.ToDouble(args[2]) : 0.1));
			});
		}
	}
}
