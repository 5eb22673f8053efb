/*
 * Implements TRUNC with the same CalcHelper.Round call and mode -1 that ROUNDDOWN uses.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Trunc")]
	[FpCategory("Mathematical")]
	public class TruncFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TRUNC";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		/// <summary>
		/// Unlike ROUNDDOWN, the digits argument may be left out.
		/// </summary>
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            // x[1] starts at 0.0, which is the digits value when it is omitted.
            return CalcHelper.Number(args, x => CalcHelper.Round(x[0], x[1], -1), 0.0, 0.0);
		}
	}
}
