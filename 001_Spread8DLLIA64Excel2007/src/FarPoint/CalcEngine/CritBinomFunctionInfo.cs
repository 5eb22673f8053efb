namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("CritBinom")]
	[FpCategory("Statistical")]
	public class CritBinomFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "CRITBINOM";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] < 0.0 || x[1] > 1.0 || x[2] < 0.0 || x[2] > 1.0 ? CalcError.Number : (object)Distributions.CritBinom(Math.Truncate(x[0]), x[1], x[2]), 0.0, 0.0, 0.0);
		}
	}
}
