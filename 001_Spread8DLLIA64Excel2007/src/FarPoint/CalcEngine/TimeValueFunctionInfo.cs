/*
 * Implements TIMEVALUE: it reads a time from text and returns it as a fraction of a day.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TimeValue")]
	[FpCategory("DateandTime")]
	public class TimeValueFunctionInfo : FunctionInfo {
		public override string Name { get { return "TIMEVALUE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				// Only strings are accepted; numbers and booleans give Value.
				if (!(args[0] is string)) {
					return CalcError.Value;
				}
				// DateHelper.ToSeconds parses the text. Failing input ends in the catches below:
				// bad casts give Value and argument errors give Number.
				return DateHelper.ToSeconds(args[0]) / 86400.0;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
