namespace FarPoint.CalcEngine {
	using System;
	using System.Text;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Argument handling shared by the text, date, information and lookup functions.
	/// </summary>
	internal static class FunctionHelper {
		/// <summary>
		/// The code page of CHAR and CODE (Windows ANSI, as Excel on Western Windows).
		/// </summary>
		internal static readonly Encoding Ansi = Encoding.GetEncoding(1252);

		/// <summary>
		/// Returns the first error among the arguments (Excel propagates it), or null.
		/// </summary>
		internal static CalcError Error(object[] args) {
			foreach (object arg in args) {
				CalcError error = arg as CalcError;
				if (error != null) {
					return error;
				}
			}
			return null;
		}

		/// <summary>
		/// Converts an argument to a number as Excel does (text holding a number, date or time reads as one);
		/// what does not convert throws InvalidCastException, which the functions return as #VALUE!.
		/// </summary>
		internal static double ToDouble(object value) {
			double result;
			if (CalcHelper.ToNumber(value, out result) != null) {
				throw new InvalidCastException();
			}
			return result;
		}

		/// <summary>
		/// Converts an argument to a whole number, truncated as Excel truncates counts and positions.
		/// </summary>
		internal static int ToInt(object value) {
			return CalcConvert.ToInt(Math.Truncate(ToDouble(value)));
		}

		/// <summary>
		/// Converts an argument to a logical value (numbers, TRUE or FALSE text).
		/// </summary>
		internal static bool ToBool(object value) {
			bool result;
			if (CalcHelper.ToBool(value, out result) != null) {
				throw new InvalidCastException();
			}
			return result;
		}

		/// <summary>
		/// Converts an argument to text (numbers in Excel's general format).
		/// </summary>
		internal static string ToText(object value) {
			string result;
			if (CalcHelper.ToText(value, out result) != null) {
				throw new InvalidCastException();
			}
			return result;
		}

		/// <summary>
		/// Converts an Excel criteria text with the wildcards * ? and the escape ~ to a case-insensitive regular expression.
		/// </summary>
		internal static Regex Wildcard(string pattern, bool whole) {
			StringBuilder result = new StringBuilder(whole ? "^" : "");
			for (int i = 0; i < pattern.Length; i++) {
				char c = pattern[i];
				if (c == '~' && i + 1 < pattern.Length) {
					result.Append(Regex.Escape(pattern[++i].ToString()));
				} else if (c == '*') {
					result.Append(".*");
				} else if (c == '?') {
					result.Append('.');
				} else {
					result.Append(Regex.Escape(c.ToString()));
				}
			}
			return new Regex(result.Append(whole ? "$" : "").ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		}
	}
}
