namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("FisherInv")]
	[FpCategory("Mathematical")]
	public class FisherInvFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "FISHERINV";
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
            return CalcHelper.Number(args, x => Math.Tanh(x[0]), 0.0);
		}
	}
}
