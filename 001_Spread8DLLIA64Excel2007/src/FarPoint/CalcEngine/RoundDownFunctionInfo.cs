/*
 * Implements ROUNDDOWN by passing mode -1 to CalcHelper.Round, the same call TRUNC makes. ROUND
 * passes 0 and ROUNDUP passes 1.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("RoundDown")]
	[FpCategory("Mathematical")]
	public class RoundDownFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ROUNDDOWN";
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
            return CalcHelper.Number(args, x => CalcHelper.Round(x[0], x[1], -1), 0.0, 0.0);
		}
	}
}
