namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Proper")]
	[FpCategory("Text")]
	public class ProperFunctionInfo : FunctionInfo {
		public override string Name { get { return "PROPER"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			char[] text = FunctionHelper.ToText(args[0]).ToCharArray();
			for (int i = 0; i < text.Length; i++) {
				bool first = i == 0 || !char.IsLetter(text[i - 1]);
				text[i] = first ? char.ToUpper(text[i], System.Globalization.CultureInfo.CurrentCulture) : char.ToLower(text[i], System.Globalization.CultureInfo.CurrentCulture);
			}
			return new string(text);
		}
	}
}
