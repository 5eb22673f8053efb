namespace FarPoint.CalcEngine {
	using System;

	/// <summary>
	/// Reads date and time arguments as Excel's date functions do: a number is a serial, a text is read as a date.
	/// </summary>
	internal static class DateHelper {
		/// <summary>
		/// Largest serial Excel accepts (31 Dec 9999, 23:59:59).
		/// </summary>
		internal const double MaxSerial = 2958465.99999;

		/// <summary>
		/// Returns the date of a serial; a serial out of Excel's range throws ArgumentOutOfRangeException (#NUM!).
		/// </summary>
		internal static DateTime ToDate(object value) {
			double serial = FunctionHelper.ToDouble(value);
			if (serial < 0.0 || serial > MaxSerial) {
				throw new ArgumentOutOfRangeException("value");
			}
			return DateTime.FromOADate(serial);
		}

		/// <summary>
		/// Returns the serial of a date, or #NUM! when Excel cannot represent it.
		/// </summary>
		internal static object ToResult(DateTime date) {
			double serial = date.ToOADate();
			return serial < 0.0 || serial > MaxSerial ? (object)CalcError.Number : serial;
		}

		/// <summary>
		/// Returns the time of day of a serial in whole seconds, rounded as Excel rounds it.
		/// </summary>
		internal static int ToSeconds(object value) {
			double serial = FunctionHelper.ToDouble(value);
			if (serial < 0.0 || serial > MaxSerial) {
				throw new ArgumentOutOfRangeException("value");
			}
			return (int)(Math.Round((serial - Math.Floor(serial)) * 86400.0, MidpointRounding.AwayFromZero) % 86400.0);
		}

		/// <summary>
		/// Returns whether a date is a weekday and no holiday.
		/// </summary>
		internal static bool IsWorkday(DateTime date, System.Collections.Generic.ICollection<double> holidays) {
			return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday && !holidays.Contains(date.ToOADate());
		}

		/// <summary>
		/// Reads the whole-day serials of the holidays argument (a range, an array or a value).
		/// </summary>
		internal static System.Collections.Generic.ICollection<double> Holidays(object[] args, int i) {
			System.Collections.Generic.HashSet<double> result = new System.Collections.Generic.HashSet<double>();
			for (int k = 0; ArgumentHelper.IsGiven(args, i) && k < CalcHelper.GetCount(args[i]); k++) {
				object value = CalcHelper.GetValueAt(args[i], k);
				if (value != null) {
					result.Add(Math.Floor(FunctionHelper.ToDouble(value)));
				}
			}
			return result;
		}
	}
}
