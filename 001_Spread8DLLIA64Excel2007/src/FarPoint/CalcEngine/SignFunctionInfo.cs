/*
 * Implements the one-argument SIGN function. CalcHelper.Number supplies the argument as a double,
 * and Math.Sign of it is returned as -1, 0 or 1, cast to double.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Sign")]
	[FpCategory("Mathematical")]
	public class SignFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SIGN";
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
            return CalcHelper.Number(args, x => (double)Math.Sign(x[0]), 0.0);
		}
	}
}
