/*
 * Implements SERIESSUM(x, n, m, coefficients), where only the fourth argument may be a reference.
 * The result is the sum of a_i times x raised to n + i*m, over the collected coefficients a_0, a_1
 * and so on.
 */
namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("SeriesSum")]
	[FpCategory("Mathematical")]
	public class SeriesSumFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "SERIESSUM";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 4;
			}
		}
		public override bool AcceptsReference(int i) {
            return i == 3;
		}
		public override object Evaluate(object[] args) {
            double[] x = { 0.0, 0.0, 0.0 };
            List<double> coefficients = new List<double>();
            // The ?? operator runs CollectNumbers only when converting x, n and m gave no error.
            // CollectNumbers then gathers the coefficients starting at argument index 3.
            CalcError error = CalcHelper.ToNumbers(args, x) ?? CalcHelper.CollectNumbers(args, 3, coefficients, false, false);
            double sum = 0.0;
            for (int i = 0; i < coefficients.Count; i++)
            {
                // For x=2, n=1, m=1 and coefficients 1 and 1, this gives 1*2^1 + 1*2^2 = 6.
                sum += coefficients[i] * Math.Pow(x[0], x[1] + i * x[2]);
            }
            // The loop also runs after an error, but any error is returned in place of the sum. A
            // NaN or infinite sum is turned into an error by ConvertNaNorInfinityToError.
            return error ?? CalcConvert.ConvertNaNorInfinityToError(sum);
		}
	}
}
