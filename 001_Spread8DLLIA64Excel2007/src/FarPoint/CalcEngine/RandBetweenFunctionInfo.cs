namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("RandBetween")]
	[FpCategory("Mathematical")]
	public class RandBetweenFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RANDBETWEEN";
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
		public override bool IsVolatile() {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => Math.Ceiling(x[0]) > Math.Floor(x[1]) ? CalcError.Number : (object)(Math.Ceiling(x[0]) + Math.Floor(CalcHelper.Random.NextDouble() * (Math.Floor(x[1]) - Math.Ceiling(x[0]) + 1.0))), 0.0, 0.0);
		}
	}
}
