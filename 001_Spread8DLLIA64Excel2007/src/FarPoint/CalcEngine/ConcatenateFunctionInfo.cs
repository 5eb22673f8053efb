/*
 * Implements CONCATENATE by appending the text form of each argument in order.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Concatenate")]
	[FpCategory("Text")]
	public class ConcatenateFunctionInfo : FunctionInfo {
		public override string Name { get { return "CONCATENATE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 255; } }
		public override object Evaluate(object[] args) {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach (object arg in args) {
				// The first error found in argument order is returned at once, so no later
				// arguments are converted. For example, ("a", #N/A, "b") returns #N/A.
				if (arg is CalcError) {
					return arg;
				}
				result.Append(FunctionHelper.ToText(arg));
			}
			return result.ToString();
		}
	}
}
