/*
 * Implements COLUMN: it returns the one-based column number of a reference argument. With no
 * argument it uses the evaluation context, which is why the function is marked context-sensitive.
 * A reference given as an argument takes precedence over the context.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Column")]
	[FpCategory("LookupandReference")]
	public class ColumnFunctionInfo : FunctionInfo {
		public override string Name { get { return "COLUMN"; } }
		public override int MinArgs { get { return 0; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override bool AcceptsMissingArgument(int i) {
			return true;
		}
		public override bool IsContextSensitive {
			get { return true; }
		}
		/// <summary>
		/// This overload supplies no context, so COLUMN() without an argument yields #VALUE along
		/// this path.
		/// </summary>
		public override object Evaluate(object[] args) {
			return Evaluate(args, null);
		}
		// Without an argument COLUMN() is that of the cell holding the formula: the context, as a CalcReference.
		public override object Evaluate(object[] args, object context) {
			CalcReference reference = (ArgumentHelper.IsGiven(args, 0) ? args[0] : context) as CalcReference;
			if (reference == null) {
				// A given argument that is an error passes through unchanged. A given
				// non-reference argument, or a missing context, gives #VALUE.
				return ArgumentHelper.IsGiven(args, 0) && args[0] is CalcError ? args[0] : CalcError.Value;
			}
			// CalcReference.Column is zero-based here, so a column index of 0 reports 1.
			return (double)(reference.Column + 1);
		}
	}
}
