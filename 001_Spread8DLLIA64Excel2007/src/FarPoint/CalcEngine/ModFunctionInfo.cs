namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Mod")]
	[FpCategory("Mathematical")]
	public class ModFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "MOD";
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
            return CalcHelper.Number(args, x => x[1] == 0.0 ? CalcError.DivideByZero : (object)(x[0] - x[1] * Math.Floor(x[0] / x[1])), 0.0, 0.0);
		}
	}
}
