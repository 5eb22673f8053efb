namespace FarPoint.CalcEngine {
	using System;
	using System.Text.RegularExpressions;

	/// <summary>
	/// The search of MATCH, LOOKUP, HLOOKUP and VLOOKUP: Excel orders numbers before texts before logicals,
	/// compares texts without case, skips blanks and errors, and matches texts with the wildcards * ? ~ when exact.
	/// </summary>
	internal static class LookupHelper {
		private static int Rank(object value) {
			return value is string ? 1 : value is bool ? 2 : CalcConvert.IsNumber(value) ? 0 : -1;
		}

		/// <summary>
		/// Returns the zero-based position of value among the count items of the first row (inRow) or column of
		/// array, or -1. matchType 0 finds the first equal item; 1 the last item not greater than value in an
		/// ascending run; -1 the last item not less than value in a descending run.
		/// </summary>
		internal static int Find(object value, object array, bool inRow, int count, int matchType) {
			int rank = Rank(value);
			Regex pattern = matchType == 0 && rank == 1 ? FunctionHelper.Wildcard((string)value, true) : null;
			int found = -1;
			for (int i = 0; i < count && rank >= 0; i++) {
				object item = inRow ? CalcHelper.GetValueFromArray(array, 0, i) : CalcHelper.GetValueFromArray(array, i, 0);
				if (Rank(item) != rank) {
					continue;
				}
				int compare = pattern != null ? (pattern.IsMatch((string)item) ? 0 : 1) : CalcHelper.Compare(item, value);
				if (matchType == 0 ? compare == 0 : compare * matchType <= 0) {
					found = i;
					if (matchType == 0) {
						break;
					}
				} else if (matchType != 0) {
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// HLOOKUP (inRow) and VLOOKUP: looks value up in the first row or column of table and returns the item
		/// index (1-based) rows down or columns across; a blank there gives 0, as in Excel.
		/// </summary>
		internal static object TableLookup(object[] args, bool inRow) {
			CalcError error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				int index = FunctionHelper.ToInt(args[2]);
				// left out, range_lookup is TRUE; left empty (HLOOKUP(x,t,2,)) it is FALSE, as in Excel
				bool approximate = args.Length < 4 || FunctionHelper.ToBool(args[3]);
				int lines = inRow ? CalcHelper.GetRowCount(args[1]) : CalcHelper.GetColumnCount(args[1]);
				int count = inRow ? CalcHelper.GetColumnCount(args[1]) : CalcHelper.GetRowCount(args[1]);
				if (index < 1) {
					return CalcError.Value;
				}
				if (index > lines) {
					return CalcError.Reference;
				}
				int found = Find(args[0], args[1], inRow, count, approximate ? 1 : 0);
				if (found < 0) {
					return CalcError.NotAvailable;
				}
				return (inRow ? CalcHelper.GetValueFromArray(args[1], index - 1, found) : CalcHelper.GetValueFromArray(args[1], found, index - 1)) ?? 0.0;
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
