namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// Shared steps of the engineering functions: complex numbers (IM*), number bases (BIN2DEC and the like),
	/// units (CONVERT) and Bessel functions.
	/// </summary>
	internal static class EngineeringHelper {
		/// <summary>
		/// Applies a complex function to the arguments (x+yi or x+yj text, or numbers; arrays give each element):
		/// text that is no complex number is #NUM!, a logical value #VALUE!. A complex result is written with j
		/// when an argument uses j.
		/// </summary>
		internal static object Complex(object[] args, Func<List<double[]>, object> function) {
			List<double[]> values = new List<double[]>();
			string suffix = "i";
			foreach (object arg in args) {
				for (int i = 0; i < CalcHelper.GetCount(arg); i++) {
					object value = CalcHelper.IsArray(arg) ? CalcHelper.GetValueAt(arg, i) : arg;
					if (value is CalcError || value is bool) {
						return value is bool ? CalcError.Value : value;
					}
					try {
						ComplexNumber number = ComplexConverter.ToComplex(value is CalcMissingArgument ? null : value);
						values.Add(new double[] { number.Real, number.Imaginary });
					} catch (InvalidCastException) {
						return CalcError.Number;
					}
					suffix = value is string && ((string)value).EndsWith("j", StringComparison.Ordinal) ? "j" : suffix;
				}
			}
			object result = function(values);
			double[] complex = result as double[];
			return complex != null ? ComplexConverter.ToResult(new ComplexNumber(complex[0], complex[1]), suffix) : CalcHelper.Result(result);
		}

		internal static double[] Multiply(double[] a, double[] b) {
			return new double[] { a[0] * b[0] - a[1] * b[1], a[0] * b[1] + a[1] * b[0] };
		}

		/// <summary>
		/// The complex number z to the real power n (polar form).
		/// </summary>
		internal static double[] Power(double[] z, double n) {
			double modulus = Math.Pow(Math.Sqrt(z[0] * z[0] + z[1] * z[1]), n);
			double angle = Math.Atan2(z[1], z[0]) * n;
			return new double[] { modulus * Math.Cos(angle), modulus * Math.Sin(angle) };
		}

		/// <summary>
		/// The natural logarithm of z divided by ln(base) (IMLN, IMLOG10, IMLOG2); #NUM! for 0.
		/// </summary>
		internal static object Log(double[] z, double logBase) {
			if (z[0] == 0.0 && z[1] == 0.0) {
				return CalcError.Number;
			}
			return new double[] { Math.Log(Math.Sqrt(z[0] * z[0] + z[1] * z[1])) / logBase, Math.Atan2(z[1], z[0]) / logBase };
		}

		/// <summary>
		/// Converts between number bases as the BIN2DEC family does: up to 10 digits, the upper half of the 10-digit
		/// range being negative (two's complement); the result padded to places. #NUM! for a bad digit, a number out
		/// of the target's range or too few places.
		/// </summary>
		internal static object Base(object[] args, int from, int to) {
			object value = CalcHelper.ToScalar(args[0]);
			double[] places = { 0.0 };
			long number;
			string text;
			CalcError error = (value is CalcError ? (CalcError)value : value is bool ? CalcError.Value : null) ?? CalcHelper.ToNumbers(args, places, 1);
			if (error != null) {
				return error;
			}
			if (from == 10) {
				double decimalNumber;
				error = CalcHelper.ToNumber(value, out decimalNumber);
				if (error != null) {
					return error;
				}
				number = (long)Math.Truncate(decimalNumber);
			} else {
				CalcHelper.ToText(value, out text);
				text = text.Trim();
				if (text.Length > 10 || Array.Exists(text.ToCharArray(), c => Digit(c) < 0 || Digit(c) >= from)) {
					return CalcError.Number;
				}
				number = text.Length == 0 ? 0L : Convert.ToInt64(text, from);
				number -= text.Length == 10 && number >= Half(from) ? 2 * Half(from) : 0L;
			}
			if (to == 10) {
				return (double)number;
			}
			if (number < -Half(to) || number >= Half(to) || (ArgumentHelper.IsGiven(args, 1) && (places[0] < 0.0 || places[0] > 10.0))) {
				return CalcError.Number;
			}
			text = Convert.ToString(number < 0L ? number + 2 * Half(to) : number, to).ToUpperInvariant();
			if (number >= 0L && ArgumentHelper.IsGiven(args, 1)) {
				if (text.Length > (int)places[0]) {
					return CalcError.Number;
				}
				text = text.PadLeft((int)places[0], '0');
			}
			return text;
		}

		private static int Digit(char c) {
			return char.IsDigit(c) ? c - '0' : c >= 'A' && c <= 'F' ? c - 'A' + 10 : c >= 'a' && c <= 'f' ? c - 'a' + 10 : -1;
		}

		/// <summary>
		/// Half of the range of 10 digits in a base (2^9, 8^10 / 2, 16^10 / 2).
		/// </summary>
		private static long Half(int numberBase) {
			return numberBase == 2 ? 512L : numberBase == 8 ? 536870912L : 549755813888L;
		}

		// CONVERT: unit, factor to the group's base unit, group, whether metric prefixes apply (Excel 2007's factors;
		// its US liquid measures are multiples of a teaspoon of 4.9299940840071 ml)
		private static readonly string[] units = {
			"g 1 mass p", "sg 14593.9029372064 mass", "lbm 453.59237 mass", "u 1.660538782E-24 mass p", "ozm 28.349523125 mass",
			"m 1 distance p", "mi 1609.344 distance", "Nmi 1852 distance", "in 0.0254 distance", "ft 0.3048 distance", "yd 0.9144 distance",
			"ang 1E-10 distance p", "Pica 0.000352777777777778 distance",
			"yr 31557600 time", "day 86400 time", "hr 3600 time", "mn 60 time", "sec 1 time p",
			"Pa 1 pressure p", "p 1 pressure p", "atm 101325 pressure p", "at 101325 pressure p", "mmHg 133.322 pressure p",
			"N 1 force p", "dyn 1E-05 force p", "dy 1E-05 force p", "lbf 4.4482216152605 force",
			"J 1 energy p", "e 1E-07 energy p", "c 4.184 energy p", "cal 4.1868 energy p", "eV 1.602176487E-19 energy p", "ev 1.602176487E-19 energy p",
			"HPh 2684519.53769617 energy", "hh 2684519.53769617 energy", "Wh 3600 energy p", "wh 3600 energy p", "flb 0.0421401100938048 energy",
			"BTU 1055.05585262 energy", "btu 1055.05585262 energy",
			"HP 745.69987158227 power", "h 745.69987158227 power", "W 1 power p", "w 1 power p",
			"T 1 magnetism p", "ga 0.0001 magnetism p",
			"C 1 temperature", "cel 1 temperature", "F 1 temperature", "fah 1 temperature", "K 1 temperature p", "kel 1 temperature p",
			"tsp 0.0049299940840071 liquid", "tbs 0.0147899822520213 liquid", "oz 0.0295799645040426 liquid", "cup 0.236639716032341 liquid",
			"pt 0.473279432064682 liquid", "us_pt 0.473279432064682 liquid", "uk_pt 0.56826125 liquid", "qt 0.946558864129363 liquid", "gal 3.78623545651745 liquid",
			"l 1 liquid p", "lt 1 liquid p" };
		private const string prefixes = "Y24 Z21 E18 P15 T12 G9 M6 k3 h2 e1 d-1 c-2 m-3 u-6 n-9 p-12 f-15 a-18 z-21 y-24";

		/// <summary>
		/// Converts a number between units of one group (CONVERT); #N/A for an unknown unit or two groups.
		/// </summary>
		internal static object ConvertUnit(double value, string from, string to) {
			string[] source = Unit(from);
			string[] target = Unit(to);
			if (source == null || target == null || source[2] != target[2]) {
				return CalcError.NotAvailable;
			}
			double sourceFactor = double.Parse(source[1], CultureInfo.InvariantCulture);
			double targetFactor = double.Parse(target[1], CultureInfo.InvariantCulture);
			if (source[2] != "temperature") {
				return value * sourceFactor / targetFactor;
			}
			double kelvin = Kelvin(value * sourceFactor, source[0], false);
			return Kelvin(kelvin, target[0], true) / targetFactor;
		}

		private static double Kelvin(double value, string unit, bool fromKelvin) {
			double offset = unit == "C" || unit == "cel" ? 273.15 : 0.0;
			if (unit == "F" || unit == "fah") {
				return fromKelvin ? (value - 273.15) * 9.0 / 5.0 + 32.0 : (value - 32.0) * 5.0 / 9.0 + 273.15;
			}
			return fromKelvin ? value - offset : value + offset;
		}

		/// <summary>
		/// Finds a unit, exactly or as a metric prefix before a unit that takes one: name, factor, group.
		/// </summary>
		private static string[] Unit(string name) {
			foreach (string unit in units) {
				string[] parts = unit.Split(' ');
				if (parts[0] == name) {
					return parts;
				}
			}
			foreach (string prefix in prefixes.Split(' ')) {
				if (name.Length > 1 && name[0] == prefix[0]) {
					string[] parts = Unit(name.Substring(1));
					if (parts != null && parts.Length > 3 && !Array.Exists(units, u => u.Split(' ')[0] == name)) {
						double factor = double.Parse(parts[1], CultureInfo.InvariantCulture) * Math.Pow(10.0, int.Parse(prefix.Substring(1), CultureInfo.InvariantCulture));
						return new string[] { parts[0], factor.ToString("R", CultureInfo.InvariantCulture), parts[2] };
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The Bessel functions of integer order n: J and I by the trapezoid rule over their periodic integrals,
		/// Y and K from orders 0 and 1 by upward recurrence.
		/// </summary>
		internal static double Bessel(char kind, double x, int n) {
			if (kind == 'J' || kind == 'I') {
				double sum = 0.0;
				int points = 400 + 4 * (int)Math.Abs(x);
				for (int k = 0; k < points; k++) {
					double t = Math.PI * (k + 0.5) / points;
					sum += kind == 'J' ? Math.Cos(n * t - x * Math.Sin(t)) : Math.Exp(x * Math.Cos(t)) * Math.Cos(n * t);
				}
				return sum / points;
			}
			double previous = BesselOrder(kind, x, 0.0);
			double current = BesselOrder(kind, x, 1.0);
			for (int k = 1; k < n; k++) {
				double next = kind == 'Y' ? 2.0 * k / x * current - previous : previous + 2.0 * k / x * current;
				previous = current;
				current = next;
			}
			return n == 0 ? previous : current;
		}

		/// <summary>
		/// Y or K of order 0 or 1 by their integral representations (Simpson's rule, the tails cut where negligible).
		/// </summary>
		private static double BesselOrder(char kind, double x, double order) {
			if (kind == 'K') {
				return Simpson(t => Math.Exp(-x * Math.Cosh(t)) * Math.Cosh(order * t), 0.0, Acosh(Math.Max(1.0, 750.0 / x)), 4000);
			}
			double tail = Asinh(Math.Max(1.0, (750.0 + 10.0) / x));
			return Simpson(t => Math.Sin(x * Math.Sin(t) - order * t), 0.0, Math.PI, 4000) / Math.PI - Simpson(t => (Math.Exp(order * t) + Math.Exp(-order * t) * Math.Cos(order * Math.PI)) * Math.Exp(-x * Math.Sinh(t)), 0.0, tail, 20000) / Math.PI;
		}

		private static double Acosh(double x) {
			return Math.Log(x + Math.Sqrt(x * x - 1.0));
		}

		private static double Asinh(double x) {
			return Math.Log(x + Math.Sqrt(x * x + 1.0));
		}

		private static double Simpson(Func<double, double> f, double a, double b, int intervals) {
			double h = (b - a) / intervals;
			double sum = f(a) + f(b);
			for (int i = 1; i < intervals; i++) {
				sum += f(a + i * h) * (i % 2 == 1 ? 4.0 : 2.0);
			}
			return sum * h / 3.0;
		}
	}
}
