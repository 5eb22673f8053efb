namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("EDate")]
	[FpCategory("DateandTime")]
	public class EDateFunctionInfo : FunctionInfo {
		public override string Name { get { return "EDATE"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				DateTime start = DateHelper.ToDate(args[0]).Date;
				return DateHelper.ToResult(start.AddMonths(FunctionHelper.ToInt(args[1])));
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
