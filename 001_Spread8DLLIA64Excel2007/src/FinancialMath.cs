/*
 * Time-value and bond arithmetic for spreadsheet financial functions. It covers annuity payments
 * and future values, a bracketing record for root searches over rates, lookups keyed by
 * three-letter currency codes, day counts under numbered bases, coupon schedules, and bond price,
 * odd-first-period price and duration. DaysBetween picks a 30/360 or actual count by basis.
 * CouponDate steps back from maturity in 12/frequency-month periods, and CouponDays, CouponCount
 * and the day helpers built on it feed Price and OddFirstPrice. Every member is static and
 * stateless; the caller owns the search record, resets it with InitializeSearch, then passes it by
 * ref to UpdateSearch for each guess.
 */
using System;
using FarPoint.CalcEngine;

internal class FinancialMath
{
  /// <summary>
  /// Clears both sample flags and sets the bounds to -1e10 and 1e10 and the tolerance to 1e-10.
  /// </summary>
  internal static void InitializeSearch(ref FarPoint.CalcEngine.Functions.RootSearch search)
  {
    search.HasPositive = search.HasNegative = false;
    search.Lower = -10000000000.0;
    search.Upper = 10000000000.0;
    search.Tolerance = 1E-10;
  }

  /// <summary>
  /// Takes a guess and the searched function's value at it, and keeps one negative and one positive
  /// sample as a bracket. Returns true, with Root set to guess, only when value is neither below
  /// nor above zero.
  /// </summary>
  internal static bool UpdateSearch(double guess, double value, ref FarPoint.CalcEngine.Functions.RootSearch search)
  {
    if (value < 0.0)
    {
      if (!search.HasNegative)
      {
        search.NegativeRate = guess;
        search.NegativeValue = value;
        search.HasNegative = true;
        return false;
      }
      // A later negative sample replaces the stored one in two cases. Before any positive sample,
      // it replaces it when it lies nearer zero: -2 replaces -5, since 2 < 5. Once a positive
      // sample exists, it replaces it when its guess is nearer the positive rate than the bracket
      // is wide.
      if (!search.HasPositive && -value < -search.NegativeValue || search.HasPositive && System.Math.Abs(guess - search.PositiveRate) < System.Math.Abs(search.PositiveRate - search.NegativeRate))
      {
        search.NegativeRate = guess;
        search.NegativeValue = value;
      }
    }
    else
    {
      if (value > 0.0)
      {
        if (search.HasPositive)
        {
          if (search.HasNegative)
          {
            // With both signs seen, a positive sample is kept only if it narrows the bracket. With
            // no negative yet, the smaller positive value wins.
            if (System.Math.Abs(guess - search.NegativeRate) < System.Math.Abs(search.PositiveRate - search.NegativeRate))
            {
              search.PositiveRate = guess;
              search.PositiveValue = value;
            }
          }
          else if (value < search.PositiveValue)
          {
            search.PositiveRate = guess;
            search.PositiveValue = value;
          }
        }
        else
        {
          search.PositiveRate = guess;
          search.PositiveValue = value;
          search.HasPositive = true;
        }
        return false;
      }
      search.Root = guess;
      return true;
    }
    return false;
  }

  /// <summary>
  /// Gives the level payment, negated. Any type at or below 0 means end-of-period payments; above
  /// 0, the result is divided by (1+rate). Example: rate 0.1, 2 periods, pv 100, fv 0, type 0 gives
  /// growth 1.21, then 10/(1-1/1.21) = 57.619, returned as -57.619.
  /// </summary>
  internal static double Payment(double rate, double periods, double presentValue, double futureValue, int type)
  {
    double payment;
    if (rate == 0.0)
    {
      payment = (presentValue + futureValue) / periods;
    }
    else
    {
      double growth = System.Math.Pow(1.0 + rate, periods);
      payment = type <= 0 ? (futureValue * rate / (growth - 1.0) + presentValue * rate / (1.0 - 1.0 / growth)) : (futureValue * rate / (growth - 1.0) + presentValue * rate / (1.0 - 1.0 / growth)) / (1.0 + rate);
    }
    return -payment;
  }

  /// <summary>
  /// Example: rate 0.1, 2 periods, payment -10, pv 0, type 0 gives -10 * 0.21 / 0.1 = -21, returned
  /// as 21. A type above 0 multiplies the payment term by (1+rate).
  /// </summary>
  internal static double FutureValue(double rate, double periods, double payment, double presentValue, int type)
  {
    double value;
    if (rate == 0.0)
    {
      value = presentValue + payment * periods;
    }
    else
    {
      double growth = System.Math.Pow(1.0 + rate, periods);
      value = type <= 0 ? presentValue * growth + payment * (growth - 1.0) / rate : presentValue * growth + payment * (1.0 + rate) * (growth - 1.0) / rate;
    }
    return -value;
  }

  /// <summary>
  /// The first character picks a case, then a case-sensitive compare of at most three characters.
  /// "EURO" matches EUR because only three characters are compared, while "EU" does not. Unmatched
  /// codes give 2, and an empty string throws at currency[0]. Only PTE differs from
  /// GetDisplayPrecision: 1 here, 2 there.
  /// </summary>
  internal static int GetCalculationPrecision(string currency)
  {
    switch (currency[0])
    {
      case 'A':
        if (string.Compare("ATS", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'B':
        if (string.Compare("BEF", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'D':
        if (string.Compare("DEM", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'E':
        if (string.Compare("ESP", 0, currency, 0, 3) == 0)
          return 0;
        if (string.Compare("EUR", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'F':
        if (string.Compare("FIM", 0, currency, 0, 3) == 0)
          return 2;
        if (string.Compare("FRF", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'G':
        if (string.Compare("GRD", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'I':
        if (string.Compare("IEP", 0, currency, 0, 3) == 0)
          return 2;
        if (string.Compare("ITL", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'L':
        if (string.Compare("LUX", 0, currency, 0, 3) == 0 || string.Compare("LUF", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'N':
        if (string.Compare("NLG", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'P':
        if (string.Compare("PTE", 0, currency, 0, 3) == 0)
          return 1;
        break;
    }
    return 2;
  }

  internal static int GetDisplayPrecision(string currency)
  {
    switch (currency[0])
    {
      case 'A':
        if (string.Compare("ATS", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'B':
        if (string.Compare("BEF", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'D':
        if (string.Compare("DEM", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'E':
        if (string.Compare("ESP", 0, currency, 0, 3) == 0)
          return 0;
        if (string.Compare("EUR", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'F':
        if (string.Compare("FIM", 0, currency, 0, 3) == 0)
          return 2;
        if (string.Compare("FRF", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'G':
        if (string.Compare("GRD", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'I':
        if (string.Compare("IEP", 0, currency, 0, 3) == 0)
          return 2;
        if (string.Compare("ITL", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'L':
        if (string.Compare("LUX", 0, currency, 0, 3) == 0 || string.Compare("LUF", 0, currency, 0, 3) == 0)
          return 0;
        break;
      case 'N':
        if (string.Compare("NLG", 0, currency, 0, 3) == 0)
          return 2;
        break;
      case 'P':
        if (string.Compare("PTE", 0, currency, 0, 3) == 0)
          return 2;
        break;
    }
    return 2;
  }

  /// <summary>
  /// Returns the listed constant for the matched code, passed through Math.Round to digits places,
  /// so DEM with digits 2 gives 1.96. LUX and LUF share BEF's constant. Unmatched codes give -1,
  /// and digits outside 0 to 15 makes Math.Round throw.
  /// </summary>
  internal static double GetEuroRate(string currency, int digits)
  {
    switch (currency[0])
    {
      case 'A':
        if (string.Compare("ATS", 0, currency, 0, 3) == 0)
          return System.Math.Round(13.7603, digits);
        break;
      case 'B':
        if (string.Compare("BEF", 0, currency, 0, 3) == 0)
          return System.Math.Round(40.3399, digits);
        break;
      case 'D':
        if (string.Compare("DEM", 0, currency, 0, 3) == 0)
          return System.Math.Round(1.95583, digits);
        break;
      case 'E':
        if (string.Compare("ESP", 0, currency, 0, 3) == 0)
          return System.Math.Round(166.386, digits);
        if (string.Compare("EUR", 0, currency, 0, 3) == 0)
          return System.Math.Round(1.0, digits);
        break;
      case 'F':
        if (string.Compare("FIM", 0, currency, 0, 3) == 0)
          return System.Math.Round(5.94573, digits);
        if (string.Compare("FRF", 0, currency, 0, 3) == 0)
          return System.Math.Round(6.55957, digits);
        break;
      case 'G':
        if (string.Compare("GRD", 0, currency, 0, 3) == 0)
          return System.Math.Round(340.75, digits);
        break;
      case 'I':
        if (string.Compare("IEP", 0, currency, 0, 3) == 0)
          return System.Math.Round(0.787564, digits);
        if (string.Compare("ITL", 0, currency, 0, 3) == 0)
          return System.Math.Round(1936.27, digits);
        break;
      case 'L':
        if (string.Compare("LUX", 0, currency, 0, 3) == 0 || string.Compare("LUF", 0, currency, 0, 3) == 0)
          return System.Math.Round(40.3399, digits);
        break;
      case 'N':
        if (string.Compare("NLG", 0, currency, 0, 3) == 0)
          return System.Math.Round(2.20371, digits);
        break;
      case 'P':
        if (string.Compare("PTE", 0, currency, 0, 3) == 0)
          return System.Math.Round(200.482, digits);
        break;
    }
    return -1.0;
  }

  /// <summary>
  /// Any overflow, or a power with no real value, becomes NaN; rate -2 with periods 0.5 gives
  /// Pow(-1, 0.5), which is NaN.
  /// </summary>
  internal static double GrowthFactor(double rate, double periods)
  {
    double factor = System.Math.Pow(1.0 + rate, periods);
    if (double.IsNaN(factor) || double.IsInfinity(factor))
      return double.NaN;
    return factor;
  }

  /// <summary>
  /// Computes (growth-1)/rate, returning periods at rate 0 to avoid 0/0; rate 0.1 over 2 periods
  /// gives 2.1.
  /// </summary>
  internal static double AnnuityFactor(double rate, double periods)
  {
    if (rate == 0.0)
      return periods;
    double growth = System.Math.Pow(1.0 + rate, periods);
    double factor = (growth - 1.0) / rate;
    if (double.IsNaN(factor) || double.IsInfinity(factor))
      return double.NaN;
    return factor;
  }

  /// <summary>
  /// The day values are A (issue to settlement), DSC (settlement to first coupon), DFC (issue to
  /// first coupon) and the period length E; N comes from CouponCount. The price is redemption and
  /// coupons discounted at yield/frequency per period, with the first coupon scaled by DFC/E, less
  /// A/E of a coupon.
  /// </summary>
  internal static double OddFirstPrice(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double yield, double redemption, int frequency, int basis)
  {
    double accruedDays = FinancialMath.DaysBetween(issue, settlement, basis);
    double daysToFirstCoupon = FinancialMath.DaysBetween(settlement, firstCoupon, basis);
    double firstPeriodDays = FinancialMath.DaysBetween(issue, firstCoupon, basis);
    double couponDays = FinancialMath.CouponDays(settlement, maturity, frequency, basis);
    int couponCount = FinancialMath.CouponCount(settlement, maturity, frequency);
    double coupon = 100.0 * rate / frequency;
    double yieldFactor = 1.0 + yield / frequency;
    // A DSC longer than one period means a long first period, so N and the day values are rebuilt
    // from firstCoupon.
    if (daysToFirstCoupon > couponDays)
    {
      if (basis == 0 || basis == 4)
      {
        int days = FinancialMath.DaysBetween(firstCoupon, maturity, basis);
        // Periods are fixed-length here, so 400 days over 180-day periods gives N = 1 + ceil(2.22)
        // = 4.
        couponCount = 1 + (int) System.Math.Ceiling(days / couponDays);
      }
      else
      {
        DateTime nextDate = new DateTime(firstCoupon.Year, firstCoupon.Month, firstCoupon.Day);
        couponCount = 0;
        // Hops of 12/frequency months from firstCoupon are counted until one reaches maturity. The
        // partial last stretch is then added, rounded up, plus one for firstCoupon itself. The
        // int.MaxValue test only bounds the loop.
        while (couponCount < int.MaxValue)
        {
          DateTime previousDate = new DateTime(nextDate.Year, nextDate.Month, nextDate.Day);
          nextDate = nextDate.AddMonths(12 / frequency);
          if (System.DateTime.Compare(nextDate, maturity) >= 0)
          {
            couponCount += (int) System.Math.Ceiling(FinancialMath.DaysBetween(previousDate, maturity, basis) / FinancialMath.CouponDays(previousDate, nextDate, frequency, basis)) + 1;
            break;
          }
          ++couponCount;
        }
        // Re-expresses the day values as E times the number of coupon periods between the dates,
        // with firstCoupon anchoring the schedule.
        accruedDays = couponDays * FinancialMath.CouponPeriodsBetween(issue, settlement, firstCoupon, frequency, basis);
        daysToFirstCoupon = couponDays * FinancialMath.CouponPeriodsBetween(settlement, firstCoupon, firstCoupon, frequency, basis);
        firstPeriodDays = couponDays * FinancialMath.CouponPeriodsBetween(issue, firstCoupon, firstCoupon, frequency, basis);
      }
    }
    double redemptionValue = redemption / System.Math.Pow(yieldFactor, (couponCount - 1) + daysToFirstCoupon / couponDays);
    double firstCouponValue = firstPeriodDays / couponDays / System.Math.Pow(yieldFactor, daysToFirstCoupon / couponDays);
    // This is the geometric sum v + ... + v^(N-1) with v = 1/yieldFactor, shifted by DSC/E. N 3
    // and yieldFactor 1.05 give 0.95238 + 0.90703 = 1.8594.
    double laterCouponsValue = System.Math.Pow(yieldFactor, -daysToFirstCoupon / couponDays) * (System.Math.Pow(yieldFactor, -couponCount) - 1.0 / yieldFactor) / (1.0 / yieldFactor - 1.0);
    return redemptionValue + coupon * (firstCouponValue + laterCouponsValue - accruedDays / couponDays);
  }

  /// <summary>
  /// Measures startDate to endDate in coupon periods, with dates laid back from the maturity
  /// argument. Each stretch is divided by the length of its own period: a single fraction if
  /// endDate comes before the next coupon, otherwise the first partial fraction, plus one per whole
  /// period, plus the last partial fraction.
  /// </summary>
  internal static double CouponPeriodsBetween(DateTime startDate, DateTime endDate, DateTime maturity, int frequency, int basis)
  {
    DateTime nextDate = FinancialMath.CouponDate(startDate, maturity, frequency, true);
    DateTime previousDate = FinancialMath.CouponDate(startDate, maturity, frequency, false);
    if (System.DateTime.Compare(nextDate, endDate) >= 0)
      return FinancialMath.DaysBetween(startDate, endDate, basis) / FinancialMath.CouponDays(previousDate, nextDate, frequency, basis);
    double periods = FinancialMath.DaysBetween(startDate, nextDate, basis) / FinancialMath.CouponDays(previousDate, nextDate, frequency, basis);
    while (true)
    {
      previousDate = new DateTime(nextDate.Year, nextDate.Month, nextDate.Day);
      nextDate = nextDate.AddMonths(12 / frequency);
      if (System.DateTime.Compare(nextDate, endDate) >= 0)
      {
        periods += FinancialMath.DaysBetween(previousDate, endDate, basis) / FinancialMath.CouponDays(previousDate, nextDate, frequency, basis);
        break;
      }
      ++periods;
    }
    return periods;
  }

  /// <summary>
  /// Equals rate times FutureValue's type-0 result, written without dividing by rate, so rate 0
  /// gives 0 rather than 0/0. Rate 0.1, 2 periods, payment -10, pv 0 gives 2.1.
  /// </summary>
  internal static double FutureValueTimesRate(double presentValue, double payment, double rate, double periods)
  {
    double growth = System.Math.Pow(1.0 + rate, periods);
    double value = -(presentValue * growth * rate + payment * (growth - 1.0));
    if (double.IsNaN(value) || double.IsInfinity(value))
      return double.NaN;
    return value;
  }

  /// <summary>
  /// Computes (-pv*growth - fv) / ((1+rate*type) * annuity), with NaN for any NaN or infinite step.
  /// Rate 0.1, 2 periods, pv 100, fv 0, type 0 gives -121 / 2.1 = -57.619, matching Payment.
  /// </summary>
  internal static double PaymentOrNaN(double rate, double periods, double presentValue, double futureValue, int type)
  {
    double growth = FinancialMath.GrowthFactor(rate, periods);
    double annuity = FinancialMath.AnnuityFactor(rate, periods);
    double numerator = -presentValue * growth - futureValue;
    double timing = 1.0 + rate * type;
    double denominator = timing * annuity;
    double payment = numerator / denominator;
    if (double.IsNaN(payment) || double.IsInfinity(payment))
      return double.NaN;
    return payment;
  }

  /// <summary>
  /// Basis 1 gives 366 in a leap year of date and 365 otherwise; any basis not listed gives -1.
  /// </summary>
  internal static int DaysInYear(DateTime date, int basis)
  {
    switch (basis)
    {
      case 0:
        return 360;
      case 1:
        return System.DateTime.IsLeapYear(date.Year) ? 366 : 365;
      case 2:
        return 360;
      case 3:
        return 365;
      case 4:
        return 360;
      default:
        return -1;
    }
  }

  /// <summary>
  /// Unlike DaysBetween, nothing is reordered. Bases 1 to 3 subtract whole-day serials. Basis 4
  /// takes raw month and day differences with no 31st rule, so Jan 31 to Mar 1 gives 2*30 + (1-31)
  /// = 30.
  /// </summary>
  internal static int DaysDifference(DateTime startDate, DateTime endDate, int basis)
  {
    int months = (endDate.Year - startDate.Year) * 12 + (endDate.Month - startDate.Month);
    int days = endDate.Day - startDate.Day;
    switch (basis)
    {
      case 0:
        return FarPoint.CalcEngine.CalcConvert.ToInt(new FarPoint.CalcEngine.Days360FunctionInfo().Evaluate(new object[] { startDate, endDate }));
      case 1:
      case 2:
      case 3:
        int startSerial = (int) startDate.ToOADate();
        int endSerial = (int) endDate.ToOADate();
        return endSerial - startSerial;
      case 4:
        return months * 30 + days;
      default:
        return -1;
    }
  }

  /// <summary>
  /// Order matters: the end-31 rule reads startDay before the February change. So Feb 28, 2023 to
  /// Mar 31, 2023 keeps endDay 31, turns startDay into 30 and gives 31.
  /// </summary>
  internal static int DaysUs30360(DateTime startDate, DateTime endDate)
  {
    int startYear = startDate.Year;
    int startMonth = startDate.Month;
    int startDay = startDate.Day;
    int endYear = endDate.Year;
    int endMonth = endDate.Month;
    int endDay = endDate.Day;
    if (endDay == 31 && startDay >= 30)
      endDay = 30;
    if (startDay == 31)
      startDay = 30;
    if (startMonth == 2 && System.DateTime.DaysInMonth(startDate.Year, startDate.Month) == startDate.Day)
    {
      if (endMonth == 2 && System.DateTime.DaysInMonth(endDate.Year, endDate.Month) == endDate.Day)
        endDay = 30;
      startDay = 30;
    }
    return (endYear - startYear) * 360 + (endMonth - startMonth) * 30 + (endDay - startDay);
  }

  /// <summary>
  /// Both February month-ends become 30 first, so the end-31 rule sees them: Feb 28, 2023 to Mar
  /// 31, 2023 gives 30 here.
  /// </summary>
  internal static int DaysUs30360EndOfFebruary(DateTime startDate, DateTime endDate)
  {
    int startYear = startDate.Year;
    int startMonth = startDate.Month;
    int startDay = startDate.Day;
    int endYear = endDate.Year;
    int endMonth = endDate.Month;
    int endDay = endDate.Day;
    if (startMonth == 2 && System.DateTime.DaysInMonth(startDate.Year, startDate.Month) == startDate.Day)
      startDay = 30;
    if (endMonth == 2 && System.DateTime.DaysInMonth(endDate.Year, endDate.Month) == endDate.Day)
      endDay = 30;
    if (endDay == 31 && startDay >= 30)
      endDay = 30;
    if (startDay == 31)
      startDay = 30;
    return (endYear - startYear) * 360 + (endMonth - startMonth) * 30 + (endDay - startDay);
  }

  /// <summary>
  /// There is no February rule: Jan 31 to Mar 31 gives 60, and Feb 28 to Mar 31 gives 32.
  /// </summary>
  internal static int DaysEuropean30360(DateTime startDate, DateTime endDate)
  {
    int startYear = startDate.Year;
    int startMonth = startDate.Month;
    int startDay = startDate.Day;
    int endYear = endDate.Year;
    int endMonth = endDate.Month;
    int endDay = endDate.Day;
    if (startDay == 31)
      startDay = 30;
    if (endDay == 31)
      endDay = 30;
    return (endYear - startYear) * 360 + (endMonth - startMonth) * 30 + (endDay - startDay);
  }

  internal static int DaysEuropean30360NextMonth(DateTime startDate, DateTime endDate)
  {
    int startYear = startDate.Year;
    int startMonth = startDate.Month;
    int startDay = startDate.Day;
    int endYear = endDate.Year;
    int endMonth = endDate.Month;
    int endDay = endDate.Day;
    if (startDay == 31)
      startDay = 30;
    // A December 31st makes endMonth 13 with the year unchanged, which the month arithmetic still
    // handles. Jan 30 to Mar 31 gives 3*30 + (1-30) = 61.
    if (endDay == 31)
    {
      endDay = 1;
      ++endMonth;
    }
    return (endYear - startYear) * 360 + (endMonth - startMonth) * 30 + (endDay - startDay);
  }

  /// <summary>
  /// Dates are put in order and the sign restored, so swapping the arguments negates the result.
  /// Bases 1 to 3 round the difference of OLE Automation dates to the nearest whole day, and any
  /// unlisted basis falls back to US 30/360.
  /// </summary>
  internal static int DaysBetween(DateTime startDate, DateTime endDate, int basis)
  {
    int sign = 1;
    if (System.DateTime.Compare(startDate, endDate) > 0)
    {
      sign = -1;
      DateTime dateTime = startDate;
      startDate = endDate;
      endDate = dateTime;
    }
    switch (basis)
    {
      case 0:
        return sign * FinancialMath.DaysUs30360(startDate, endDate);
      case 1:
      case 2:
      case 3:
        return sign * System.Convert.ToInt32(endDate.ToOADate() - startDate.ToOADate());
      case 4:
        return sign * FinancialMath.DaysEuropean30360(startDate, endDate);
      case 5:
        return sign * FinancialMath.DaysEuropean30360NextMonth(startDate, endDate);
      case 6:
        return sign * FinancialMath.DaysUs30360EndOfFebruary(startDate, endDate);
      default:
        return sign * FinancialMath.DaysUs30360(startDate, endDate);
    }
  }

  /// <summary>
  /// Weights each discounted cash flow by its period number, divides by the plain present value,
  /// then by frequency. The last flow, which adds 100 of redemption, falls at periods itself, which
  /// may be fractional. One period at coupon 0.1, yield 0.1, frequency 1 gives 100/100/1 = 1.
  /// </summary>
  internal static double Duration(DateTime settlement, DateTime maturity, double coupon, double yield, int frequency, int basis, double periods)
  {
    double weightedSum = 0.0;
    double presentValue = 0.0;
    double couponPayment = coupon * (100.0 / frequency);
    double yieldFactor = yield / frequency + 1.0;
    double period = 1.0;
    for (; period < periods; ++period)
      weightedSum += period * couponPayment / System.Math.Pow(yieldFactor, period);
    weightedSum += periods * (couponPayment + 100.0) / System.Math.Pow(yieldFactor, periods);
    for (period = 1.0; period < periods; ++period)
      presentValue += couponPayment / System.Math.Pow(yieldFactor, period);
    presentValue += (couponPayment + 100.0) / System.Math.Pow(yieldFactor, periods);
    double duration = weightedSum / presentValue / frequency;
    return duration;
  }

  /// <summary>
  /// Steps back from maturity by the month gap to settlement's month, forcing month-end when
  /// maturity is one. It drops a month if settlement falls on or after that day. Example: Jan 15,
  /// 2024 to Jul 15, 2025 at frequency 2 gives 18 - 1 = 17 months, then 1 + 17/6 = 3.
  /// </summary>
  internal static int CouponCount(DateTime settlement, DateTime maturity, int frequency)
  {
    System.DateTime date = new System.DateTime(maturity.Year, maturity.Month, maturity.Day);
    int months = maturity.Month - settlement.Month + 12 * (maturity.Year - settlement.Year);
    System.DateTime dateTime = date.AddMonths(-months);
    if (maturity.Day == System.DateTime.DaysInMonth(maturity.Year, maturity.Month))
    {
      for (; dateTime.Day != System.DateTime.DaysInMonth(dateTime.Year, dateTime.Month); dateTime = dateTime.AddDays(1.0))
        ;
    }
    if (settlement.Day >= dateTime.Day)
      --months;
    return 1 + months / (12 / frequency);
  }

  /// <summary>
  /// Example: settlement Mar 10, 2024, maturity Jun 30, 2025, frequency 2. The search tries Dec 31,
  /// 2024, then Jun 30, 2024, and stops at Dec 31, 2023, the previous coupon; next gives Jun 30,
  /// 2024.
  /// </summary>
  internal static System.DateTime CouponDate(DateTime settlement, DateTime maturity, int frequency, bool next)
  {
    System.DateTime couponDate = new System.DateTime(1, 1, 1);
    bool endOfMonth = maturity.Day == System.DateTime.DaysInMonth(maturity.Year, maturity.Month);
    int monthsPerPeriod = 12 / frequency;
    int periods = maturity.Year - settlement.Year;
    // Skips (years-1) years of periods, so the first date tried lies near settlement rather than
    // at maturity.
    if (periods > 0)
      periods = (periods - 1) * frequency;
    do
    {
      couponDate = new System.DateTime(maturity.Year, maturity.Month, maturity.Day);
      ++periods;
      System.DateTime date = couponDate.AddMonths(-(periods * monthsPerPeriod));
      // AddMonths clamps the day, so Jun 30 minus six months is Dec 30; this moves it to Dec 31.
      if (endOfMonth)
      {
        int days = System.DateTime.DaysInMonth(date.Year, date.Month);
        date = new System.DateTime(date.Year, date.Month, days);
      }
      couponDate = date;
    }
    while (System.DateTime.Compare(settlement, couponDate) < 0);
    if (next)
    {
      couponDate = new System.DateTime(maturity.Year, maturity.Month, maturity.Day);
      --periods;
      System.DateTime date = couponDate.AddMonths(-(periods * monthsPerPeriod));
      if (endOfMonth)
      {
        int days = System.DateTime.DaysInMonth(date.Year, date.Month);
        date = new System.DateTime(date.Year, date.Month, days);
      }
      couponDate = date;
    }
    return couponDate;
  }

  /// <summary>
  /// Basis 3 gives 182.5 at frequency 2. Bases 1, 6 and any unlisted basis count actual days
  /// between the coupon dates around settlement.
  /// </summary>
  internal static double CouponDays(DateTime settlement, DateTime maturity, int frequency, int basis)
  {
    switch (basis)
    {
      case 3:
        return 365.0 / frequency;
      case 0:
      case 2:
      case 4:
      case 5:
        return 360 / frequency;
      default:
        DateTime nextDate = FinancialMath.CouponDate(settlement, maturity, frequency, true);
        DateTime previousDate = FinancialMath.CouponDate(settlement, maturity, frequency, false);
        return FinancialMath.DaysBetween(previousDate, nextDate, 1);
    }
  }

  internal static double DaysFromPreviousCoupon(DateTime settlement, DateTime maturity, int frequency, int basis)
  {
    DateTime previousDate = FinancialMath.CouponDate(settlement, maturity, frequency, false);
    return FinancialMath.DaysBetween(previousDate, settlement, basis);
  }

  internal static double DaysToNextCoupon(DateTime settlement, DateTime maturity, int frequency, int basis)
  {
    // Under basis 0, taking E minus the accrued days makes accrued days plus days to the next
    // coupon equal E exactly.
    if (basis == 0)
      return FinancialMath.CouponDays(settlement, maturity, frequency, basis) - FinancialMath.DaysFromPreviousCoupon(settlement, maturity, frequency, basis);
    DateTime nextDate = FinancialMath.CouponDate(settlement, maturity, frequency, true);
    return FinancialMath.DaysBetween(settlement, nextDate, basis);
  }

  internal static double PreviousCouponDate(DateTime settlement, DateTime maturity, int frequency)
  {
    return FinancialMath.CouponDate(settlement, maturity, frequency, false).ToOADate();
  }

  internal static double NextCouponDate(DateTime settlement, DateTime maturity, int frequency)
  {
    return FinancialMath.CouponDate(settlement, maturity, frequency, true).ToOADate();
  }

  /// <summary>
  /// Example: N 1, coupon 5, yieldFactor 1.05, DSC/E 0.5, A/E 0.5, redemption 100 gives 4.8795 +
  /// 97.590 - 2.5 = 99.969.
  /// </summary>
  internal static double Price(DateTime settlement, DateTime maturity, double rate, double yield, double redemption, int frequency, int basis)
  {
    double accruedDays = FinancialMath.DaysFromPreviousCoupon(settlement, maturity, frequency, basis);
    double daysToNext = FinancialMath.DaysToNextCoupon(settlement, maturity, frequency, basis);
    double couponDays = FinancialMath.CouponDays(settlement, maturity, frequency, basis);
    int couponCount = FinancialMath.CouponCount(settlement, maturity, frequency);
    double couponsValue = 0.0;
    double coupon = 100.0 * rate / frequency;
    double yieldFactor = 1.0 + yield / frequency;
    double fraction = daysToNext / couponDays;
    for (int index = 0; index < couponCount; ++index)
      couponsValue += coupon / System.Math.Pow(yieldFactor, fraction + index);
    double redemptionValue = redemption / System.Math.Pow(yieldFactor, (couponCount - 1) + daysToNext / couponDays);
    double accruedInterest = accruedDays / couponDays * coupon;
    return redemptionValue + couponsValue - accruedInterest;
  }
}
