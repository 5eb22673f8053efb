/*
 * Implements ROUND by passing mode 0 to CalcHelper.Round, between ROUNDDOWN's -1 and ROUNDUP's 1.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Round")]
	[FpCategory("Mathematical")]
	public class RoundFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ROUND";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override object Evaluate(object[] args) {
            // x[0] is the number and x[1] the digits argument; both start at 0.0.
            return CalcHelper.Number(args, x => CalcHelper.Round(x[0], x[1], 0), 0.0, 0.0);
		}
	}
}
