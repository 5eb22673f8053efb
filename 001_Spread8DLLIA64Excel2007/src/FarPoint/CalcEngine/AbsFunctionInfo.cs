namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Abs")]
	[FpCategory("Mathematical")]
	public class AbsFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ABS";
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
            return CalcHelper.Number(args, x => Math.Abs(x[0]), 0.0);
		}
	}
}
