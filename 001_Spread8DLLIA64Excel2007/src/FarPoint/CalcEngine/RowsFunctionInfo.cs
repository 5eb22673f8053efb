/*
 * Implements ROWS: it returns how many rows the argument spans, as a double.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Rows")]
	[FpCategory("LookupandReference")]
	public class RowsFunctionInfo : FunctionInfo {
		public override string Name { get { return "ROWS"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsReference(int i) {
			return true;
		}
		public override object Evaluate(object[] args) {
			// An error argument is passed on rather than counted.
			if (args[0] is CalcError) {
				return args[0];
			}
			// CalcHelper.GetRowCount does the counting.
			return (double)CalcHelper.GetRowCount(args[0]);
		}
	}
}
