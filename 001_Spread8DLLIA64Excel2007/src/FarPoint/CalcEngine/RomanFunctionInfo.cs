/*
 * Implements ROMAN: it turns a truncated number from 0 to 3999 into Roman numerals. An optional
 * form picks how far subtractive pairs may reach. The loop walks the powers of ten from M down to
 * I. For each one it writes either additive letters or one subtractive pair, then reduces the
 * remaining value.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Roman")]
	[FpCategory("Mathematical")]
	public class RomanFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ROMAN";
			}
		}
		public override int MinArgs {
			get {
				return 1;
			}
		}
		public override int MaxArgs {
			get {
				return 2;
			}
		}
		public override bool AcceptsMissingArgument(int i) {
            return i == 1;
		}
		public override object Evaluate(object[] args) {
            double[] x = { 0.0, 0.0 };
            // A boolean form is kept as given, because its meaning differs from its numeric value.
            object form = ArgumentHelper.IsGiven(args, 1) ? CalcHelper.ToScalar(args[1]) : null;
            CalcError error = CalcHelper.ToNumbers(args, x);
            // TRUE maps to mode 0 (classic) and FALSE to mode 4; a number is truncated and must
            // lie in 0..4.
            int mode = form is bool ? ((bool)form ? 0 : 4) : (int)Math.Truncate(x[1]);
            int value = (int)Math.Truncate(x[0]);
            if (error != null || x[0] < 0.0 || x[0] >= 4000.0 || mode < 0 || mode > 4)
            {
                return error ?? CalcError.Value;
            }
            // Letters at even positions are powers of ten; the odd positions hold the fives
            // between them.
            const string letters = "MDCLXVI";
            int[] values = { 1000, 500, 100, 50, 10, 5, 1 };
            System.Text.StringBuilder roman = new System.Text.StringBuilder();
            for (int index = 0; index < values.Length; index += 2)
            {
                int digit = value / values[index];
                // Digits 4 and 9 take a subtractive pair; larger is the five (for 4) or the next
                // power of ten (for 9).
                if (digit % 5 == 4)
                {
                    // the subtraction form: the most concise pair the mode allows (mode 0 is classic)
                    int larger = digit == 4 ? index - 1 : index - 2;
                    int from = index;
                    // Each step moves to a smaller letter while the pair still fits in value. For
                    // 499 in mode 1 this yields LD, then VL, then IV.
                    for (int steps = 0; steps < mode && from < values.Length - 1 && values[larger] - values[from + 1] <= value; steps++)
                    {
                        from++;
                    }
                    roman.Append(letters[from]).Append(letters[larger]);
                    // Subtracting the pair's worth leaves the rest for later powers: 499 after CD
                    // in mode 0 leaves 99.
                    value += values[from] - values[larger];
                }
                else
                {
                    // Digits 5 to 8 start with the five letter; 0 writes nothing, so ROMAN(0) is
                    // an empty string.
                    if (digit > 4)
                    {
                        roman.Append(letters[index - 1]);
                    }
                    roman.Append(letters[index], digit % 5);
                    value %= values[index];
                }
            }
            return roman.ToString();
		}
	}
}
