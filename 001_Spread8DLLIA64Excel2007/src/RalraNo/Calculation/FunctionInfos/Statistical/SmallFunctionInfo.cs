namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Small")]
	[FpCategory("Statistical")]
	public class SmallFunctionInfo : FunctionInfo {
		public override string Name { get { return "SMALL"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				List<double> values = CalcMath.Numbers(args[0]);
				double k = Math.Ceiling(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(k >= 1.0 && k <= values.Count);
				values.Sort();
				return values[(int)k - 1];
			});
		}
	}
}
