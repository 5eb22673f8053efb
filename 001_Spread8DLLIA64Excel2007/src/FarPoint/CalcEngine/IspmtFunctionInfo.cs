/*
 * Computes the interest part of a payment when the principal falls by equal parts, as present
 * value × rate × (period ÷ periods − 1). A zero period count gives #DIV/0!, and a NaN or infinite
 * result becomes an error through CalcConvert.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Ispmt")]
	[FpCategory("Financial")]
	public class IspmtFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "ISPMT";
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
		public override object Evaluate(object[] args) {
            try
            {
                double rate = CalcConvert.ToDouble(args[0]);
                double period = CalcConvert.ToDouble(args[1]);
                double periods = CalcConvert.ToDouble(args[2]);
                double presentValue = CalcConvert.ToDouble(args[3]);
                // The check sits before the division in the formula below. Without it, period /
                // periods would give infinity or NaN.
                if (periods == 0)
                {
                    return CalcError.DivideByZero;
                }
                // For example, rate 0.1, period 1, periods 3 and present value 1000 give 1000 ×
                // 0.1 × (1/3 − 1) ≈ -66.67.
                return CalcConvert.ConvertNaNorInfinityToError(presentValue * rate * ((period / periods) - 1.0));
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}
	}
}
