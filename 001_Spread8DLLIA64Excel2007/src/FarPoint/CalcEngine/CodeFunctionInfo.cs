/*
 * Implements CODE: if the argument is not an error, the first character of its text form is
 * encoded with FunctionHelper.Ansi and the first resulting byte is returned as a number.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Code")]
	[FpCategory("Text")]
	public class CodeFunctionInfo : FunctionInfo {
		public override string Name { get { return "CODE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			string text = FunctionHelper.ToText(args[0]);
			// Empty text has no first character, so it gives #VALUE instead of failing in
			// Substring.
			if (text.Length == 0) {
				return CalcError.Value;
			}
			// Only the first byte is returned, even when the encoding produces more than one byte
			// for that character.
			return (double)FunctionHelper.Ansi.GetBytes(text.Substring(0, 1))[0];
		}
	}
}
