namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DProduct")]
	[FpCategory("Financial")]
	public class DProductFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DPRODUCT";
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
            return FinancialHelper.Database(args, (values, numbers) => numbers.Count == 0 ? 0.0 : numbers.Aggregate(1.0, (p, v) => p * v));
		}
	}
}
