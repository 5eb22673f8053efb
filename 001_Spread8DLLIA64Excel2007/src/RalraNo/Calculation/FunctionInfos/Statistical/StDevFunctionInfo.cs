namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("StDev")]
	[FpCategory("Statistical")]
	public class StDevFunctionInfo : FunctionInfo {
		public override string Name { get { return "STDEV"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return Math.Sqrt(CalcMath.Variance(CalcMath.Numbers(args, 0, false), false));
			});
		}
	}
}
