namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Percentile")]
	[FpCategory("Statistical")]
	public class PercentileFunctionInfo : FunctionInfo {
		public override string Name { get { return "PERCENTILE"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Percentile(CalcMath.Numbers(args[0]), FunctionHelper.ToDouble(args[1]));
			});
		}
	}
}
