namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Standardize")]
	[FpCategory("Statistical")]
	public class StandardizeFunctionInfo : FunctionInfo {
		public override string Name { get { return "STANDARDIZE"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), mean = FunctionHelper.ToDouble(args[1]), sigma = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(sigma > 0.0);
				return (x - mean) / sigma;
			});
		}
	}
}
