namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Atanh")]
	[FpCategory("Mathematical")]
	public class AtanhFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ATANH";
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
            return CalcHelper.Number(args, x => 0.5 * Math.Log((1.0 + x[0]) / (1.0 - x[0])), 0.0);
		}
	}
}
