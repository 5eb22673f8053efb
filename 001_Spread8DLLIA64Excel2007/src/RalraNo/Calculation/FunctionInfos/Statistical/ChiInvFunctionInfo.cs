namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ChiInv")]
	[FpCategory("Statistical")]
	public class ChiInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "CHIINV"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]), df = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(p > 0.0 && p <= 1.0 && df >= 1.0 && df < 1E10);
				return CalcMath.Inverse(x => -CalcMath.GammaRegularized(df / 2.0, x / 2.0, true), -p, 0.0, 1.0);
			});
		}
	}
}
