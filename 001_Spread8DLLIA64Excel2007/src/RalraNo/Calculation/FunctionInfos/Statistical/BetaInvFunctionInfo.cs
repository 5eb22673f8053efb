namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BetaInv")]
	[FpCategory("Statistical")]
	public class BetaInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "BETAINV"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 3;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]), alpha = FunctionHelper.ToDouble(args[1]), beta = FunctionHelper.ToDouble(args[2]), lower = (e4.a(args, 3) ? FunctionHelper.ToDouble(args[3]) : 0.0), upper = (e4.a(args, 4) ? FunctionHelper.ToDouble(args[4]) : 1.0);
				CalcMath.Check(p > 0.0 && p <= 1.0 && alpha > 0.0 && beta > 0.0 && lower < upper);
				return lower + (upper - lower) * CalcMath.Inverse(x => CalcMath.BetaRegularized(x, alpha, beta), p, 0.0, 1.0);
			});
		}
	}
}
