namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("DGet")]
	[FpCategory("Financial")]
	public class DGetFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DGET";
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
            return FinancialHelper.Database(args, (values, numbers) => values.Count == 0 ? CalcError.Value : values.Count > 1 ? CalcError.Number : values[0]);
		}
	}
}
