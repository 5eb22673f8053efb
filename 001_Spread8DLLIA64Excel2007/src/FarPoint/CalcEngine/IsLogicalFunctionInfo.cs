/*
 * Returns true only when the argument is a boxed bool. Errors are accepted and give false.
 */
namespace FarPoint.CalcEngine {
	using System;

    [Serializable]
    [ExcelFunction("IsLogical")]
    [FpCategory("Information")]
	public class IsLogicalFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISLOGICAL";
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
		/// Lets an error argument reach Evaluate, where it gives false.
		/// </summary>
		public override bool AcceptsError(int i) {
            return true;
		}
		public override object Evaluate(object[] args) {
            return args[0] is bool;
		}
	}
}
