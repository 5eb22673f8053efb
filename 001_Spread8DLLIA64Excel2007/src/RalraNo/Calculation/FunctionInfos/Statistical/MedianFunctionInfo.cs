namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Median")]
	[FpCategory("Statistical")]
	public class MedianFunctionInfo : FunctionInfo {
		public override string Name { get { return "MEDIAN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Percentile(CalcMath.Numbers(args, 0, false), 0.5);
			});
		}
	}
}
