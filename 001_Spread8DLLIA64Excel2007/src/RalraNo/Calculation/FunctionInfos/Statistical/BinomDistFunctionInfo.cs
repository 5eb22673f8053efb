namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BinomDist")]
	[FpCategory("Statistical")]
	public class BinomDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "BINOMDIST"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double k = Math.Truncate(FunctionHelper.ToDouble(args[0])), n = Math.Truncate(FunctionHelper.ToDouble(args[1])), p = FunctionHelper.ToDouble(args[2]);
				bool cumulative = FunctionHelper.ToBool(args[3]);
				CalcMath.Check(k >= 0.0 && k <= n && p >= 0.0 && p <= 1.0);
				if (!cumulative) {
					return CalcMath.BinomialPmf(k, n, p);
				}
				return k == n ? 1.0 : CalcMath.BetaRegularized(1.0 - p, n - k, k + 1.0);
			});
		}
	}
}
