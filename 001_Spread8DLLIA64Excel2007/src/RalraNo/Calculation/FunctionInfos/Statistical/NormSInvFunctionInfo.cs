namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormSInv")]
	[FpCategory("Statistical")]
	public class NormSInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "NORMSINV"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]);
				CalcMath.Check(p > 0.0 && p < 1.0);
				return CalcMath.NormalInverse(p);
			});
		}
	}
}
