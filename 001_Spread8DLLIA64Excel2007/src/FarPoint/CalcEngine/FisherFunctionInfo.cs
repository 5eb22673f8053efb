namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Fisher")]
	[FpCategory("Mathematical")]
	public class FisherFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FISHER";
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
            return CalcHelper.Number(args, x => Math.Abs(x[0]) >= 1.0 ? CalcError.Number : (object)(0.5 * Math.Log((1.0 + x[0]) / (1.0 - x[0]))), 0.0);
		}
	}
}
