namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Quartile")]
	[FpCategory("Statistical")]
	public class QuartileFunctionInfo : FunctionInfo {
		public override string Name { get { return "QUARTILE"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double quart = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				CalcMath.Check(quart >= 0.0 && quart <= 4.0);
				return CalcMath.Percentile(CalcMath.Numbers(args[0]), quart / 4.0);
			});
		}
	}
}
