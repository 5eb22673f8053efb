namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Covar")]
	[FpCategory("Statistical")]
	public class CovarFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COVAR";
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
            return CalcHelper.Pairs(args, (y, x) => x.Count == 0 ? CalcError.DivideByZero : (object)(CalcHelper.Deviations(x, y) / x.Count));
		}
	}
}
