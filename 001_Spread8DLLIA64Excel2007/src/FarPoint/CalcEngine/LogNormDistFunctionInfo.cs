namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("LogNormDist")]
	[FpCategory("Statistical")]
	public class LogNormDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "LOGNORMDIST";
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
            return CalcHelper.Number(args, x => x[0] <= 0.0 || x[2] <= 0.0 ? CalcError.Number : (object)Distributions.NormS((Math.Log(x[0]) - x[1]) / x[2]), 0.0, 0.0, 0.0);
		}
	}
}
