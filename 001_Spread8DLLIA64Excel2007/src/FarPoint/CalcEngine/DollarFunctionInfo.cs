namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Dollar")]
	[FpCategory("Text")]
	public class DollarFunctionInfo : FunctionInfo {
		public override string Name { get { return "DOLLAR"; } }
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
				int decimals = ArgumentHelper.IsGiven(args, 1) ? FunctionHelper.ToInt(args[1]) : 2;
				if (decimals > 127) {
					return CalcError.Value;
				}
				double number = CalcHelper.Round(FunctionHelper.ToDouble(args[0]), decimals, 0);
				return number.ToString("C" + Math.Min(Math.Max(decimals, 0), 99), System.Globalization.CultureInfo.CurrentCulture);
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
