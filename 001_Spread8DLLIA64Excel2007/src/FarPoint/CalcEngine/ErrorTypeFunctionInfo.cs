/*
 * Maps an error value to its ERROR.TYPE code: #NULL! 1, #DIV/0! 2, #VALUE! 3, #REF! 4, #NAME? 5,
 * #NUM! 6 and #N/A 7. Any argument that is not one of these errors returns #N/A.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("ErrorType")]
    [FpCategory("Information")]
	public class ErrorTypeFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ERROR.TYPE";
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
		/// Errors must reach Evaluate instead of short-circuiting the call, because errors are this
		/// function's real input.
		/// </summary>
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            // Each test compares by reference, so a match needs the shared CalcError instances,
            // not an equal copy.
            if (object.ReferenceEquals(args[0], CalcError.Null))
            {
                return 1.0;
            }
            if (object.ReferenceEquals(args[0], CalcError.DivideByZero))
            {
                return 2.0;
            }
            if (object.ReferenceEquals(args[0], CalcError.Value))
            {
                return 3.0;
            }
            if (object.ReferenceEquals(args[0], CalcError.Reference))
            {
                return 4.0;
            }
            if (object.ReferenceEquals(args[0], CalcError.Name))
            {
                return 5.0;
            }
            if (object.ReferenceEquals(args[0], CalcError.Number))
            {
                return 6.0;
            }
            // The #N/A check comes last and is negated. Non-error input, such as a number, falls
            // out here with #N/A, and only #N/A itself reaches the code 7.
            if (!object.ReferenceEquals(args[0], CalcError.NotAvailable))
            {
                return CalcError.NotAvailable;
            }
            return 7.0;

		}
	}
}
