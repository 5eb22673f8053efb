namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("ExponDist")]
	[FpCategory("Statistical")]
	public class ExponDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "EXPONDIST";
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
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] <= 0.0 ? CalcError.Number : (object)(x[2] != 0.0 ? 1.0 - Math.Exp(-x[1] * x[0]) : x[1] * Math.Exp(-x[1] * x[0])), 0.0, 0.0, 0.0);
		}
	}
}
