/*
 * Implements the one-argument SIN function. CalcHelper.Number supplies the argument as a double,
 * and Math.Sin treats it as radians.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Sin")]
	[FpCategory("Mathematical")]
	public class SinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SIN";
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
            return CalcHelper.Number(args, x => Math.Sin(x[0]), 0.0);
		}
	}
}
