namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Atan2")]
	[FpCategory("Mathematical")]
	public class Atan2FunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ATAN2";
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
            return CalcHelper.Number(args, x => x[0] == 0.0 && x[1] == 0.0 ? CalcError.DivideByZero : (object)Math.Atan2(x[1], x[0]), 0.0, 0.0);
		}
	}
}
