namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Log10")]
	[FpCategory("Mathematical")]
	public class Log10FunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LOG10";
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
            return CalcHelper.Number(args, x => Math.Log10(x[0]), 0.0);
		}
	}
}
