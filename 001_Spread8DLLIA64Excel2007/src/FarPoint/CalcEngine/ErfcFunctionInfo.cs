namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Erfc")]
	[FpCategory("Statistical")]
	public class ErfcFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ERFC";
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
            return CalcHelper.Number(args, x => x[0] < 0.0 ? CalcError.Number : (object)Distributions.GammaQ(0.5, x[0] * x[0]), 0.0);
		}
	}
}
