namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselJ")]
	[FpCategory("Engineering")]
	public class BesselJFunctionInfo : FunctionInfo {
		public override string Name { get { return "BESSELJ"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), n = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(n >= 0.0 && n < int.MaxValue);
				return CalcMath.BesselJ(x, (int)n, false);
			});
		}
	}
}
