namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("NormDist")]
	[FpCategory("Statistical")]
	public class NormDistFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "NORMDIST";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Number(args, x => x[2] <= 0.0 ? CalcError.Number : (object)(x[3] != 0.0 ? Distributions.NormS((x[0] - x[1]) / x[2]) : Math.Exp(-(x[0] - x[1]) * (x[0] - x[1]) / (2.0 * x[2] * x[2])) / (x[2] * Math.Sqrt(2.0 * Math.PI))), 0.0, 0.0, 0.0, 0.0);
		}
	}
}
