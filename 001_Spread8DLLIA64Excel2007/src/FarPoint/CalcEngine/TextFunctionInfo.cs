namespace FarPoint.CalcEngine {
	using System;

	[Serializable]
	[ExcelFunction("Text")]
	[FpCategory("Text")]
	public class TextFunctionInfo : FunctionInfo {
		public override string Name { get { return "TEXT"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override object Evaluate(object[] args) {
			object error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				string format = FunctionHelper.ToText(args[1]);
				double number;
				try {
					number = FunctionHelper.ToDouble(args[0]);
				} catch (InvalidCastException) {
					return args[0];
				}
				if (string.Equals(format, "General", StringComparison.OrdinalIgnoreCase) || format.Trim() == "@") {
					return FunctionHelper.ToText(number);
				}
				bool isDate;
				string netFormat = ToNetFormat(format, number, out isDate);
				if (!isDate) {
					return format.IndexOf('/') > 0 && format.IndexOf('"') < 0 ? Fraction(number, format) : number.ToString(netFormat, System.Globalization.CultureInfo.CurrentCulture);
				}
				if (number < 0.0) {
					return CalcError.Value;
				}
				return DateTime.FromOADate(number).ToString(netFormat.Length == 1 ? "%" + netFormat : netFormat, System.Globalization.CultureInfo.CurrentCulture);
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Value;
			} catch (FormatException) {
				return CalcError.Value;
			}
		}

		// Translates an Excel number format to a .NET custom format: the number codes are the same (commas that
		// scale after the decimals move before the point); brackets but a currency's symbol,
		// padding and fill are dropped; date and time codes are renamed (m is minutes after h or before s);
		// elapsed time ([h], [mm], [ss]) is written out from the number.
		private static string ToNetFormat(string format, double value, out bool isDate) {
			System.Text.StringBuilder number = new System.Text.StringBuilder();
			System.Text.StringBuilder date = new System.Text.StringBuilder();
			isDate = false;
			bool twelveHours = false;
			char last = ' ';
			int point = -1;
			int section = -1;
			for (int i = 0; i < format.Length; i++) {
				char c = format[i];
				char lower = char.ToLowerInvariant(c);
				int end = i;
				if (c == '"') {
					end = format.IndexOf('"', i + 1);
					end = end < 0 ? format.Length - 1 : end;
					number.Append(format, i, end - i + 1);
					date.Append(format, i, end - i + 1);
				} else if (c == '\\' || c == '_' || c == '*') {
					end = Math.Min(i + 1, format.Length - 1);
					string literal = c == '*' ? "" : c == '_' ? " " : "\\" + format[end];
					number.Append(literal);
					date.Append(literal);
				} else if (c == '[') {
					end = format.IndexOf(']', i);
					end = end < 0 ? format.Length - 1 : end;
					string code = format.Substring(i + 1, Math.Max(end - i - 1, 0)).ToLowerInvariant();
					if (code.Length > 0 && "hms".IndexOf(code[0]) >= 0 && code.Trim(code[0]).Length == 0) {
						double elapsed = Math.Floor(value * (code[0] == 'h' ? 24.0 : code[0] == 'm' ? 1440.0 : 86400.0) + 1E-9);
						date.Append('"').Append(elapsed.ToString(new string('0', code.Length))).Append('"');
						last = code[0] == 'm' ? 'n' : code[0];
						isDate = true;
					} else if (code.StartsWith("$", StringComparison.Ordinal)) {
						// a currency [$$-409] shows its symbol (before the dash); a locale alone [$-409] shows nothing
						string symbol = "\"" + format.Substring(i + 2, end - i - 2).Split('-')[0] + "\"";
						number.Append(symbol);
						date.Append(symbol);
					}
				} else if (string.Compare(format, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(format, i, "A/P", 0, 3, StringComparison.OrdinalIgnoreCase) == 0) {
					end = i + (char.ToUpperInvariant(format[i + 1]) == 'M' ? 4 : 2);
					string designator = end - i == 4 ? "tt" : "t";
					if (c == 'a' && end - i == 2) {
						// a/p shows the designator's letter in lower case; am/pm shows AM or PM as AM/PM does
						designator = "\"" + DateTime.FromOADate(value).ToString("%t", System.Globalization.CultureInfo.CurrentCulture).ToLower(System.Globalization.CultureInfo.CurrentCulture) + "\"";
					}
					date.Append(designator);
					isDate = twelveHours = true;
				} else if ("ymdhs".IndexOf(lower) >= 0) {
					while (end + 1 < format.Length && char.ToLowerInvariant(format[end + 1]) == lower) {
						end++;
					}
					int count = end - i + 1;
					if (lower == 'm' && count <= 2 && (last == 'h' || NextCode(format, end + 1) == 's')) {
						lower = 'n';
					}
					date.Append(lower == 'y' ? (count <= 2 ? "yy" : "yyyy") : lower == 'm' ? new string('M', Math.Min(count, 4)) : lower == 'n' ? new string('m', count) : lower == 'd' ? new string('d', Math.Min(count, 4)) : new string(lower == 'h' ? 'H' : 's', Math.Min(count, 2)));
					last = lower;
					isDate = true;
				} else if (c == ',' && point >= 0 && "0#?,".IndexOf(format[i - 1]) >= 0) {
					// commas after the decimals scale by 1000 each, as .NET's commas before the point do
					number.Insert(point++, c);
					date.Append("\\,");
				} else {
					point = c == '.' ? number.Length : c == ';' ? -1 : point;
					section = c == ';' && section < 0 ? date.Length : section;
					number.Append(c == '?' ? '#' : c);
					date.Append(c == '0' && last == 's' ? "f" : c == ' ' || c == '.' ? c.ToString() : "\\" + c);
				}
				i = end;
			}
			if (twelveHours) {
				date.Replace('H', 'h');
			}
			// a date is never negative: the first section of a date format ("m/d/yyyy;@") is the one
			return isDate ? date.ToString(0, section < 0 ? date.Length : section) : number.ToString();
		}

		// Excel's fraction formats ("# ?/?", "?/8"): the whole part if the format has one, then the closest
		// fraction with at most as many denominator digits as the format has, or the format's fixed denominator.
		private static string Fraction(double number, string format) {
			int slash = format.IndexOf('/');
			int length = slash + 1;
			while (length < format.Length && "#?0123456789".IndexOf(format[length]) >= 0) {
				length++;
			}
			string digits = format.Substring(slash + 1, length - slash - 1);
			bool whole = format.Substring(0, slash).Trim().IndexOf(' ') > 0;
			double value = Math.Abs(number);
			double integer = whole ? Math.Floor(value) : 0.0;
			double fraction = value - integer;
			int numerator = 0;
			int denominator;
			if (int.TryParse(digits, out denominator) && denominator > 0) {
				numerator = (int)Math.Round(fraction * denominator, MidpointRounding.AwayFromZero);
			} else {
				double best = 2.0;
				for (int d = 1; d < Math.Pow(10.0, Math.Max(digits.Length, 1)); d++) {
					int n = (int)Math.Round(fraction * d, MidpointRounding.AwayFromZero);
					if (Math.Abs(fraction - (double)n / d) < best - 1E-12) {
						best = Math.Abs(fraction - (double)n / d);
						numerator = n;
						denominator = d;
					}
				}
			}
			if (whole && numerator == denominator) {
				integer++;
				numerator = 0;
			}
			string sign = number < 0.0 ? "-" : "";
			if (whole && numerator == 0) {
				return sign + integer;
			}
			return sign + (integer > 0.0 ? integer + " " : "") + numerator + "/" + denominator;
		}

		private static char NextCode(string format, int start) {
			for (int i = start; i < format.Length; i++) {
				char c = char.ToLowerInvariant(format[i]);
				if ("ymdhs".IndexOf(c) >= 0) {
					return c;
				}
			}
			return ' ';
		}
	}
}
