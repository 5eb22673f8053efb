namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselY")]
	[FpCategory("Engineering")]
	public class BesselYFunctionInfo : FunctionInfo {
		public override string Name { get { return "BESSELY"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), n = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(n >= 0.0 && n < int.MaxValue);
				CalcMath.Check(x > 0.0);
				return CalcMath.BesselY(x, (int)n);
			});
		}
	}
}
