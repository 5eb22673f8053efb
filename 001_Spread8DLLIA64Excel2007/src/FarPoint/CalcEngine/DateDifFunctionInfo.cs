namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DateDif")]
	[FpCategory("DateandTime")]
	public class DateDifFunctionInfo : FunctionInfo {
		public override string Name { get { return "DATEDIF"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				DateTime start = DateHelper.ToDate(args[0]).Date;
				DateTime end = DateHelper.ToDate(args[1]).Date;
				if (start > end) {
					return CalcError.Number;
				}
				int months = (end.Year - start.Year) * 12 + end.Month - start.Month - (end.Day < start.Day ? 1 : 0);
				switch (FunctionHelper.ToText(args[2]).ToUpperInvariant()) {
					case "Y":
						return (double)(months / 12);
					case "M":
						return (double)months;
					case "D":
						return (end - start).TotalDays;
					case "MD":
						return (end - start.AddMonths(months)).TotalDays;
					case "YM":
						return (double)(months % 12);
					case "YD":
						return (end - start.AddYears(months / 12)).TotalDays;
				}
				return CalcError.Number;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
