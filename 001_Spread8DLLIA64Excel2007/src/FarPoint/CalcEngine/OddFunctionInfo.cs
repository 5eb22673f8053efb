namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Odd")]
	[FpCategory("Mathematical")]
	public class OddFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ODD";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => Math.Sign(x[0]) * (Math.Ceiling((Math.Abs(x[0]) + 1.0) / 2.0) * 2.0 - 1.0) + (x[0] == 0.0 ? 1.0 : 0.0), 0.0);
		}
	}
}
