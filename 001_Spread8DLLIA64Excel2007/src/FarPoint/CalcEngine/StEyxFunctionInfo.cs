/*
 * Implements STEYX(known_y, known_x). With Sxx, Syy and Sxy taken from CalcHelper.Deviations, the
 * result is sqrt((Syy - Sxy²/Sxx)/(n-2)).
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("StEyx")]
	[FpCategory("Statistical")]
	public class StEyxFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "STEYX";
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
            // Fewer than three pairs would make n-2 zero or negative, and a zero Sxx is also a
            // divisor, so both cases return the divide-by-zero error.
            return CalcHelper.Pairs(args, (y, x) => x.Count < 3 || CalcHelper.Deviations(x, x) == 0.0 ? CalcError.DivideByZero : (object)Math.Sqrt((CalcHelper.Deviations(y, y) - CalcHelper.Deviations(x, y) * CalcHelper.Deviations(x, y) / CalcHelper.Deviations(x, x)) / (x.Count - 2.0)));
		}
	}
}
