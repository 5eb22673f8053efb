/*
 * Implements RAND: it takes no arguments and returns the next double from the shared
 * CalcHelper.Random generator.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Rand")]
	[FpCategory("Mathematical")]
	public class RandFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RAND";
			}
		}
		public override int MinArgs {
			get {
				return 0;
			}
		}
		public override int MaxArgs {
			get {
				return 0;
			}
		}
		/// <summary>
		/// Volatile, since the result depends on no input and so no input change could signal that
		/// it is stale.
		/// </summary>
		public override bool IsVolatile() {
            return true;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.Random.NextDouble();
		}
	}
}
