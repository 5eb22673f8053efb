/*
 * Computes a Treasury bill's yield from its price per 100 of face value, as (100 − price) ÷ price
 * × 360 ÷ days. Dates are handled as in TBILLEQ. Settlement on or after maturity, a non-positive
 * price or a term over 365 days gives #NUM!, and failed conversions give #VALUE!.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("TBillYield")]
	[FpCategory("Financial")]
	public class TBillYieldFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "TBILLYIELD";
			}
		}
        public override int MaxArgs
        {
            get
            {
                return 3;
            }
        }
		public override int MinArgs {
			get {
				return 3;
			}
		}

		public override object Evaluate(object[] args) {
            try
            {
                double price = CalcConvert.ToDouble(args[2]);
                DateTime settlement;
                // Numeric serial dates are reduced by CalcConvert.ToInt before conversion.
                // Non-numeric values go straight to CalcConvert.ToDateTime.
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
                // This check also guarantees days > 0 for whole-day dates, so the 360 ÷ days below
                // has a positive divisor.
                if (DateTime.Compare(settlement, maturity) >= 0)
                {
                    return CalcError.Number;
                }
                if (price <= 0.0)
                {
                    return CalcError.Number;
                }
                double days = maturity.ToOADate() - settlement.ToOADate();
                if (days > 365.0)
                {
                    return CalcError.Number;
                }
                double difference = 100.0 - price;
                // For example, price 98 and 180 days give (2 ÷ 98) × 2 ≈ 0.0408. A price above 100
                // gives a negative yield.
                return ((difference / price) * (360.0 / days));
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
        }
	}
}
