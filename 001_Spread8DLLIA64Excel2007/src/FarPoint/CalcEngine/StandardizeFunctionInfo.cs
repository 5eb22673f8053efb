/*
 * Implements STANDARDIZE(x, mean, standard_dev) as (x - mean)/standard_dev. A standard deviation
 * of zero or below gives the number error. For example, x=7, mean=5 and sd=2 give 1.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Standardize")]
	[FpCategory("Statistical")]
	public class StandardizeFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "STANDARDIZE";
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
            return CalcHelper.Number(args, x => x[2] <= 0.0 ? CalcError.Number : (object)((x[0] - x[1]) / x[2]), 0.0, 0.0, 0.0);
		}
	}
}
