namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CountIfs")]
	[FpCategory("Statistical")]
	public class CountIfsFunctionInfo : FunctionInfo {
		public override string Name { get { return "COUNTIFS"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 255; } }
		public override bool AcceptsReference(int i) {
			return i % 2 == 0;
		}
		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				return (double)CalcMath.Matching(args, 0, args[0]).Count;
			});
		}
	}
}
