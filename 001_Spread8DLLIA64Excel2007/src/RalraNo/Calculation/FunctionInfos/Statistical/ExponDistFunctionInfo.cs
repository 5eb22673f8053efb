namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ExponDist")]
	[FpCategory("Statistical")]
	public class ExponDistFunctionInfo : FunctionInfo {
		public override string Name { get { return "EXPONDIST"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), lambda = FunctionHelper.ToDouble(args[1]);
				CalcMath.Check(x >= 0.0 && lambda > 0.0);
				return FunctionHelper.ToBool(args[2]) ? 1.0 - Math.Exp(-lambda * x) : lambda * Math.Exp(-lambda * x);
			});
		}
	}
}
