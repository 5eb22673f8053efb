namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Lookup")]
	[FpCategory("LookupandReference")]
	public class LookupFunctionInfo : FunctionInfo {
		public override string Name { get { return "LOOKUP"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsReference(int i) {
			return i >= 1;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i == 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			int rows = CalcHelper.GetRowCount(args[1]);
			int columns = CalcHelper.GetColumnCount(args[1]);
			bool inRow = ArgumentHelper.IsGiven(args, 2) ? rows == 1 : columns > rows;
			int found = LookupHelper.Find(args[0], args[1], inRow, inRow ? columns : rows, 1);
			if (found < 0) {
				return CalcError.NotAvailable;
			}
			if (!ArgumentHelper.IsGiven(args, 2)) {
				return (inRow ? CalcHelper.GetValueFromArray(args[1], rows - 1, found) : CalcHelper.GetValueFromArray(args[1], found, columns - 1)) ?? 0.0;
			}
			rows = CalcHelper.GetRowCount(args[2]);
			columns = CalcHelper.GetColumnCount(args[2]);
			if (found >= Math.Max(rows, columns)) {
				return CalcError.NotAvailable;
			}
			return (rows == 1 ? CalcHelper.GetValueFromArray(args[2], 0, found) : CalcHelper.GetValueFromArray(args[2], found, 0)) ?? 0.0;
		}
	}
}
