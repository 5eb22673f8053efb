/*
 * Implements VARP through CalcHelper.Aggregate with both flags false. It is the counterpart of
 * VAR.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("VarP")]
	[FpCategory("Statistical")]
	public class VarPFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "VARP";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 255;
			}
		}
		public override bool AcceptsReference(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            // The false Variance flag is the only difference from VAR.
            return CalcHelper.Aggregate(args, false, v => CalcHelper.Variance(v, false));
		}
	}
}
