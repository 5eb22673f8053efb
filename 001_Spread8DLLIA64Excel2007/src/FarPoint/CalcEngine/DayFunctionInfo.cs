namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Day")]
	[FpCategory("DateandTime")]
	public class DayFunctionInfo : FunctionInfo {
		public override string Name { get { return "DAY"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				return (double)DateHelper.ToDate(args[0]).Day;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
