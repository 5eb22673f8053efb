namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Degrees")]
	[FpCategory("Mathematical")]
	public class DegreesFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "DEGREES";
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
            return CalcHelper.Number(args, x => x[0] * 180.0 / Math.PI, 0.0);
		}
	}
}
