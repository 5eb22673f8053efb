namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormDist")]
	[FpCategory("Statistical")]
	public class NormDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "NORMDIST"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), mean = FunctionHelper.ToDouble(args[1]), sigma = FunctionHelper.ToDouble(args[2]);
				CalcMath.Check(sigma > 0.0);
				double z = (x - mean) / sigma;
				return FunctionHelper.ToBool(args[3]) ? CalcMath.NormalCdf(z) : CalcMath.NormalPdf(z) / sigma;
			});
		}
	}
}
