namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DVarP")]
	[FpCategory("Database")]
	public class DVarPFunctionInfo : FunctionInfo {
		public override string Name { get { return "DVARP"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Variance(CalcMath.Numbers(CalcMath.Database(args)), true);
			});
		}
	}
}
