/*
 * Implements RIGHT: it returns the last count characters of the text, with count defaulting to
 * one.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Right")]
	[FpCategory("Text")]
	public class RightFunctionInfo : FunctionInfo {
		public override string Name { get { return "RIGHT"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsMissingArgument(int i) {
			return i == 1;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string text = FunctionHelper.ToText(args[0]);
				// A missing count means one character, so RIGHT("abc") gives "c".
				int count = ArgumentHelper.IsGiven(args, 1) ? FunctionHelper.ToInt(args[1]) : 1;
				if (count < 0) {
					return CalcError.Value;
				}
				// A count longer than the text returns the whole text: RIGHT("abc",5) gives "abc".
				// A count of zero gives an empty string.
				count = Math.Min(count, text.Length);
				return text.Substring(text.Length - count);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
