namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Confidence")]
	[FpCategory("Statistical")]
	public class ConfidenceFunctionInfo : FunctionInfo {
		public override string Name { get { return "CONFIDENCE"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double alpha = FunctionHelper.ToDouble(args[0]), sigma = FunctionHelper.ToDouble(args[1]), n = Math.Truncate(FunctionHelper.ToDouble(args[2]));
				CalcMath.Check(alpha > 0.0 && alpha < 1.0 && sigma > 0.0 && n >= 1.0);
				return CalcMath.NormalInverse(1.0 - alpha / 2.0) * sigma / Math.Sqrt(n);
			});
		}
	}
}
