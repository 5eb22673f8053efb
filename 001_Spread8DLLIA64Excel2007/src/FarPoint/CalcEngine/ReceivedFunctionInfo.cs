/*
 * Computes the amount received at maturity for a fully invested security, as investment ÷ (1 −
 * discount × days ÷ year days). The day count and year length come from FinancialMath for the
 * chosen basis. Bad dates, non-positive inputs, a basis outside 0–4 or a non-positive denominator
 * give #NUM!. Failed conversions give #VALUE!.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[FpCategory("Financial")]
	[ExcelFunction("Received")]
	public class ReceivedFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RECEIVED";
			}
		}
		public override int MinArgs {
			get {
				return 4;
			}
		}
		public override int MaxArgs {
			get {
				return 5;
			}
		}
		/// <summary>
		/// Only the basis (position 4) may be omitted, and it then defaults to 0.
		/// </summary>
		public override bool AcceptsMissingArgument(int i) {
            return (i == 4);
		}
		public override object Evaluate(object[] args) {
            try
            {
                DateTime date = CalcConvert.ToDateTime(args[0]);
                DateTime maturity = CalcConvert.ToDateTime(args[1]);
                double investment = CalcConvert.ToDouble(args[2]);
                double discount = CalcConvert.ToDouble(args[3]);
                int basis = ArgumentHelper.IsGiven(args, 4) ? CalcConvert.ToInt(args[4]) : 0;
                // Settlement must be strictly before maturity, investment and discount must be
                // positive, and basis must lie in 0 through 4.
                if ((DateTime.Compare(date, maturity) >= 0) || (((investment <= 0.0) || (discount <= 0.0)) || ((basis < 0) || (basis > 4))))
                {
                    return CalcError.Number;
                }
                double days = FinancialMath.DaysBetween(date, maturity, basis);
                double yearDays = FinancialMath.DaysInYear(date, basis);
                if ((days <= 0.0) || (yearDays <= 0.0))
                {
                    return CalcError.Number;
                }
                // For example, discount 0.05, 180 days and a 360-day year give 1 − 0.025 = 0.975.
                // An investment of 1000 then yields ≈ 1025.64.
                double denominator = 1.0 - ((discount * days) / yearDays);
                // A large discount over a long term can push this to zero or below, which would
                // give an infinite or negative amount, so it is #NUM!.
                if (denominator <= 0.0)
                {
                    return CalcError.Number;
                }
                return (investment / denominator);
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}
	}
}
