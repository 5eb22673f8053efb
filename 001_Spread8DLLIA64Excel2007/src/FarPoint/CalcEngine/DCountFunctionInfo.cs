namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DCount")]
	[FpCategory("Financial")]
	public class DCountFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DCOUNT";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            return i != 1;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            return FinancialHelper.Database(args, (values, numbers) => (double)numbers.Count);
		}
	}
}
