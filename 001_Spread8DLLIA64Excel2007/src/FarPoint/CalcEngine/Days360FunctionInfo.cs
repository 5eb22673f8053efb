namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Days360")]
	[FpCategory("DateandTime")]
	public class Days360FunctionInfo : FunctionInfo {
		public override string Name { get { return "DAYS360"; } }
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
				DateTime start = DateHelper.ToDate(args[0]);
				DateTime end = DateHelper.ToDate(args[1]);
				bool european = ArgumentHelper.IsGiven(args, 2) && FunctionHelper.ToBool(args[2]);
				int startDay = start.Day == 31 || (!european && start.Month == 2 && start.AddDays(1).Month == 3) ? 30 : start.Day;
				int endDay = end.Day == 31 && (european || startDay == 30) ? 30 : end.Day;
				return (double)((end.Year - start.Year) * 360 + (end.Month - start.Month) * 30 + endDay - startDay);
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
