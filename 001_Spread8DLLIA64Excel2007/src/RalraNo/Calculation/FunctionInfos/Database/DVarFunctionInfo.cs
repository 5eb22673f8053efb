namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DVar")]
	[FpCategory("Database")]
	public class DVarFunctionInfo : FunctionInfo {
		public override string Name { get { return "DVAR"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i != 1;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Variance(CalcMath.Numbers(CalcMath.Database(args)), false);
			});
		}
	}
}
