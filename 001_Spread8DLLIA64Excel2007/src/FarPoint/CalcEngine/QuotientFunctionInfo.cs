namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Quotient")]
	[FpCategory("Mathematical")]
	public class QuotientFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "QUOTIENT";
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
            return CalcHelper.Number(args, x => x[1] == 0.0 ? CalcError.DivideByZero : (object)Math.Truncate(x[0] / x[1]), 0.0, 0.0);
		}
	}
}
