/*
 * Implements REPT: it returns the text repeated count times, with the output capped at 32767
 * characters.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Rept")]
	[FpCategory("Text")]
	public class ReptFunctionInfo : FunctionInfo {
		public override string Name { get { return "REPT"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string text = FunctionHelper.ToText(args[0]);
				int count = FunctionHelper.ToInt(args[1]);
				// The product is taken in long so a huge count cannot wrap around and slip under
				// the limit.
				if (count < 0 || (long)count * text.Length > 32767) {
					return CalcError.Value;
				}
				// Capacity is preset to the exact output length, which the check above keeps
				// within 32767.
				return new System.Text.StringBuilder(text.Length * count).Insert(0, text, count).ToString();
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
