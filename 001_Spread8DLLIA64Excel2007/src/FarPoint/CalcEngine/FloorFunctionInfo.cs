namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Floor")]
	[FpCategory("Mathematical")]
	public class FloorFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FLOOR";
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
            return CalcHelper.Number(args, x => x[1] == 0.0 ? CalcError.DivideByZero : x[0] * x[1] < 0.0 ? CalcError.Number : (object)CalcHelper.Multiple(x[0], x[1], Math.Floor), 0.0, 0.0);
		}
	}
}
