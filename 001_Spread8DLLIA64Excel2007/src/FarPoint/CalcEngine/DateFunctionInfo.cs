namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Date")]
	[FpCategory("DateandTime")]
	public class DateFunctionInfo : FunctionInfo {
		public override string Name { get { return "DATE"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				int year = FunctionHelper.ToInt(args[0]);
				int month = FunctionHelper.ToInt(args[1]);
				int day = FunctionHelper.ToInt(args[2]);
				if (year < 0 || year > 9999) {
					return CalcError.Number;
				}
				DateTime date = new DateTime(year < 1900 ? year + 1900 : year, 1, 1);
				return DateHelper.ToResult(date.AddMonths(month - 1).AddDays(day - 1));
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
