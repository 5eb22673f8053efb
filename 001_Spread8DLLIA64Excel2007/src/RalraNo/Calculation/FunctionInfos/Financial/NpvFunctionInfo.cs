namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Npv")]
	[FpCategory("Financial")]
	public class NpvFunctionInfo : FunctionInfo {
		public override string Name { get { return "NPV"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return i > 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return CalcMath.Npv(FunctionHelper.ToDouble(args[0]), CalcMath.Numbers(args, 1, false));
			});
		}
	}
}
