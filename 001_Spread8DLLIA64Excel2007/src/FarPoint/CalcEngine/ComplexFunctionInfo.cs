/*
 * Implements COMPLEX: it builds a complex number from real and imaginary parts and formats it with
 * ComplexConverter, using an optional suffix.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Complex")]
	[FpCategory("Engineering")]
	public class ComplexFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "COMPLEX";
			}
		}
		public override int MinArgs {
			get {
				return 2;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 2;
		}
		public override object Evaluate(object[] args) {
            // These two slots receive the real and imaginary parts from CalcHelper.ToNumbers.
            double[] x = { 0.0, 0.0 };
            string suffix = "i";
            // Numeric conversion errors take priority. The suffix is read as text only when a
            // third argument is actually given; otherwise it stays "i".
            CalcError error = CalcHelper.ToNumbers(args, x) ?? (ArgumentHelper.IsGiven(args, 2) ? CalcHelper.ToText(args[2], out suffix) : null);
            // Only "i", "j" or an empty string are accepted as the suffix; for example, "k" gives
            // #VALUE.
            if (error != null || (suffix != "i" && suffix != "j" && suffix.Length > 0))
            {
                return error ?? CalcError.Value;
            }
            // An explicitly empty suffix falls back to "i".
            return ComplexConverter.ToResult(new ComplexNumber(x[0], x[1]), suffix.Length == 0 ? "i" : suffix);
		}
	}
}
