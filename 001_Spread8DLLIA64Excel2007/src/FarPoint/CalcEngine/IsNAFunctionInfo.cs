/*
 * Returns true only when the argument is the shared #N/A error instance. Other errors and plain
 * values give false.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsNA")]
    [FpCategory("Information")]
	public class IsNAFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISNA";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 1;
			}
		}
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            // The operands are typed object, so this is a reference comparison with
            // CalcError.NotAvailable.
            return args[0] == CalcError.NotAvailable;
		}
	}
}
