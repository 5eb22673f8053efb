namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Workday")]
	[FpCategory("DateandTime")]
	public class WorkdayFunctionInfo : FunctionInfo {
		public override string Name { get { return "WORKDAY"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i == 2;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i >= 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				DateTime date = DateHelper.ToDate(args[0]).Date;
				int days = FunctionHelper.ToInt(args[1]);
				System.Collections.Generic.ICollection<double> holidays = DateHelper.Holidays(args, 2);
				int step = days < 0 ? -1 : 1;
				while (days != 0) {
					date = date.AddDays(step);
					days -= DateHelper.IsWorkday(date, holidays) ? step : 0;
				}
				return DateHelper.ToResult(date);
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
