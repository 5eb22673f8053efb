namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ChiDist")]
	[FpCategory("Statistical")]
	public class ChiDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "CHIDIST"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), df = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(x >= 0.0 && df >= 1.0 && df < 1E10);
				return CalcMath.GammaRegularized(df / 2.0, x / 2.0, true);
			});
		}
	}
}
