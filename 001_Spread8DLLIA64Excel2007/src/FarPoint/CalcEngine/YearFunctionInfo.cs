namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Year")]
	[FpCategory("DateandTime")]
	public class YearFunctionInfo : FunctionInfo {
		public override string Name { get { return "YEAR"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				return (double)DateHelper.ToDate(args[0]).Year;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
