/*
 * Implements the one-argument SINH function. CalcHelper.Number supplies the argument as a double,
 * and Math.Sinh gives its hyperbolic sine.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Sinh")]
	[FpCategory("Mathematical")]
	public class SinhFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SINH";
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
            return CalcHelper.Number(args, x => Math.Sinh(x[0]), 0.0);
		}
	}
}
