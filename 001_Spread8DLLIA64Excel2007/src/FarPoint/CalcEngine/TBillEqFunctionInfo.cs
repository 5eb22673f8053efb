/*
 * Computes the bond-equivalent yield of a Treasury bill from its discount rate, as 365 × discount
 * ÷ (360 − discount × days). Days are the difference between the maturity and settlement OLE
 * Automation dates. Settlement on or after maturity, a non-positive discount or a term over 365
 * days gives #NUM!. A zero denominator gives #DIV/0!, and failed conversions give #VALUE!.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TBillEq")]
	[FpCategory("Financial")]
	public class TBillEqFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TBILLEQ";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 3;
			}
		}
		public override object Evaluate(object[] args){
            try
            {
                double discount = CalcConvert.ToDouble(args[2]);
                DateTime settlement;
                // A numeric date (double, decimal or float) is first reduced by CalcConvert.ToInt
                // and then turned into a date. Other values go straight to CalcConvert.ToDateTime.
                if (((args[0] is double) || (args[0] is decimal)) || (args[0] is float))
                {
                    settlement = CalcConvert.ToDateTime(CalcConvert.ToInt(args[0]));
                }
                else
                {
                    settlement = CalcConvert.ToDateTime(args[0]);
                }
                DateTime maturity;
                if (((args[1] is double) || (args[1] is decimal)) || (args[1] is float))
                {
                    maturity = CalcConvert.ToDateTime(CalcConvert.ToInt(args[1]));
                }
                else
                {
                    maturity = CalcConvert.ToDateTime(args[1]);
                }
                if (DateTime.Compare(settlement, maturity) >= 0)
                {
                    return CalcError.Number;
                }
                if (discount <= 0.0)
                {
                    return CalcError.Number;
                }
                // Day count as a difference of OLE Automation dates, so any time-of-day part left
                // in a converted date shows up as a fraction.
                double days = maturity.ToOADate() - settlement.ToOADate();
                if (days > 365.0)
                {
                    return CalcError.Number;
                }
                double numerator = 365.0 * discount;
                // For example, discount 0.09 and 90 days give 360 − 8.1 = 351.9. The yield is then
                // 32.85 ÷ 351.9 ≈ 0.0934.
                double denominator = 360.0 - (discount * days);
                if (denominator == 0.0)
                {
                    return CalcError.DivideByZero;
                }
                // A negative denominator needs discount × days > 360. It would flip the yield's
                // sign, so it gives #NUM!.
                if (denominator < 0.0)
                {
                    return CalcError.Number;
                }
                return CalcConvert.ConvertNaNorInfinityToError(numerator / denominator);
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
        }
	}
}
