/*
 * Implements T. An error argument is returned as is, a string comes back unchanged, and any other
 * value, such as a number, becomes the empty string.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("T")]
	[FpCategory("Text")]
	public class TFunctionInfo : FunctionInfo {
		public override string Name { get { return "T"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			if (args[0] is CalcError) {
				return args[0];
			}
			return args[0] as string ?? "";
		}
	}
}
