/*
 * Implements SQRT by applying Math.Sqrt to the single argument, which CalcHelper.Number supplies
 * as a double. Math.Sqrt yields NaN for a negative input.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Sqrt")]
	[FpCategory("Mathematical")]
	public class SqrtFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SQRT";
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
            return CalcHelper.Number(args, x => Math.Sqrt(x[0]), 0.0);
		}
	}
}
