/*
 * Implements SUMIF(range, criteria[, sum_range]). AggregateMatches receives range and criteria as
 * one pair, and sums matching values from sum_range when it is given, or from range itself.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("SumIf")]
	[FpCategory("Mathematical")]
	public class SumIfFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SUMIF";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsReference(int i) {
            // Only the criteria, at index 1, is refused as a reference.
            return i != 1;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            return CalcHelper.AggregateMatches(ArgumentHelper.IsGiven(args, 2) ? args[2] : args[0], new object[] { args[0], args[1] }, false, v => v.Sum());
		}
	}
}
