/*
 * Implements UPPER: it converts the argument's text to upper case under the current culture.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Upper")]
	[FpCategory("Text")]
	public class UpperFunctionInfo : FunctionInfo {
		public override string Name { get { return "UPPER"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			// The current culture's casing rules decide the result.
			return FunctionHelper.ToText(args[0]).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
