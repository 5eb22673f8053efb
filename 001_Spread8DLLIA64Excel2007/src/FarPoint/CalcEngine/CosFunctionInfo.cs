/*
 * Implements COS on a single number by calling Math.Cos, which takes the angle in radians, through
 * CalcHelper.Number.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Cos")]
	[FpCategory("Mathematical")]
	public class CosFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COS";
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
            return CalcHelper.Number(args, x => Math.Cos(x[0]), 0.0);
		}
	}
}
