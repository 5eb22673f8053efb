namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Argument checks and shared steps of the financial functions (securities, cash flows, loans).
	/// </summary>
	internal static class FinancialHelper {
		/// <summary>
		/// The fraction of a year between two dates in a day count basis (YEARFRAC).
		/// </summary>
		internal static double YearFrac(DateTime start, DateTime end, int basis) {
			return CalcConvert.ToDouble(FunctionInfo.YearFracFunction.Evaluate(new object[] { start.ToOADate(), end.ToOADate(), (double)basis }));
		}

		/// <summary>
		/// Checks the dates, frequency and basis of a security function as Excel does (whole days, the first date
		/// before the second, frequency 1, 2 or 4, basis 0 to 4; else #NUM!) and applies it.
		/// </summary>
		internal static object Security(double first, double second, double frequency, double basis, Func<DateTime, DateTime, int, int, object> function) {
			first = Math.Truncate(first);
			second = Math.Truncate(second);
			frequency = Math.Truncate(frequency);
			basis = Math.Truncate(basis);
			if (first < 0.0 || first >= second || second > 2958465.0 || (frequency != 1.0 && frequency != 2.0 && frequency != 4.0) || basis < 0.0 || basis > 4.0) {
				return CalcError.Number;
			}
			return CalcHelper.Result(function(DateTime.FromOADate(first), DateTime.FromOADate(second), (int)frequency, (int)basis));
		}

		/// <summary>
		/// The interest part of a loan payment in a period (IPMT, CUMIPMT).
		/// </summary>
		internal static double Interest(double rate, double period, double periods, double present, double future, int type) {
			double payment = FinancialMath.Payment(rate, periods, present, future, type);
			if (period == 1.0) {
				return type > 0 ? 0.0 : -present * rate;
			}
			return (type > 0 ? FinancialMath.FutureValue(rate, period - 2.0, payment, present, 1) - payment : FinancialMath.FutureValue(rate, period - 1.0, payment, present, 0)) * rate;
		}

		/// <summary>
		/// Solves f(rate) = 0 by Newton steps from a guess (IRR, XIRR); NaN when it doesn't converge.
		/// </summary>
		internal static double Solve(Func<double, double> function, double guess) {
			double rate = guess;
			for (int i = 0; i < 100; i++) {
				double value = function(rate);
				double step = 1E-7 * Math.Max(1.0, Math.Abs(rate));
				double slope = (function(rate + step) - value) / step;
				double next = rate - value / slope;
				if (double.IsNaN(next) || double.IsInfinity(next) || next <= -1.0) {
					return double.NaN;
				}
				if (Math.Abs(next - rate) < 1E-12 * Math.Max(1.0, Math.Abs(rate))) {
					return next;
				}
				rate = next;
			}
			return double.NaN;
		}

		/// <summary>
		/// Collects the numbers of a cash flow argument; #NUM! unless it has a positive and a negative value.
		/// </summary>
		internal static CalcError CashFlows(object values, List<double> flows) {
			CalcError error = CalcHelper.CollectNumbers(new object[] { values }, flows, false);
			return error ?? (flows.Exists(x => x > 0.0) && flows.Exists(x => x < 0.0) ? null : CalcError.Number);
		}

		/// <summary>
		/// Applies a database function (DSUM and the like) to the values of the field column in the rows of the
		/// database that meet the criteria range: the values, and the numbers among them. Without a field each
		/// matching row counts as the number 0. A malformed database, field or criteria range is #VALUE!.
		/// </summary>
		internal static object Database(object[] args, Func<List<object>, List<double>, object> aggregate) {
			try {
				CalcArray table = CalcConvert.RepresentAsArray(args[0]);
				CalcArray criteria = CalcConvert.RepresentAsArray(args[2]);
				bool field = ArgumentHelper.IsGiven(args, 1);
				System.Collections.IEnumerator rows = field ? new FarPoint.Excel.DatabaseCriteriaEnumerator(table, CalcHelper.ToScalar(args[1]), criteria) : new FarPoint.Excel.DatabaseCriteriaEnumerator(table, criteria);
				List<object> values = new List<object>();
				List<double> numbers = new List<double>();
				while (rows.MoveNext()) {
					object value = field ? rows.Current : 0.0;
					double number = 0.0;
					values.Add(value);
					if (CalcConvert.TryConvert(value, ref number)) {
						numbers.Add(number);
					}
				}
				return CalcHelper.Result(aggregate(values, numbers));
			} catch (InvalidCastException) {
				return CalcError.Value;
			}
		}

		/// <summary>
		/// The fixed-declining balance depreciation of a period (DB): the rate rounded to three places, a first
		/// year of the given months and the rest of them after the life.
		/// </summary>
		internal static double FixedDeclining(double cost, double salvage, double life, double period, double months) {
			double rate = cost == 0.0 ? 1.0 : Math.Round(1.0 - Math.Pow(salvage / cost, 1.0 / life), 3, MidpointRounding.AwayFromZero);
			double depreciation = cost * rate * months / 12.0;
			double total = depreciation;
			for (double p = 2.0; p <= period; p++) {
				depreciation = p == life + 1.0 ? (cost - total) * rate * (12.0 - months) / 12.0 : (cost - total) * rate;
				total += depreciation;
			}
			return depreciation;
		}
	}
}
