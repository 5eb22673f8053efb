namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Len")]
	[FpCategory("Text")]
	public class LenFunctionInfo : FunctionInfo {
		public override string Name { get { return "LEN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			return (double)FunctionHelper.ToText(args[0]).Length;
		}
	}
}
