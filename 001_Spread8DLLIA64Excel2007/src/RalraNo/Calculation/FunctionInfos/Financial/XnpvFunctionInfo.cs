namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Xnpv")]
	[FpCategory("Financial")]
	public class XnpvFunctionInfo : FunctionInfo {
		public override string Name { get { return "XNPV"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i > 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> flows = new List<double>(), days = new List<double>();
				CalcMath.CashFlows(args[1], args[2], flows, days);
				return CalcMath.Xnpv(FunctionHelper.ToDouble(args[0]), flows, days);
			});
		}
	}
}
