namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("GeStep")]
	[FpCategory("Mathematical")]
	public class GeStepFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "GESTEP";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] >= x[1] ? 1.0 : 0.0, 0.0, 0.0);
		}
	}
}
