namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("IsText")]
	[FpCategory("Information")]
	public class IsTextFunctionInfo : FunctionInfo {
		public override string Name { get { return "ISTEXT"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsError(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			return args[0] is string;
		}
	}
}
