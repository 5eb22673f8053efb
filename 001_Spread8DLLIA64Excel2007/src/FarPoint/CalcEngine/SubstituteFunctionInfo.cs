/*
 * Implements SUBSTITUTE(text, old, new[, instance]). Any argument error is returned first; then
 * either every occurrence of old is replaced, or only the occurrence named by instance.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Substitute")]
	[FpCategory("Text")]
	public class SubstituteFunctionInfo : FunctionInfo {
		public override string Name { get { return "SUBSTITUTE"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsMissingArgument(int i) {
			return i == 3;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string text = FunctionHelper.ToText(args[0]);
				string oldText = FunctionHelper.ToText(args[1]);
				string newText = FunctionHelper.ToText(args[2]);
				// A missing instance is left at 0, which below means replace all occurrences.
				int instance = ArgumentHelper.IsGiven(args, 3) ? FunctionHelper.ToInt(args[3]) : 0;
				// An instance that is given must be 1 or more.
				if (ArgumentHelper.IsGiven(args, 3) && instance < 1) {
					return CalcError.Value;
				}
				// An empty old text returns the text unchanged.
				if (oldText.Length == 0 || instance == 0) {
					return oldText.Length == 0 ? text : text.Replace(oldText, newText);
				}
				// Starting at -length makes the first search begin at 0. Each later search resumes
				// after the previous match, so matches never overlap.
				int index = -oldText.Length;
				// To replace the second "a" in "banana" with "o", the searches find 1 and then 3,
				// giving "banona".
				while (instance-- > 0 && (index = text.IndexOf(oldText, index + oldText.Length, StringComparison.Ordinal)) >= 0) {
				}
				// If there are fewer matches than instance asks for, index ends at -1 and the text
				// is returned unchanged.
				return index < 0 ? text : text.Substring(0, index) + newText + text.Substring(index + oldText.Length);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
