/*
 * Implements TRUE as a function with no arguments that returns the boolean true.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("True")]
	[FpCategory("Logical")]
	public class TrueFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TRUE";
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
		/// Returns a bool rather than a number, so TYPE sees it as 4.
		/// </summary>
		public override object Evaluate(object[] args) {
            return true;
		}
	}
}
