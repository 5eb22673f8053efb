namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Intercept")]
	[FpCategory("Statistical")]
	public class InterceptFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "INTERCEPT";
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
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Pairs(args, (y, x) => CalcHelper.Deviations(x, x) == 0.0 ? CalcError.DivideByZero : (object)(y.Average() - CalcHelper.Deviations(x, y) / CalcHelper.Deviations(x, x) * x.Average()));
		}
	}
}
