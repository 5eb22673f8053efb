/*
 * Implements VARA through CalcHelper.Aggregate with both flags true. The four VAR functions differ
 * only in these two flags.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Linq;

	[Serializable]
	[ExcelFunction("VarA")]
	[FpCategory("Statistical")]
	public class VarAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "VARA";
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
            // VARA passes true/true, VAR false/true, VARPA true/false and VARP false/false.
            return CalcHelper.Aggregate(args, true, v => CalcHelper.Variance(v, true));
		}
	}
}
