/*
 * Implements VALUE: it turns text or a number into a number and understands a trailing percent
 * sign.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Value")]
	[FpCategory("Text")]
	public class ValueFunctionInfo : FunctionInfo {
		public override string Name { get { return "VALUE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				// Booleans are refused outright rather than converted.
				if (args[0] is bool) {
					return CalcError.Value;
				}
				string text = args[0] as string;
				// A trailing % divides by 100 after trimming: " 12% " gives 0.12.
				if (text != null && text.Trim().EndsWith("%")) {
					return FunctionHelper.ToDouble(text.Trim().TrimEnd('%')) / 100.0;
				}
				// Anything that cannot be converted ends in the catch below as Value.
				return FunctionHelper.ToDouble(args[0]);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
