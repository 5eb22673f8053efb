/*
 * Implements COSH on a single number by calling Math.Cosh through CalcHelper.Number; for example,
 * an input of 0 gives 1.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Cosh")]
	[FpCategory("Mathematical")]
	public class CoshFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COSH";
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
            return CalcHelper.Number(args, x => Math.Cosh(x[0]), 0.0);
		}
	}
}
