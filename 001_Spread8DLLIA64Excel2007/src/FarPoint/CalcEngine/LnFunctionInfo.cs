namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Ln")]
	[FpCategory("Mathematical")]
	public class LnFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LN";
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
            return CalcHelper.Number(args, x => Math.Log(x[0]), 0.0);
		}
	}
}
