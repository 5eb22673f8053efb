namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DateValue")]
	[FpCategory("DateandTime")]
	public class DateValueFunctionInfo : FunctionInfo {
		public override string Name { get { return "DATEVALUE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				if (!(args[0] is string)) {
					return CalcError.Value;
				}
				return (double)DateHelper.ToDate(args[0]).Date.ToOADate();
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
