namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("BesselK")]
	[FpCategory("Engineering")]
	public class BesselKFunctionInfo : FunctionInfo {
		public override string Name { get { return "BESSELK"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double x = FunctionHelper.ToDouble(args[0]), n = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(n >= 0.0 && n < int.MaxValue);
				CalcMath.Check(x > 0.0);
				return CalcMath.BesselK(x, (int)n);
			});
		}
	}
}
