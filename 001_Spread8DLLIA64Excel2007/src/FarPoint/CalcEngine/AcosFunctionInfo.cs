namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Acos")]
	[FpCategory("Mathematical")]
	public class AcosFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ACOS";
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
            return CalcHelper.Number(args, x => Math.Acos(x[0]), 0.0);
		}
	}
}
