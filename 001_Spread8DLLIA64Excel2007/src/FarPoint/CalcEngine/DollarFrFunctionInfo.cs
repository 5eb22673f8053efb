namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("DollarFr")]
	[FpCategory("Financial")]
	public class DollarFrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DOLLARFR";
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
            return CalcHelper.Number(args, x => Math.Truncate(x[1]) < 0.0 ? CalcError.Number : Math.Truncate(x[1]) == 0.0 ? CalcError.DivideByZero : (object)(Math.Truncate(x[0]) + (x[0] - Math.Truncate(x[0])) * Math.Truncate(x[1]) / Math.Pow(10.0, Math.Ceiling(Math.Log10(Math.Truncate(x[1]))))), 0.0, 0.0);
		}
	}
}
