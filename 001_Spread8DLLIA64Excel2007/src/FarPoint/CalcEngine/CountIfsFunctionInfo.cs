/*
 * Counts the positions where every range meets its criterion, for COUNTIFS over range and criteria
 * pairs.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	[Serializable]
	[ExcelFunction("CountIfs")]
	[FpCategory("Statistical")]
	public class CountIfsFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COUNTIFS";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		/// <summary>
		/// Ranges sit at even positions and criteria at odd ones.
		/// </summary>
		public override bool AcceptsReference(int i) {
            return i % 2 == 0;
		}
		public override object Evaluate(object[] args) {
            List<object> matched = new List<object>();
            // An odd argument count is #VALUE!. Each matching position adds one entry, so the
            // count is the list's length. A size error from Matches is returned instead.
            return args.Length % 2 == 1 ? CalcError.Value : CalcHelper.Matches(args[0], args, false, matched) ?? (object)(double)matched.Count;
		}
	}
}
