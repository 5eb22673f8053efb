namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Int")]
	[FpCategory("Mathematical")]
	public class IntFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "INT";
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
            return CalcHelper.Number(args, x => Math.Floor(x[0]), 0.0);
		}
	}
}
