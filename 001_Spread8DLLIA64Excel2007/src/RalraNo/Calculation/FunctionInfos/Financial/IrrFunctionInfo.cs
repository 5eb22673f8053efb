namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Irr")]
	[FpCategory("Financial")]
	public class IrrFunctionInfo : FunctionInfo {
		public override string Name { get { return "IRR"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args[0]);
				CalcMath.CheckSigns(values);
				return CalcMath.Root(rate => CalcMath.Npv(rate, values), (e4.a(args, 1) ? FunctionHelper.ToDouble(args[1]) : 0.1));
			});
		}
	}
}
