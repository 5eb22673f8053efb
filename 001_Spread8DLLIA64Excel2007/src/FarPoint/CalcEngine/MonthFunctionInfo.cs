namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Month")]
	[FpCategory("DateandTime")]
	public class MonthFunctionInfo : FunctionInfo {
		public override string Name { get { return "MONTH"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				return (double)DateHelper.ToDate(args[0]).Month;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
