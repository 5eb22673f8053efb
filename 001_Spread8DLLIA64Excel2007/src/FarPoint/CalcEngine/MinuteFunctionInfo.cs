namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Minute")]
	[FpCategory("DateandTime")]
	public class MinuteFunctionInfo : FunctionInfo {
		public override string Name { get { return "MINUTE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				return (double)(DateHelper.ToSeconds(args[0]) / 60 % 60);
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}
	}
}
