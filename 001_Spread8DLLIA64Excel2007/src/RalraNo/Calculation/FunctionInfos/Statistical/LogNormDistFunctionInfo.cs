namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("LogNormDist")]
	[FpCategory("Statistical")]
	public class LogNormDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "LOGNORMDIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), mean = FunctionHelper.ToDouble(args[1]), sigma = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(x > 0.0 && sigma > 0.0);
				return CalcMath.NormalCdf((Math.Log(x) - mean) / sigma);
			});
		}
	}
}
