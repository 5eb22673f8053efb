/*
 * Computes CHITEST from an actual range and an expected range, both of which may be references.
 * The degrees of freedom come from the first argument's shape. CalcHelper.Pairs supplies the two
 * value lists, from which the chi-square statistic is summed and passed to GammaQ.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("ChiTest")]
	[FpCategory("Statistical")]
	public class ChiTestFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "CHITEST";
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
            return true;
		}
		public override object Evaluate(object[] args) {
            int rows = CalcHelper.GetRowCount(args[0]);
            int columns = CalcHelper.GetColumnCount(args[0]);
            // A true table uses (rows - 1) * (columns - 1), and a single row or column uses its
            // length minus one. Examples: 3x2 gives 2, 1x5 gives 4, and 1x1 gives 0, which later
            // yields #N/A.
            double freedom = rows > 1 && columns > 1 ? (rows - 1.0) * (columns - 1.0) : rows * columns - 1.0;
            // #N/A is returned when freedom is below 1 or the row counts differ, and #DIV/0! when
            // any expected value is zero. Otherwise the code sums (a - e)^2 / e element by element
            // and returns GammaQ(freedom / 2, sum / 2).
            return CalcHelper.Pairs(args, (actual, expected) => freedom < 1.0 || rows != CalcHelper.GetRowCount(args[1]) ? CalcError.NotAvailable : expected.Any(e => e == 0.0) ? CalcError.DivideByZero : (object)Distributions.GammaQ(freedom / 2.0, actual.Select((a, i) => (a - expected[i]) * (a - expected[i]) / expected[i]).Sum() / 2.0));
		}
	}
}
