/*
 * Decides whether the argument counts as a number by delegating to CalcConvert.IsNumber. Errors
 * are passed in as values rather than ending the call.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsNumber")]
    [FpCategory("Information")]
	public class IsNumberFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISNUMBER";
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
		/// An error argument is handed to CalcConvert.IsNumber like any other value.
		/// </summary>
		public override bool AcceptsError(int i) {
			return true;
		}
        public override object Evaluate(object[] args)
        {
            return CalcConvert.IsNumber(args[0]);
        }
	}
}
