namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("IsRef")]
	[FpCategory("Information")]
	public class IsRefFunctionInfo : FunctionInfo {
		public override string Name { get { return "ISREF"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsError(int i) {
			return true;
		}
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return args[0] is CalcReference;
		}
	}
}
