namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DStDevP")]
	[FpCategory("Database")]
	public class DStDevPFunctionInfo : FunctionInfo {
		public override string Name { get { return "DSTDEVP"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return Math.Sqrt(CalcMath.Variance(CalcMath.Numbers(CalcMath.Database(args)), true));
			});
		}
	}
}
