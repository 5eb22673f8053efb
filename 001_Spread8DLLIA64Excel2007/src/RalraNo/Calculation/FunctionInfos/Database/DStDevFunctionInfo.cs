namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DStDev")]
	[FpCategory("Database")]
	public class DStDevFunctionInfo : FunctionInfo {
		public override string Name { get { return "DSTDEV"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return Math.Sqrt(CalcMath.Variance(CalcMath.Numbers(CalcMath.Database(args)), false));
			});
		}
	}
}
