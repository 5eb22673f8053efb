namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("RSq")]
	[FpCategory("Statistical")]
	public class RSqFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RSQ";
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
            return CalcHelper.Pairs(args, (y, x) => CalcHelper.Deviations(y, y) * CalcHelper.Deviations(x, x) == 0.0 ? CalcError.DivideByZero : (object)(CalcHelper.Deviations(x, y) * CalcHelper.Deviations(x, y) / ((CalcHelper.Deviations(y, y) * CalcHelper.Deviations(x, x)))));
		}
	}
}
