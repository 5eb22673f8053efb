namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Asin")]
	[FpCategory("Mathematical")]
	public class AsinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ASIN";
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
            return CalcHelper.Number(args, x => Math.Asin(x[0]), 0.0);
		}
	}
}
