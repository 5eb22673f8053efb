/*
 * Solves for the per-period rate at which the annuity balance equation is zero, returning that
 * root or #NUM!. Evaluate reads the arguments, narrows a RootSearch range and runs Newton's method
 * from the guess. If that fails, it tries rates above and below the guess until it has points of
 * both signs. It then hands that bracket to TrySolveBracketed. Every helper shares the RootSearch
 * state and a RateArguments struct by ref. FinancialMath.UpdateSearch records each evaluated point
 * and reports when the search is done, and state.Root is the answer.
 */
namespace FarPoint.CalcEngine {
	using System;
	using FarPoint.CalcEngine.Functions;

	[Serializable]
	[FpCategory("Financial")]
	[ExcelFunction("Rate")]
	public class RateFunctionInfo : FunctionInfo {
		public override string Name {
			get {
				return "RATE";
			}
		}
		public override int MinArgs {
			get {
				return 3;
			}
		}
		public override int MaxArgs {
			get {
				return 6;
			}
		}
		/// <summary>
		/// Future value, type and guess (positions 3 to 5) may be omitted. Evaluate supplies their
		/// defaults.
		/// </summary>
		public override bool AcceptsMissingArgument(int i) {
            return (i == 3 || i == 4 || i == 5);
		}

        /// <summary>
        /// Estimates the slope of the balance function around rate as a difference quotient over
        /// rate ± delta. If a side would leave the search range, that side uses rate itself, giving
        /// a one-sided estimate. If both sides collapse onto rate, there is no interval and the
        /// method fails. For example, with rate 0.05 and delta 1e-6, slope = (f(0.050001) −
        /// f(0.049999)) / 2e-6.
        /// </summary>
        internal bool TryEstimateSlope(double rate, ref double slope, double delta, ref RootSearch state, ref RateArguments arguments)
        {
            double lowValue = 0.0;
            double low = rate - delta;
            if (low < state.Lower)
            {
                low = rate;
            }
            double high = rate + delta;
            if (high > state.Upper)
            {
                high = rate;
            }
            if (low == high)
            {
                return false;
            }
            if (!this.TryEvaluate(low, ref lowValue, ref arguments))
            {
                return false;
            }
            double highValue = 0.0;
            if (!this.TryEvaluate(high, ref highValue, ref arguments))
            {
                return false;
            }
            slope = (highValue - lowValue) / (high - low);
            return true;
        }

        /// <summary>
        /// Newton's method for at most 100 steps, starting from guess. Each evaluated point goes
        /// through UpdateSearch first, so a point that finishes the search ends the loop. It also
        /// records bracketing points for the fallback. It fails on leaving the range, on a failed
        /// evaluation, or on a zero derivative.
        /// </summary>
        internal bool TryNewton(ref RootSearch state, ref RateArguments arguments, double guess)
        {
            // Steps are measured relative to the sizes of both rates, and stopping needs half of
            // the state's tolerance.
            double tolerance = state.Tolerance / 2.0;
            for (int iteration = 0; iteration < 100; iteration++)
            {
                double value = 0.0;
                double derivative = 0.0;
                if ((guess < state.Lower) || (guess > state.Upper))
                {
                    return false;
                }
                if (!this.TryEvaluate(guess, ref value, ref arguments))
                {
                    return false;
                }
                if (FinancialMath.UpdateSearch(guess, value, ref state))
                {
                    return true;
                }
                if (!this.TryEvaluateDerivative(guess, ref derivative, ref arguments))
                {
                    return false;
                }
                if (derivative == 0.0)
                {
                    return false;
                }
                // Newton step with the correction scaled by 1.000001, a slightly longer step than
                // plain Newton.
                double next = guess - ((1.000001 * value) / derivative);
                // The step no longer moves the rate in double precision, so the rate is taken as
                // the root.
                if (next == guess)
                {
                    state.Root = guess;
                    return true;
                }
                // Relative change. For example, going from 0.10 to 0.1001 gives 0.0001 / 0.2001 ≈
                // 0.0005.
                double change = Math.Abs(next - guess) / (Math.Abs(guess) + Math.Abs(next));
                guess = next;
                if (change < tolerance)
                {
                    state.Root = guess;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Balance function f(r) = pv(1+r)^n + pmt(1 + r·type)((1+r)^n − 1)/r + fv, and its root is
        /// the RATE result. For example, n = 2, pmt = −100, pv = 190, fv = 0, type 0 and r = 0.05
        /// give 190 × 1.1025 − 100 × 2.05 = 4.475.
        /// </summary>
        internal bool TryEvaluate(double rate, ref double value, ref RateArguments arguments)
        {
            // Rejects r ≤ −1, where 1 + r is not positive, and NaN, since the negated comparison
            // is true for it. It also rejects r = 0, where the annuity factor divides by zero.
            if (!(rate > -1.0) || (rate == 0.0))
            {
                return false;
            }
            double growth = Math.Pow(1.0 + rate, arguments.Periods);
            double annuity = (Math.Pow(1.0 + rate, arguments.Periods) - 1.0) / rate;
            value = (arguments.PresentValue * growth) + (arguments.Payment * (1.0 + (rate * arguments.Type)) * annuity) + arguments.FutureValue;
            return true;
        }

        /// <summary>
        /// Derivative of the TryEvaluate function, used by TryNewton as the slope. It has the same
        /// domain limits: r must exceed −1 and not be 0.
        /// </summary>
        internal bool TryEvaluateDerivative(double rate, ref double value, ref RateArguments arguments)
        {
            if (!(rate > -1.0) || (rate == 0.0))
            {
                return false;
            }
            // This power is (1+r)^(n−1), one power lower than in TryEvaluate. It multiplies n in
            // the chain-rule terms.
            double growth = Math.Pow(1.0 + rate, arguments.Periods - 1.0);
            double annuity = (Math.Pow(1.0 + rate, arguments.Periods) - 1.0) / rate;
            value = ((-arguments.Payment * annuity) / rate) + ((growth * arguments.Periods) * (arguments.PresentValue + (arguments.Payment * (arguments.Type + (1.0 / rate)))));
            return true;
        }

		/// <summary>
		/// Evaluates one candidate rate inside the range and feeds it to UpdateSearch, so the state
		/// gains a positive or negative point. It returns true only when UpdateSearch reports that
		/// the search is done. Evaluate ignores this result and checks the state's flags instead.
		/// </summary>
		internal bool TryBracket(ref RootSearch state, ref RateArguments arguments, double rate)
        {
            double value = 0.0;
            if ((rate < state.Lower) || (rate > state.Upper))
            {
                return false;
            }
            if (!this.TryEvaluate(rate, ref value, ref arguments))
            {
                return false;
            }
            if (!FinancialMath.UpdateSearch(rate, value, ref state))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Narrows a bracket that already holds a point with a positive value and one with a
        /// negative value, for up to 160 rounds. Rounds cycle in groups of four. Step 0 takes an
        /// interpolated point from the midpoint value. Step 2 tries a secant-style step once the
        /// bracket is narrow. The other steps bisect. Every candidate goes through UpdateSearch,
        /// and the loop ends when the relative bracket width drops below the tolerance.
        /// </summary>
        internal bool TrySolveBracketed(ref RootSearch state, ref RateArguments arguments)
        {
            int newtonStart = 0;
            if (!state.HasPositive || !state.HasNegative)
            {
                return false;
            }
            // Relative width of the bracket. For example, rates 0.1 and 0.05 give 0.05 / 0.15 ≈
            // 0.33, so step 2 is skipped until the width is 0.1 or less.
            double width = Math.Abs(state.PositiveRate - state.NegativeRate) / (Math.Abs(state.PositiveRate) + Math.Abs(state.NegativeRate));
            for (int iteration = 0; iteration < 160; iteration++)
            {
                double value = 0.0;
                double rate;
                int step = iteration % 4;
                if (step == 0)
                {
                    rate = (state.PositiveRate + state.NegativeRate) / 2.0;
                    if (!this.TryEvaluate(rate, ref value, ref arguments))
                    {
                        continue;
                    }
                    if (value == 0.0)
                    {
                        FinancialMath.UpdateSearch(rate, value, ref state);
                        return true;
                    }
                    // The two end values have opposite signs, so their product is negative and the
                    // square root is real and at least |value|. The shift below is therefore at
                    // most one half-bracket from the midpoint.
                    double root = Math.Sqrt((value * value) - (state.PositiveValue * state.NegativeValue));
                    if (root == 0.0)
                    {
                        continue;
                    }
                    rate += ((rate - state.PositiveRate) * value) / root;
                }
                else if ((step == 2) && !(width > 0.1))
                {
                    double start;
                    double startValue = 0.0;
                    double slope = 0.0;
                    // newtonStart advances on each step-2 round, so successive rounds rotate
                    // through different starting points. Cases 1 and 3 use the evaluated midpoint.
                    switch (newtonStart++ % 4)
                    {
                        case 0:
                            start = state.PositiveValue;
                            break;

                        case 2:
                            start = state.NegativeRate;
                            startValue = state.NegativeValue;
                            break;

                        default:
                            start = (state.PositiveRate + state.NegativeRate) / 2.0;
                            if (!this.TryEvaluate(start, ref startValue, ref arguments))
                            {
                                continue;
                            }
                            break;
                    }
                    // The slope is sampled over one millionth of the current bracket width.
                    double delta = Math.Abs(state.PositiveRate - state.NegativeRate) / 1000000.0;
                    if (!this.TryEstimateSlope(start, ref slope, delta, ref state, ref arguments) || (slope == 0.0))
                    {
                        continue;
                    }
                    rate = start - ((1.01 * startValue) / slope);
                    // A candidate outside both bracket ends is dropped. The bracket only narrows
                    // through points inside it.
                    if ((rate < state.PositiveRate) && (rate < state.NegativeRate))
                    {
                        continue;
                    }
                    if ((rate > state.PositiveRate) && (rate > state.NegativeRate))
                    {
                        continue;
                    }
                }
                else
                {
                    rate = (state.PositiveRate + state.NegativeRate) / 2.0;
                }
                if (!this.TryEvaluate(rate, ref value, ref arguments))
                {
                    continue;
                }
                if (FinancialMath.UpdateSearch(rate, value, ref state))
                {
                    return true;
                }
                width = Math.Abs(state.PositiveRate - state.NegativeRate) / (Math.Abs(state.PositiveRate) + Math.Abs(state.NegativeRate));
                // When the bracket is relatively narrow enough, its positive-valued end is
                // returned as the root.
                if (width < state.Tolerance)
                {
                    state.Root = state.PositiveRate;
                    return true;
                }
            }
            return false;
        }

		public override object Evaluate(object[] args) {
            try
            {
                double periods = CalcConvert.ToDouble(args[0]);
                double payment = CalcConvert.ToDouble(args[1]);
                double presentValue = CalcConvert.ToDouble(args[2]);
                // Defaults are future value 0, type 0 (payments at period end) and guess 0.1.
                double futureValue = ArgumentHelper.IsGiven(args, 3) ? CalcConvert.ToDouble(args[3]) : 0.0;
                int type = ArgumentHelper.IsGiven(args, 4) ? CalcConvert.ToInt(args[4]) : 0;
                double guess = ArgumentHelper.IsGiven(args, 5) ? CalcConvert.ToDouble(args[5]) : 0.1;

                // A period count of zero or less gives #NUM! before any search begins.
                if (periods <= 0.0)
                {
                    return CalcError.Number;
                }
                if (type < 0)
                {
                    return CalcError.Value;
                }
                // Any type above 1 is treated as 1, so only 0 and 1 reach the balance function.
                if (type > 1)
                {
                    type = 1;
                }
                RootSearch state = new RootSearch();
                FinancialMath.InitializeSearch(ref state);
                // Narrows the search range by periods. The upper bound is the rate r where
                // (1+r)^periods equals this magnitude, which keeps the power terms in TryEvaluate
                // finite.
                state.Lower = Math.Max(state.Lower, -Math.Pow(1.7976931348623157E+298, 1.0 / periods) + 1.0);
                state.Upper = Math.Min(state.Upper, Math.Pow(1.7976931348623157E+298, 1.0 / periods) - 1.0);
                RateArguments arguments = new RateArguments();
                arguments.Periods = periods;
                arguments.Payment = payment;
                arguments.PresentValue = presentValue;
                arguments.FutureValue = futureValue;
                arguments.Type = type;

                bool found = this.TryNewton(ref state, ref arguments, guess);
                if (!found)
                {
                    // factor runs 2, 4, 8, 16, 32 and 64. Each round tries guess × factor and
                    // guess ÷ factor, so there are at most 12 extra points, and the loop stops
                    // early once both signs are seen.
                    int factor = 2;
                    while ((!state.HasNegative || !state.HasPositive) && (factor < 100))
                    {
                        this.TryBracket(ref state, ref arguments, guess * factor);
                        this.TryBracket(ref state, ref arguments, guess / factor);
                        factor *= 2;
                    }
                    found = this.TrySolveBracketed(ref state, ref arguments);
                }
                if (found)
                {
                    // The root stored by whichever solver finished, boxed as a double.
                    return state.Root;
                }
                return CalcError.Number;
            }
            catch (InvalidCastException)
            {
                return CalcError.Value;
            }
		}

        /// <summary>
        /// The fixed inputs of the balance equation. They are passed by ref to every evaluation, so
        /// they are set once in Evaluate.
        /// </summary>
        internal struct RateArguments
        {
            public double Periods;
            public double Payment;
            public double PresentValue;
            public double FutureValue;
            public int Type;
        }
	}
}
