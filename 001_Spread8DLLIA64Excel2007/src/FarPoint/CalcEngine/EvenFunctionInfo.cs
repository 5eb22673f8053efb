namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Even")]
	[FpCategory("Mathematical")]
	public class EvenFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "EVEN";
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
            return CalcHelper.Number(args, x => Math.Sign(x[0]) * Math.Ceiling(Math.Abs(x[0]) / 2.0) * 2.0, 0.0);
		}
	}
}
