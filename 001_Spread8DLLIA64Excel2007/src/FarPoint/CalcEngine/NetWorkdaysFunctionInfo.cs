namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NetWorkdays")]
	[FpCategory("DateandTime")]
	public class NetWorkdaysFunctionInfo : FunctionInfo {
		public override string Name { get { return "NETWORKDAYS"; } }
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
				DateTime start = DateHelper.ToDate(args[0]).Date;
				DateTime end = DateHelper.ToDate(args[1]).Date;
				System.Collections.Generic.ICollection<double> holidays = DateHelper.Holidays(args, 2);
				int step = start <= end ? 1 : -1;
				double count = 0.0;
				for (DateTime date = start; ; date = date.AddDays(step)) {
					count += DateHelper.IsWorkday(date, holidays) ? step : 0;
					if (date == end) {
						return count;
					}
				}
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
