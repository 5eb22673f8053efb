/*
 * Implements WEIBULL: it returns the Weibull cumulative probability or density for x, alpha and
 * beta, chosen by the fourth argument.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Weibull")]
	[FpCategory("Statistical")]
	public class WeibullFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "WEIBULL";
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
            // A negative x, or alpha or beta at zero or below, gives Number. When cumulative, x
            // equal to beta gives 1-e^-1, about 0.632.
            return CalcHelper.Number(args, x => x[0] < 0.0 || x[1] <= 0.0 || x[2] <= 0.0 ? CalcError.Number : (object)(x[3] != 0.0 ? 1.0 - Math.Exp(-Math.Pow(x[0] / x[2], x[1])) : x[1] / Math.Pow(x[2], x[1]) * Math.Pow(x[0], x[1] - 1.0) * Math.Exp(-Math.Pow(x[0] / x[2], x[1]))), 0.0, 0.0, 0.0, 0.0);
		}
	}
}
