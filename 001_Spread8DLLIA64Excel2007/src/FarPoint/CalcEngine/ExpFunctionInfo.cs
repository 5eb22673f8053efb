namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Exp")]
	[FpCategory("Mathematical")]
	public class ExpFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "EXP";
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
            return CalcHelper.Number(args, x => Math.Exp(x[0]), 0.0);
		}
	}
}
