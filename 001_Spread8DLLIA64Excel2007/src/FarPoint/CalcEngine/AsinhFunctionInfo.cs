namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Asinh")]
	[FpCategory("Mathematical")]
	public class AsinhFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ASINH";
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
            return CalcHelper.Number(args, x => Math.Sign(x[0]) * Math.Log(Math.Abs(x[0]) + Math.Sqrt(x[0] * x[0] + 1.0)), 0.0);
		}
	}
}
