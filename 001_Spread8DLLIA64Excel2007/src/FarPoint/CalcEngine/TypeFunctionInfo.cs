/*
 * Implements TYPE: it returns the numeric type code of its argument.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Type")]
	[FpCategory("Information")]
	public class TypeFunctionInfo : FunctionInfo {
		public override string Name { get { return "TYPE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		/// <summary>
		/// Errors are accepted so they are classified rather than propagated.
		/// </summary>
		public override bool AcceptsError(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			object value = args[0];
			if (value is CalcArray || value is CalcReference) {
				return 64.0;
			}
			// Errors map to 16, booleans to 4, text to 2, and everything else to 1.
			return value is CalcError ? 16.0 : value is bool ? 4.0 : value is string ? 2.0 : 1.0;
		}
	}
}
