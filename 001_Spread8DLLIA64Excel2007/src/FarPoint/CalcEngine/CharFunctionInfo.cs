/*
 * Turns one integer code into a one-character string by decoding a single byte with
 * FunctionHelper.Ansi. A code outside 1..255, or an argument whose integer conversion throws
 * InvalidCastException, gives #VALUE.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Char")]
	[FpCategory("Text")]
	public class CharFunctionInfo : FunctionInfo {
		public override string Name { get { return "CHAR"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override object Evaluate(object[] args) {
			try {
				int code = FunctionHelper.ToInt(args[0]);
				// The range check keeps the unchecked byte cast below from wrapping; for example,
				// 256 would otherwise become byte 0.
				if (code < 1 || code > 255) {
					return CalcError.Value;
				}
				return FunctionHelper.Ansi.GetString(new byte[] { (byte)code });
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}
	}
}
