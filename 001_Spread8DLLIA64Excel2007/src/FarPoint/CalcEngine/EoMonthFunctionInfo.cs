namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("EoMonth")]
	[FpCategory("DateandTime")]
	public class EoMonthFunctionInfo : FunctionInfo {
		public override string Name { get { return "EOMONTH"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				DateTime start = DateHelper.ToDate(args[0]);
				DateTime month = new DateTime(start.Year, start.Month, 1).AddMonths(FunctionHelper.ToInt(args[1]) + 1);
				return DateHelper.ToResult(month.AddDays(-1));
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
