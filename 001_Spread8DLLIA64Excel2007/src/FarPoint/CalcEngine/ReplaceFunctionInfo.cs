/*
 * Implements REPLACE: it swaps a run of characters in the text, given by a one-based start and a
 * count, for the fourth argument's text.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Replace")]
	[FpCategory("Text")]
	public class ReplaceFunctionInfo : FunctionInfo {
		public override string Name { get { return "REPLACE"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string text = FunctionHelper.ToText(args[0]);
				int start = FunctionHelper.ToInt(args[1]);
				int count = FunctionHelper.ToInt(args[2]);
				// Zero or negative starts and negative counts are rejected; an empty count is
				// allowed and simply inserts.
				if (start < 1 || count < 0) {
					return CalcError.Value;
				}
				// Both are clamped to the text, so a start past the end appends:
				// REPLACE("abc",9,2,"X") gives "abcX".
				start = Math.Min(start - 1, text.Length);
				count = Math.Min(count, text.Length - start);
				return text.Substring(0, start) + FunctionHelper.ToText(args[3]) + text.Substring(start + count);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
