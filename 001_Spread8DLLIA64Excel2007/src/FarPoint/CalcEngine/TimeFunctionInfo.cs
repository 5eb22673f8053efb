/*
 * Implements TIME: it joins hours, minutes and seconds into a fraction of a day, wrapping whole
 * days away.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Time")]
	[FpCategory("DateandTime")]
	public class TimeFunctionInfo : FunctionInfo {
		public override string Name { get { return "TIME"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				// Each part is truncated toward zero before use.
				double hour = Math.Truncate(FunctionHelper.ToDouble(args[0]));
				double minute = Math.Truncate(FunctionHelper.ToDouble(args[1]));
				double second = Math.Truncate(FunctionHelper.ToDouble(args[2]));
				double seconds = hour * 3600.0 + minute * 60.0 + second;
				// A part may be negative as long as the total is not: TIME(1,-30,0) is 1800
				// seconds. Any part above 32767, or a negative total, gives Number.
				if (hour > 32767.0 || minute > 32767.0 || second > 32767.0 || seconds < 0.0) {
					return CalcError.Number;
				}
				// The remainder drops whole days: TIME(25,0,0) gives 3600/86400, about 0.0417.
				return seconds % 86400.0 / 86400.0;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
