namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Mid")]
	[FpCategory("Text")]
	public class MidFunctionInfo : FunctionInfo {
		public override string Name { get { return "MID"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string text = FunctionHelper.ToText(args[0]);
				int start = FunctionHelper.ToInt(args[1]);
				int count = FunctionHelper.ToInt(args[2]);
				if (start < 1 || count < 0) {
					return CalcError.Value;
				}
				if (start > text.Length) {
					return "";
				}
				return text.Substring(start - 1, Math.Min(count, text.Length - start + 1));
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
