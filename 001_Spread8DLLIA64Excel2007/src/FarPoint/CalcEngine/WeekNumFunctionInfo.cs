/*
 * Implements WEEKNUM: it counts which week of the year a date falls in, with week 1 holding
 * January 1 and weeks starting on Sunday (type 1) or Monday (type 2).
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("WeekNum")]
	[FpCategory("DateandTime")]
	public class WeekNumFunctionInfo : FunctionInfo {
		public override string Name { get { return "WEEKNUM"; } }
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
				DateTime date = DateHelper.ToDate(args[0]).Date;
				// A missing type means 1; any type other than 1 or 2 gives Number.
				int type = ArgumentHelper.IsGiven(args, 1) ? FunctionHelper.ToInt(args[1]) : 1;
				if (type != 1 && type != 2) {
					return CalcError.Number;
				}
				// firstDay is how many days of week 1 come before January 1. For a Wednesday
				// January 1 it is 3 in type 1 and 2 in type 2.
				int firstDay = ((int)new DateTime(date.Year, 1, 1).DayOfWeek + 8 - type) % 7;
				// With that Wednesday start and type 1, January 5 gives (4+3)/7+1 = 2.
				return (double)((date.DayOfYear - 1 + firstDay) / 7 + 1);
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
