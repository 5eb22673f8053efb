namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Find")]
	[FpCategory("Text")]
	public class FindFunctionInfo : FunctionInfo {
		public override string Name { get { return "FIND"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsMissingArgument(int i) {
			return i == 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string within = FunctionHelper.ToText(args[1]);
				int start = ArgumentHelper.IsGiven(args, 2) ? FunctionHelper.ToInt(args[2]) : 1;
				if (start < 1 || start > within.Length) {
					return CalcError.Value;
				}
				int index = within.IndexOf(FunctionHelper.ToText(args[0]), start - 1, StringComparison.Ordinal);
				return index < 0 ? (object)CalcError.Value : (double)(index + 1);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
