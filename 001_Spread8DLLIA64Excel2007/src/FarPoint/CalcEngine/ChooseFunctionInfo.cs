/*
 * Implements CHOOSE: the first argument is an index into the remaining arguments, and the chosen
 * argument is returned unchanged.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Choose")]
	[FpCategory("LookupandReference")]
	public class ChooseFunctionInfo : FunctionInfo {
		public override string Name { get { return "CHOOSE"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 255; } }
		/// <summary>
		/// Only the choices may be errors, missing arguments or references; the index argument
		/// itself may not.
		/// </summary>
		public override bool AcceptsError(int i) {
			return i > 0;
		}
		public override bool AcceptsMissingArgument(int i) {
			return i > 0;
		}
		public override bool AcceptsReference(int i) {
			return i > 0;
		}
		public override object Evaluate(object[] args) {
			// An error in the index is passed through as is, ahead of any integer conversion.
			if (args[0] is CalcError) {
				return args[0];
			}
			try {
				int index = FunctionHelper.ToInt(args[0]);
				// Indexing is one-based against args, so CHOOSE(2, "a", "b") has args.Length 3 and
				// returns args[2], "b". An index of 0 or of 3 or more gives #VALUE.
				if (index < 1 || index >= args.Length) {
					return CalcError.Value;
				}
				// A chosen argument that was left empty evaluates to 0.
				return args[index] is CalcMissingArgument ? 0.0 : args[index];
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
