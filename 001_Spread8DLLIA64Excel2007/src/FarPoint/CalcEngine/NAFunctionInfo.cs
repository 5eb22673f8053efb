namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NA")]
	[FpCategory("Information")]
	public class NAFunctionInfo : FunctionInfo {
		public override string Name { get { return "NA"; } }
		public override int MinArgs { get { return 0; } }
		public override int MaxArgs { get { return 0; } }
		public override object Evaluate(object[] args) {
			return CalcError.NotAvailable;
		}
	}
}
