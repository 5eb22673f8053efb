namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("YearFrac")]
	[FpCategory("DateandTime")]
	public class YearFracFunctionInfo : FunctionInfo {
		public override string Name { get { return "YEARFRAC"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				DateTime start = DateHelper.ToDate(args[0]).Date;
				DateTime end = DateHelper.ToDate(args[1]).Date;
				int basis = ArgumentHelper.IsGiven(args, 2) ? FunctionHelper.ToInt(args[2]) : 0;
				if (start > end) {
					DateTime swap = start;
					start = end;
					end = swap;
				}
				double days = (end - start).TotalDays;
				switch (basis) {
					case 0:
						return FinancialMath.DaysUs30360(start, end) / 360.0;
					case 1:
						if (end <= start.AddYears(1)) {
							bool leap = start.Year == end.Year ? DateTime.IsLeapYear(start.Year) : (DateTime.IsLeapYear(start.Year) && start.Month <= 2) || (DateTime.IsLeapYear(end.Year) && (end.Month > 2 || (end.Month == 2 && end.Day == 29)));
							return days / (leap ? 366.0 : 365.0);
						}
						double years = end.Year - start.Year + 1;
						return days / ((new DateTime(end.Year + 1, 1, 1) - new DateTime(start.Year, 1, 1)).TotalDays / years);
					case 2:
						return days / 360.0;
					case 3:
						return days / 365.0;
					case 4:
						return FinancialMath.DaysEuropean30360(start, end) / 360.0;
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
