/*
 * Implements SEARCH: it finds where a wildcard pattern first matches within the text, at or after
 * an optional one-based start, and returns that one-based position.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Search")]
	[FpCategory("Text")]
	public class SearchFunctionInfo : FunctionInfo {
		public override string Name { get { return "SEARCH"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 3; } }
		public override bool AcceptsMissingArgument(int i) {
			return i == 2;
		}
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string within = FunctionHelper.ToText(args[1]);
				// A missing start means position 1.
				int start = ArgumentHelper.IsGiven(args, 2) ? FunctionHelper.ToInt(args[2]) : 1;
				// The start must fall inside the text, so an empty text always gives Value.
				if (start < 1 || start > within.Length) {
					return CalcError.Value;
				}
				// The pattern becomes a regular expression via FunctionHelper.Wildcard; the search
				// starts at the zero-based index start-1.
				System.Text.RegularExpressions.Match match = FunctionHelper.Wildcard(FunctionHelper.ToText(args[0]), false).Match(within, start - 1);
				// The match index is turned back into one-based form: "b" in "abc" gives 2. No
				// match gives Value.
				return match.Success ? (object)(double)(match.Index + 1) : CalcError.Value;
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
