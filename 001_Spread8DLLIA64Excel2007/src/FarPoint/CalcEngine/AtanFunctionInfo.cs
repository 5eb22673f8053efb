namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Atan")]
	[FpCategory("Mathematical")]
	public class AtanFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ATAN";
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
            return CalcHelper.Number(args, x => Math.Atan(x[0]), 0.0);
		}
	}
}
