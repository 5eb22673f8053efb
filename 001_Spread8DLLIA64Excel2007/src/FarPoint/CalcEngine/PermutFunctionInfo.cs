namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Permut")]
	[FpCategory("Statistical")]
	public class PermutFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PERMUT";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => Math.Truncate(x[0]) <= 0.0 || Math.Truncate(x[1]) < 0.0 || Math.Truncate(x[0]) < Math.Truncate(x[1]) ? CalcError.Number : (object)CalcHelper.Product(Math.Truncate(x[0]) - Math.Truncate(x[1]) + 1.0, Math.Truncate(x[0]), 1.0), 0.0, 0.0);
		}
	}
}
