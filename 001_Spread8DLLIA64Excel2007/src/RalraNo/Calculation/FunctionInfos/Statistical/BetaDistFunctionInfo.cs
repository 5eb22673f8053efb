namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BetaDist")]
	[FpCategory("Statistical")]
	public class BetaDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "BETADIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), alpha = FunctionHelper.ToDouble(args[1]), beta = FunctionHelper.ToDouble(args[2]), lower = (e4.a(args, 3) ? FunctionHelper.ToDouble(args[3]) : 0.0), upper = (e4.a(args, 4) ? FunctionHelper.ToDouble(args[4]) : 1.0);
				CalcMath.Check(alpha > 0.0 && beta > 0.0 && lower < upper && x >= lower && x <= upper);
				return CalcMath.BetaRegularized((x - lower) / (upper - lower), alpha, beta);
			});
		}
	}
}
