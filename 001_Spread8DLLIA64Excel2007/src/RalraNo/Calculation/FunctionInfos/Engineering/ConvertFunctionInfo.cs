namespace FarPoint.CalcEngine {
	using System;
	using System.Collections.Generic;

	[Serializable]
	[ExcelFunction("Convert")]
	[FpCategory("Engineering")]
	public class ConvertFunctionInfo : FunctionInfo {
		/// <summary>
		/// Excel's units: category (mass, distance, time, pressure, force, energy, power, magnetism, temperature,
		/// volume), size in the category's base unit (g, m, sec, Pa, N, J, W, T, K, l), 1 if a metric prefix may precede it.
		/// </summary>
		private static readonly Dictionary<string, double[]> units = new Dictionary<string, double[]> {
			{ "g", new[] { 0, 1.0, 1 } }, { "sg", new[] { 0, 14593.9029372064, 0 } }, { "lbm", new[] { 0, 453.59237, 0 } }, { "u", new[] { 0, 1.660538782E-24, 1 } }, { "ozm", new[] { 0, 28.349523125, 0 } },
			{ "m", new[] { 1, 1.0, 1 } }, { "mi", new[] { 1, 1609.344, 0 } }, { "Nmi", new[] { 1, 1852.0, 0 } }, { "in", new[] { 1, 0.0254, 0 } }, { "ft", new[] { 1, 0.3048, 0 } }, { "yd", new[] { 1, 0.9144, 0 } }, { "ang", new[] { 1, 1E-10, 1 } }, { "Pica", new[] { 1, 0.0254 / 72.0, 0 } },
			{ "yr", new[] { 2, 31557600.0, 0 } }, { "day", new[] { 2, 86400.0, 0 } }, { "hr", new[] { 2, 3600.0, 0 } }, { "mn", new[] { 2, 60.0, 0 } }, { "sec", new[] { 2, 1.0, 1 } },
			{ "Pa", new[] { 3, 1.0, 1 } }, { "p", new[] { 3, 1.0, 1 } }, { "atm", new[] { 3, 101325.0, 1 } }, { "at", new[] { 3, 101325.0, 1 } }, { "mmHg", new[] { 3, 101325.0 / 760.0, 1 } },
			{ "N", new[] { 4, 1.0, 1 } }, { "dyn", new[] { 4, 1E-05, 1 } }, { "dy", new[] { 4, 1E-05, 1 } }, { "lbf", new[] { 4, 4.4482216152605, 0 } },
			{ "J", new[] { 5, 1.0, 1 } }, { "e", new[] { 5, 1E-07, 1 } }, { "c", new[] { 5, 4.184, 1 } }, { "cal", new[] { 5, 4.1868, 1 } }, { "eV", new[] { 5, 1.602176487E-19, 1 } }, { "ev", new[] { 5, 1.602176487E-19, 1 } },
			{ "HPh", new[] { 5, 2684519.53769617, 0 } }, { "hh", new[] { 5, 2684519.53769617, 0 } }, { "Wh", new[] { 5, 3600.0, 1 } }, { "wh", new[] { 5, 3600.0, 1 } }, { "flb", new[] { 5, 1.3558179483314, 0 } }, { "BTU", new[] { 5, 1055.05585262, 0 } }, { "btu", new[] { 5, 1055.05585262, 0 } },
			{ "HP", new[] { 6, 745.69987158227, 0 } }, { "h", new[] { 6, 745.69987158227, 0 } }, { "W", new[] { 6, 1.0, 1 } }, { "w", new[] { 6, 1.0, 1 } },
			{ "T", new[] { 7, 1.0, 1 } }, { "ga", new[] { 7, 1E-04, 1 } },
			{ "C", new[] { 8, 1.0, 0 } }, { "cel", new[] { 8, 1.0, 0 } }, { "F", new[] { 8, 1.0, 0 } }, { "fah", new[] { 8, 1.0, 0 } }, { "K", new[] { 8, 1.0, 1 } }, { "kel", new[] { 8, 1.0, 1 } },
			{ "tsp", new[] { 9, 0.00492892159375, 0 } }, { "tbs", new[] { 9, 0.01478676478125, 0 } }, { "oz", new[] { 9, 0.0295735295625, 0 } }, { "cup", new[] { 9, 0.2365882365, 0 } }, { "pt", new[] { 9, 0.473176473, 0 } },
			{ "us_pt", new[] { 9, 0.473176473, 0 } }, { "uk_pt", new[] { 9, 0.56826125, 0 } }, { "qt", new[] { 9, 0.946352946, 0 } }, { "gal", new[] { 9, 3.785411784, 0 } }, { "l", new[] { 9, 1.0, 1 } }, { "lt", new[] { 9, 1.0, 1 } }
		};
		private static readonly string prefixes = "Y24 Z21 E18 P15 T12 G9 M6 k3 h2 e1 da1 d-1 c-2 m-3 u-6 n-9 p-12 f-15 a-18 z-21 y-24";

		public override string Name { get { return "CONVERT"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 3; } }

		/// <summary>
		/// Finds a unit, with a metric prefix where the unit takes one; returns its entry and the prefix's factor.
		/// </summary>
		private static double[] Find(string unit, out double scale) {
			scale = 1.0;
			double[] entry;
			if (units.TryGetValue(unit, out entry)) {
				return entry;
			}
			foreach (string prefix in prefixes.Split(' ')) {
				int length = char.IsLetter(prefix[1]) ? 2 : 1;
				if (unit.StartsWith(prefix.Substring(0, length), StringComparison.Ordinal) && units.TryGetValue(unit.Substring(length), out entry) && entry[2] == 1.0) {
					scale = Math.Pow(10.0, int.Parse(prefix.Substring(length)));
					return entry;
				}
			}
			throw new CalcMath.ErrorException(CalcError.NotAvailable);
		}

		public override object Evaluate(object[] args) {
			return CalcMath.Evaluate(args, () => {
				double number = FunctionHelper.ToDouble(args[0]), fromScale, toScale;
				string from = FunctionHelper.ToText(args[1]), to = FunctionHelper.ToText(args[2]);
				double[] source = Find(from, out fromScale), target = Find(to, out toScale);
				CalcMath.Check(source[0] == target[0], CalcError.NotAvailable);
				if (source[0] != 8.0) {
					return number * source[1] * fromScale / (target[1] * toScale);
				}
				char f = fromScale != 1.0 ? 'K' : char.ToUpperInvariant(from[0]), t = toScale != 1.0 ? 'K' : char.ToUpperInvariant(to[0]);
				double kelvin = f == 'C' ? number + 273.15 : f == 'F' ? (number - 32.0) * 5.0 / 9.0 + 273.15 : number * fromScale;
				return t == 'C' ? kelvin - 273.15 : t == 'F' ? (kelvin - 273.15) * 9.0 / 5.0 + 32.0 : kelvin / toScale;
			});
		}
	}
}
