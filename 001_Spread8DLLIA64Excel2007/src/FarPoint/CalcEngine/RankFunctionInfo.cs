/*
 * Implements RANK: it collects the numbers from the second argument into a list and converts the
 * first and optional third arguments into the value and the order. It returns one plus the count
 * of list values that lie on the far side of the value.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Rank")]
	[FpCategory("Statistical")]
	public class RankFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RANK";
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
            return i == 1;
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            List<double> v = new List<double>();
            double[] x = { 0.0, 0.0 };
            // The list is filled first; if that collection reports an error, the ?? skips the
            // scalar conversion and the error is returned.
            CalcError error = CalcHelper.CollectNumbers(new object[] { args[1] }, v, false) ?? CalcHelper.ToNumbers(new object[] { args[0], ArgumentHelper.IsGiven(args, 2) ? args[2] : null }, x);
            // A value not in the list gives NotAvailable. Order 0 ranks descending and any other
            // order ascending, and equal values share a rank: for {3,5,5,8}, 5 with order 0 gives
            // 1+1=2.
            return error ?? (!v.Contains(x[0]) ? CalcError.NotAvailable : (object)(1.0 + (x[1] == 0.0 ? v.Count(a => a > x[0]) : v.Count(a => a < x[0]))));
		}
	}
}
