/*
 * Implements the one-argument TAN function. CalcHelper.Number supplies the argument as a double,
 * and Math.Tan treats it as radians.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Tan")]
	[FpCategory("Mathematical")]
	public class TanFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TAN";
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
            return CalcHelper.Number(args, x => Math.Tan(x[0]), 0.0);
		}
	}
}
