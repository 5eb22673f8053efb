/*
 * Computes depreciation between a start and an end period, which may be fractional, using a
 * declining-balance factor. Evaluate validates and supplies defaults, then hands off to
 * VariableDecliningBalance. That method either sums per-period DecliningBalance amounts with
 * fractional first and last weights, or uses SwitchingDepreciation. SwitchingDepreciation
 * accumulates from period 1 and moves to straight line once that gives more. In the switching
 * path, cost is first reduced by the depreciation taken before the start, so the later calls begin
 * from the book value at that point.
 */
namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[FpCategory("Financial")]
	[ExcelFunction("Vdb")]
	public class VdbFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "VDB";
			}
		}
		public override int MinArgs {
			get {
				return 5;
			}
		}
		public override int MaxArgs {
			get {
				return 7;
			}
		}
		/// <summary>
		/// Factor (position 5) and the no-switch flag (position 6) may be omitted.
		/// </summary>
		public override bool AcceptsMissingArgument(int i) {
            return ((i == 5) || (i == 6));
		}
        /// <summary>
        /// One period's declining-balance depreciation: book value at the period's start minus book
        /// value at its end. The end value is floored at salvage, and the result is never negative.
        /// For example, cost 1000, salvage 100, life 5, factor 2 and period 1 give rate 0.4 and
        /// 1000 − 600 = 400. Period 2 gives 600 − 360 = 240.
        /// </summary>
        internal double DecliningBalance(double cost, double salvage, double life, double period, double factor)
        {
            double rate = factor / life;
            double previous = 0.0;
            // A factor of life or more writes off everything in period 1. Later periods start with
            // previous 0 and end at zero book value, so after the salvage floor they yield 0.
            if (rate >= 1.0)
            {
                rate = 1.0;
                if (period == 1.0)
                {
                    previous = cost;
                }
            }
            else
            {
                previous = cost * Math.Pow(1.0 - rate, period - 1.0);
            }
            double current = cost * Math.Pow(1.0 - rate, period);
            if (current < salvage)
            {
                previous -= salvage;
            }
            else
            {
                previous -= current;
            }
            if (previous < 0.0)
            {
                previous = 0.0;
            }
            return previous;
        }

        /// <summary>
        /// Sums depreciation for periods 1 through ceil(end). Each period takes the larger of
        /// declining balance and straight line over the remaining life, and keeps straight line
        /// once chosen. The last period is weighted by its fraction. For example, end = 2.5 gives
        /// ceil 3 and weight 0.5, while a whole end gives weight 1.
        /// </summary>
        internal double SwitchingDepreciation(double cost, double salvage, double life, double remainingLife, double end, double factor)
        {
            double total = 0.0;
            double endCeiling = Math.Ceiling(end);
            int lastPeriod = (int) endCeiling;
            int period = 1;
            double remaining = cost - salvage;
            bool switched = false;
            double straightLine = 0.0;
            for (period = 1; period <= lastPeriod; period++)
            {
                double amount;
                double declining;
                if (!switched)
                {
                    declining = this.DecliningBalance(cost, salvage, life, period, factor);
                    // Straight-line amount spreads what is left to depreciate over the remaining
                    // periods. For example, with remaining 600 and remainingLife 5 in period 2, it
                    // is 600 ÷ 4 = 150.
                    straightLine = remaining / (remainingLife - (period - 1));
                    if (straightLine > declining)
                    {
                        amount = straightLine;
                        switched = true;
                    }
                    else
                    {
                        amount = declining;
                        remaining -= declining;
                    }
                }
                else
                {
                    // After the switch, the same straight-line amount repeats. remaining is no
                    // longer reduced, since the amount already spreads it evenly.
                    amount = straightLine;
                }
                if (period == lastPeriod)
                {
                    amount *= (end + 1.0) - endCeiling;
                }
                total += amount;
            }
            return total;
        }

        private double VariableDecliningBalance(double cost, double salvage, double life, double start, double end, double factor, bool noSwitch)
        {
            double startFloor = Math.Floor(start);
            double endCeiling = Math.Ceiling(end);
            int firstPeriod = (int) startFloor;
            int lastPeriod = (int) endCeiling;
            double result = 0.0;
            if (noSwitch)
            {
                for (int i = firstPeriod + 1; i <= lastPeriod; i++)
                {
                    double amount = this.DecliningBalance(cost, salvage, life, i, factor);
                    if (i == (firstPeriod + 1))
                    {
                        // First partial period is weighted by its part after start. For example,
                        // start 0.5 with end ≥ 1 gives weight 1 − 0.5 = 0.5.
                        amount *= Math.Min(end, startFloor + 1.0) - start;
                    }
                    else if (i == lastPeriod)
                    {
                        // Last period is weighted by its part up to end. For example, end 3.25
                        // gives ceil 4 and weight 0.25.
                        amount *= (end + 1.0) - endCeiling;
                    }
                    result += amount;
                }
                return result;
            }
            // the whole periods from the one holding the start to the one holding the end, less the shares of
            // the first before the start and of the last after the end
            double part = 0.0;
            if (start != startFloor)
            {
                // The share of the start's period that lies before start. It is found by
                // depreciating one period from the book value reached after startFloor periods,
                // with remaining life life − startFloor.
                part += (start - startFloor) * this.SwitchingDepreciation(cost - this.SwitchingDepreciation(cost, salvage, life, life, startFloor, factor), salvage, life, life - startFloor, 1.0, factor);
            }
            if (end != endCeiling)
            {
                // The share of the end's period that lies after end. It is found the same way from
                // the book value after endCeiling − 1 periods.
                part += (endCeiling - end) * this.SwitchingDepreciation(cost - this.SwitchingDepreciation(cost, salvage, life, life, endCeiling - 1.0, factor), salvage, life, life - endCeiling + 1.0, 1.0, factor);
            }
            // Book value at the start of period startFloor + 1. The next call therefore covers
            // only the periods from there to endCeiling, with a correspondingly shorter remaining
            // life.
            cost -= this.SwitchingDepreciation(cost, salvage, life, life, startFloor, factor);
            result = this.SwitchingDepreciation(cost, salvage, life, life - startFloor, endCeiling - startFloor, factor);
            return result - part;
        }

		public override object Evaluate(object[] args) {
            try
            {
                double cost = CalcConvert.ToDouble(args[0]);
                double salvage = CalcConvert.ToDouble(args[1]);
                double life = CalcConvert.ToDouble(args[2]);
                double start = CalcConvert.ToDouble(args[3]);
                double end = CalcConvert.ToDouble(args[4]);
                // Defaults are factor 2 (double declining balance) and switching to straight line
                // allowed.
                double factor = ArgumentHelper.IsGiven(args, 5) ? CalcConvert.ToDouble(args[5]) : 2.0;
                bool noSwitch = ArgumentHelper.IsGiven(args, 6) ? CalcConvert.ToBool(args[6]) : false;
                // Negative cost, salvage, life, start or end gives #NUM!, and so does an end
                // before the start.
                if ((cost < 0.0) || ((salvage < 0.0) || ((life < 0.0) || ((start < 0.0) || (end < 0.0)))))
                {
                    return CalcError.Number;
                }
                if (end < start)
                {
                    return CalcError.Number;
                }
                // When cost is below salvage and the range is exactly the first period, the result
                // is cost − salvage, which is negative here.
                if ((cost < salvage) && ((start == 0.0) && (end == 1.0)))
                {
                    return cost - salvage;
                }
                return this.VariableDecliningBalance(cost, salvage, life, start, end, factor, noSwitch);
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}
	}
}
