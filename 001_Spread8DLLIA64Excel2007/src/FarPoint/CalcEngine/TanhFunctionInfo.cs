/*
 * Implements the one-argument TANH function. CalcHelper.Number supplies the argument as a double,
 * and Math.Tanh gives its hyperbolic tangent.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Tanh")]
	[FpCategory("Mathematical")]
	public class TanhFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TANH";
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
