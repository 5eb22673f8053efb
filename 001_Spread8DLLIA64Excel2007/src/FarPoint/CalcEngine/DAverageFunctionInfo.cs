namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DAverage")]
	[FpCategory("Database")]
	public class DAverageFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DAVERAGE";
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
            return FinancialHelper.Database(args, (values, numbers) => CalcHelper.Average(numbers));
		}
	}
}
