namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Pi")]
	[FpCategory("Mathematical")]
	public class PiFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "PI";
			}
		}
		public override int MinArgs {
			get {
				return 0;
			}
		}
		public override int MaxArgs {
			get {
				return 0;
			}
		}
		public override object Evaluate(object[] args) {
            return Math.PI;
		}
	}
}
