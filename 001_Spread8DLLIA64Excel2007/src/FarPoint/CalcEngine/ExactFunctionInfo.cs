namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Exact")]
	[FpCategory("Text")]
	public class ExactFunctionInfo : FunctionInfo {
		public override string Name { get { return "EXACT"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			return string.Equals(FunctionHelper.ToText(args[0]), FunctionHelper.ToText(args[1]), StringComparison.Ordinal);
		}
	}
}
