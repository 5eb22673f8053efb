/*
 * Reports whether its argument is an error other than #N/A. Any non-error value gives false.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsErr")]
    [FpCategory("Information")]
	public class IsErrFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISERR";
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
		/// <summary>
		/// Errors must reach Evaluate, since they are what is being tested.
		/// </summary>
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            if (args[0] is CalcError)
            {
                // Both operands are typed object here, so this is a reference comparison against
                // the shared #N/A instance.
                if (args[0] != CalcError.NotAvailable)
                {
                    return true;
                }
                return false;
            }
            return false;
		}
	}
}
