/*
 * Implements SLOPE(known_y, known_x) through CalcHelper.Pairs, which hands the first argument's
 * values to the lambda as y and the second's as x. The result is Deviations(x, y) divided by
 * Deviations(x, x).
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("Slope")]
	[FpCategory("Statistical")]
	public class SlopeFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SLOPE";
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
            // A zero Deviations(x, x) returns the divide-by-zero error instead of dividing.
            return CalcHelper.Pairs(args, (y, x) => CalcHelper.Deviations(x, x) == 0.0 ? CalcError.DivideByZero : (object)(CalcHelper.Deviations(x, y) / CalcHelper.Deviations(x, x)));
		}
	}
}
