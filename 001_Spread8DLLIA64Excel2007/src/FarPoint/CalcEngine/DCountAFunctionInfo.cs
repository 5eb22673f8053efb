namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DCountA")]
	[FpCategory("Financial")]
	public class DCountAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DCOUNTA";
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
            return FinancialHelper.Database(args, (values, numbers) => (double)values.Count(v => v != null));
		}
	}
}
