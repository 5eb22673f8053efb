namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("N")]
	[FpCategory("Information")]
	public class NFunctionInfo : FunctionInfo {
		public override string Name { get { return "N"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			if (args[0] is CalcError) {
				return args[0];
			}
			return CalcConvert.IsNumber(args[0]) || args[0] is bool ? FunctionHelper.ToDouble(args[0]) : 0.0;
		}
	}
}
