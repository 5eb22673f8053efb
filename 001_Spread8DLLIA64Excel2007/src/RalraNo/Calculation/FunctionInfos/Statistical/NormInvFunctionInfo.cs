namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormInv")]
	[FpCategory("Statistical")]
	public class NormInvFunctionInfo : FunctionInfo {
		public override string Name { get { return "NORMINV"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double p = FunctionHelper.ToDouble(args[0]), mean = FunctionHelper.ToDouble(args[1]), sigma = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(p > 0.0 && p < 1.0 && sigma > 0.0);
				return mean + sigma * CalcMath.NormalInverse(p);
			});
		}
	}
}
