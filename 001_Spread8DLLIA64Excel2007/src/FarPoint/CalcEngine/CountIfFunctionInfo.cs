/*
 * Implements COUNTIF: CalcHelper.Matches tests the first argument against the criterion and fills
 * a list with the matches, and the result is the size of that list.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("CountIf")]
	[FpCategory("Statistical")]
	public class CountIfFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUNTIF";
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
		public override bool AcceptsReference(int i) {
            // Only the range argument may be a reference; the criterion may not.
            return i == 0;
		}
		public override object Evaluate(object[] args) {
            List<object> matched = new List<object>();
            // An error from Matches is returned in place of the count. Otherwise the number of
            // collected matches becomes the result as a double.
            return CalcHelper.Matches(args[0], args, false, matched) ?? (object)(double)matched.Count;
		}
	}
}
