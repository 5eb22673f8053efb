namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NegBinomDist")]
	[FpCategory("Statistical")]
	public class NegBinomDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NEGBINOMDIST";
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
            return CalcHelper.Number(args, x => Math.Truncate(x[0]) < 0.0 || Math.Truncate(x[1]) < 1.0 || x[2] < 0.0 || x[2] > 1.0 ? CalcError.Number : (object)((double)CalcHelper.Combin(Math.Truncate(x[0]) + Math.Truncate(x[1]) - 1.0, Math.Truncate(x[1]) - 1.0) * Math.Pow(x[2], Math.Truncate(x[1])) * Math.Pow(1.0 - x[2], Math.Truncate(x[0]))), 0.0, 0.0, 0.0);
		}
	}
}
