/*
 * Implements SQRTPI, the square root of the argument times pi, computed through CalcHelper.Number.
 * An argument of 2 gives sqrt(2π), about 2.5066.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("SqrtPi")]
	[FpCategory("Mathematical")]
	public class SqrtPiFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SQRTPI";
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
            return CalcHelper.Number(args, x => Math.Sqrt(x[0] * Math.PI), 0.0);
		}
	}
}
