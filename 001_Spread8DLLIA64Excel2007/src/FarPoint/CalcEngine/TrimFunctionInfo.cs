/*
 * Implements TRIM: it strips leading and trailing spaces and collapses each inner run of spaces to
 * one.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Trim")]
	[FpCategory("Text")]
	public class TrimFunctionInfo : FunctionInfo {
		public override string Name { get { return "TRIM"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			// Only the space character splits words; tabs and other whitespace stay inside the
			// words.
			string[] words = FunctionHelper.ToText(args[0]).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			return string.Join(" ", words);
		}
	}
}
