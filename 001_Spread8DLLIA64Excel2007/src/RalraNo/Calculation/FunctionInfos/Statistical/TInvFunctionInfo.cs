namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TInv")]
	[FpCategory("Statistical")]
	public class TInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "TINV"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]), df = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(p > 0.0 && p <= 1.0 && df >= 1.0 && df < 1E10);
				return CalcMath.Inverse(t => -CalcMath.StudentTail(t, df, 2), -p, 0.0, 1.0);
			});
		}
	}
}
