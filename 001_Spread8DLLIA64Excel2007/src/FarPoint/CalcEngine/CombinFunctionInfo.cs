/*
 * Implements COMBIN by truncating both numbers and delegating to CalcHelper.Combin.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Combin")]
	[FpCategory("Mathematical")]
	public class CombinFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COMBIN";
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
            // Fractions are truncated first, so COMBIN(5.9, 2.2) evaluates Combin(5, 2).
            return CalcHelper.Number(args, x => CalcHelper.Combin(Math.Truncate(x[0]), Math.Truncate(x[1])), 0.0, 0.0);
		}
	}
}
