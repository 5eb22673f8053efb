namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Acosh")]
	[FpCategory("Mathematical")]
	public class AcoshFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ACOSH";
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
            return CalcHelper.Number(args, x => Math.Log(x[0] + Math.Sqrt(x[0] * x[0] - 1.0)), 0.0);
		}
	}
}
