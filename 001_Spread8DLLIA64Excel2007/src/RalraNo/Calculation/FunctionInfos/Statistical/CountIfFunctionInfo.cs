namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CountIf")]
	[FpCategory("Statistical")]
	public class CountIfFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUNTIF"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i) {
			return i == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return (double)CalcMath.Matching(args, 0, args[0]).Count;
			});
		}
	}
}
