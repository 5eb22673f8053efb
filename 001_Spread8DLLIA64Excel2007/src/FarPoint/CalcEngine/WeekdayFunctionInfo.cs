/*
 * Implements WEEKDAY: it maps a date's day of the week to a number under one of three schemes
 * chosen by the optional type.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Weekday")]
	[FpCategory("DateandTime")]
	public class WeekdayFunctionInfo : FunctionInfo {
		public override string Name { get { return "WEEKDAY"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 1;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				// .NET DayOfWeek counts Sunday as 0 through Saturday as 6.
				int day = (int)DateHelper.ToDate(args[0]).DayOfWeek;
				switch (ArgumentHelper.IsGiven(args, 1) ? FunctionHelper.ToInt(args[1]) : 1) {
					case 1:
						// Type 1 runs from Sunday 1 to Saturday 7.
						return (double)(day + 1);
					case 2:
						// Type 2 runs from Monday 1 to Sunday 7: Sunday's 0 becomes 6%7+1 = 7.
						return (double)((day + 6) % 7 + 1);
					case 3:
						// Type 3 runs from Monday 0 to Sunday 6.
						return (double)((day + 6) % 7);
				}
				// Any other type gives Number.
				return CalcError.Number;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
