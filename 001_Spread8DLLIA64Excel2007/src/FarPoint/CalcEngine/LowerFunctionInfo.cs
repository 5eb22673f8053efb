namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Lower")]
	[FpCategory("Text")]
	public class LowerFunctionInfo : FunctionInfo {
		public override string Name { get { return "LOWER"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			return FunctionHelper.ToText(args[0]).ToLower(System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
