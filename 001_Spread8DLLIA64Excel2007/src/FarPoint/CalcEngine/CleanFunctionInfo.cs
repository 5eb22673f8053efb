/*
 * Implements CLEAN: if the argument is not an error, its text form is rebuilt without control
 * characters.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Clean")]
	[FpCategory("Text")]
	public class CleanFunctionInfo : FunctionInfo {
		public override string Name { get { return "CLEAN"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach (char c in FunctionHelper.ToText(args[0])) {
				// Only characters below the space (codes 0 to 31) are dropped, and everything else
				// is kept, including codes above 127. For example, "a\tb" becomes "ab".
				if (c >= ' ') {
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
