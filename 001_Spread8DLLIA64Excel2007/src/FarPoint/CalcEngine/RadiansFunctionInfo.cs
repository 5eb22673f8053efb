namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Radians")]
	[FpCategory("Mathematical")]
	public class RadiansFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RADIANS";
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
            return CalcHelper.Number(args, x => x[0] * Math.PI / 180.0, 0.0);
		}
	}
}
