namespace FarPoint.CalcEngine {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using FarPoint.Excel;

	/// <summary>
	/// Numerical code shared by the statistical, financial, database, engineering and array functions: special
	/// functions and distributions, inverses and root finding, data collection, matrices and regression.
	/// </summary>
	internal static class CalcMath {
		private const double Epsilon = 1E-15;
		private const double Tiny = 1E-300;
		private static readonly double[] lanczos = { 0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313, -176.61502916214059, 12.507343278686905, -0.13857109526572012, 9.9843695780195716E-06, 1.5056327351493116E-07 };

		/// <summary>
		/// ln Γ(x) (Lanczos approximation, g = 7).
		/// </summary>
		internal static double GammaLn(double x) {
			if (x < 0.5) {
				return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - GammaLn(1.0 - x);
			}
			x -= 1.0;
			double sum = lanczos[0];
			for (int i = 1; i < lanczos.Length; i++) {
				sum += lanczos[i] / (x + i);
			}
			double t = x + 7.5;
			return 0.5 * Math.Log(2.0 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(sum);
		}

		/// <summary>
		/// ln of the binomial coefficient C(n, k).
		/// </summary>
		internal static double BinomialLn(double n, double k) {
			return GammaLn(n + 1.0) - GammaLn(k + 1.0) - GammaLn(n - k + 1.0);
		}

		/// <summary>
		/// Regularized incomplete gamma function, lower P(a, x) or upper Q(a, x): series below a + 1,
		/// else a continued fraction evaluated by the modified Lentz method.
		/// </summary>
		internal static double GammaRegularized(double a, double x, bool upper) {
			if (x <= 0.0) {
				return upper ? 1.0 : 0.0;
			}
			double front = Math.Exp(a * Math.Log(x) - x - GammaLn(a));
			if (x < a + 1.0) {
				double term = 1.0 / a;
				double sum = term;
				for (int n = 1; n < 10000 && Math.Abs(term) > Math.Abs(sum) * Epsilon; n++) {
					term *= x / (a + n);
					sum += term;
				}
				return upper ? 1.0 - sum * front : sum * front;
			}
			double b = x + 1.0 - a;
			double c = 1.0 / Tiny;
			double d = 1.0 / b;
			double h = d;
			for (int i = 1; i < 10000; i++) {
				double an = -i * (i - a);
				b += 2.0;
				d = Lentz(an * d + b);
				c = Lentz(b + an / c);
				d = 1.0 / d;
				h *= d * c;
				if (Math.Abs(d * c - 1.0) < Epsilon) {
					break;
				}
			}
			return upper ? front * h : 1.0 - front * h;
		}

		private static double Lentz(double value) {
			return Math.Abs(value) < Tiny ? Tiny : value;
		}

		/// <summary>
		/// Regularized incomplete beta function I_x(a, b) (continued fraction, modified Lentz method).
		/// </summary>
		internal static double BetaRegularized(double x, double a, double b) {
			if (x <= 0.0) {
				return 0.0;
			}
			if (x >= 1.0) {
				return 1.0;
			}
			double front = Math.Exp(GammaLn(a + b) - GammaLn(a) - GammaLn(b) + a * Math.Log(x) + b * Math.Log(1.0 - x));
			if (x < (a + 1.0) / (a + b + 2.0)) {
				return front * BetaFraction(x, a, b) / a;
			}
			return 1.0 - front * BetaFraction(1.0 - x, b, a) / b;
		}

		private static double BetaFraction(double x, double a, double b) {
			double c = 1.0;
			double d = 1.0 / Lentz(1.0 - (a + b) * x / (a + 1.0));
			double h = d;
			for (int m = 1; m < 10000; m++) {
				double even = m * (b - m) * x / ((a + 2 * m - 1.0) * (a + 2 * m));
				d = 1.0 / Lentz(1.0 + even * d);
				c = Lentz(1.0 + even / c);
				h *= d * c;
				double odd = -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1.0));
				d = 1.0 / Lentz(1.0 + odd * d);
				c = Lentz(1.0 + odd / c);
				h *= d * c;
				if (Math.Abs(d * c - 1.0) < Epsilon) {
					break;
				}
			}
			return h;
		}

		/// <summary>
		/// The error function and its complement, from the incomplete gamma function.
		/// </summary>
		internal static double Erf(double x) {
			return Math.Sign(x) * GammaRegularized(0.5, x * x, false);
		}

		internal static double Erfc(double x) {
			return x < 0.0 ? 2.0 - GammaRegularized(0.5, x * x, true) : GammaRegularized(0.5, x * x, true);
		}

		/// <summary>
		/// Standard normal distribution and density.
		/// </summary>
		internal static double NormalCdf(double z) {
			return 0.5 * Erfc(-z / Math.Sqrt(2.0));
		}

		internal static double NormalPdf(double z) {
			return Math.Exp(-0.5 * z * z) / Math.Sqrt(2.0 * Math.PI);
		}

		/// <summary>
		/// Inverse of the standard normal distribution: Acklam's rational approximation refined by a Halley step.
		/// </summary>
		internal static double NormalInverse(double p) {
			double[] a = { -39.6968302866538, 220.946098424521, -275.928510446969, 138.357751867269, -30.6647980661472, 2.50662827745924 };
			double[] b = { -54.4760987982241, 161.585836858041, -155.698979859887, 66.8013118877197, -13.2806815528857 };
			double[] c = { -0.00778489400243029, -0.322396458041136, -2.40075827716184, -2.54973253934373, 4.37466414146497, 2.93816398269878 };
			double[] d = { 0.00778469570904146, 0.32246712907004, 2.445134137143, 3.75440866190742 };
			double q = Math.Min(p, 1.0 - p);
			double x;
			if (q > 0.02425) {
				q = p - 0.5;
				double r = q * q;
				x = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1.0);
			} else {
				double s = Math.Sqrt(-2.0 * Math.Log(q));
				x = (((((c[0] * s + c[1]) * s + c[2]) * s + c[3]) * s + c[4]) * s + c[5]) / ((((d[0] * s + d[1]) * s + d[2]) * s + d[3]) * s + 1.0);
				x = p > 0.5 ? -x : x;
			}
			double e = NormalCdf(x) - p;
			double u = e * Math.Sqrt(2.0 * Math.PI) * Math.Exp(0.5 * x * x);
			return x - u / (1.0 + 0.5 * x * u);
		}

		/// <summary>
		/// Student's t distribution: the probability of |T| > t (two tails) or T > t (one tail), t &gt;= 0.
		/// </summary>
		internal static double StudentTail(double t, double df, int tails) {
			return tails * 0.5 * BetaRegularized(df / (df + t * t), df / 2.0, 0.5);
		}

		/// <summary>
		/// F distribution: the probability of F > x.
		/// </summary>
		internal static double FTail(double x, double df1, double df2) {
			return x <= 0.0 ? 1.0 : BetaRegularized(df2 / (df2 + df1 * x), df2 / 2.0, df1 / 2.0);
		}

		/// <summary>
		/// Solves cdf(x) = p for an increasing function on [lower, ∞) by bisection, widening the upper bound
		/// as needed. Returns NaN when no solution is bracketed.
		/// </summary>
		internal static double Inverse(Func<double, double> cdf, double p, double lower, double upper) {
			for (int i = 0; cdf(upper) < p; i++) {
				if (i > 60) {
					return double.NaN;
				}
				lower = upper;
				upper *= 2.0;
			}
			for (int i = 0; i < 200 && upper - lower > Math.Abs(upper) * 1E-16; i++) {
				double middle = 0.5 * (lower + upper);
				if (cdf(middle) < p) {
					lower = middle;
				} else {
					upper = middle;
				}
			}
			return 0.5 * (lower + upper);
		}

		/// <summary>
		/// Finds a root of f near a guess by the secant method, falling back to bisection when a sign change is
		/// found; returns NaN when it does not converge (Excel's #NUM!).
		/// </summary>
		internal static double Root(Func<double, double> f, double guess) {
			double x0 = guess;
			double x1 = guess == 0.0 ? 0.001 : guess * 1.01;
			double f0 = f(x0);
			double f1 = f(x1);
			double scale = Math.Max(1.0, Math.Abs(f0));
			for (int i = 0; i < 200; i++) {
				if (Math.Abs(f1) < 1E-12 || Math.Abs(x1 - x0) < 1E-14 * Math.Max(1.0, Math.Abs(x1))) {
					return Math.Abs(f1) < 1E-6 * scale ? x1 : double.NaN;
				}
				if (Math.Sign(f0) != Math.Sign(f1) && !double.IsNaN(f0) && !double.IsNaN(f1)) {
					double lower = x0;
					double fl = f0;
					double upper = x1;
					for (int k = 0; k < 300 && Math.Abs(upper - lower) > 1E-15 * Math.Max(1.0, Math.Abs(upper)); k++) {
						double middle = 0.5 * (lower + upper);
						double fm = f(middle);
						if (Math.Sign(fm) == Math.Sign(fl)) {
							lower = middle;
							fl = fm;
						} else {
							upper = middle;
						}
					}
					return 0.5 * (lower + upper);
				}
				double x2 = x1 - f1 * (x1 - x0) / (f1 - f0);
				if (double.IsNaN(x2) || double.IsInfinity(x2)) {
					return double.NaN;
				}
				x0 = x1;
				f0 = f1;
				x1 = x2;
				f1 = f(x1);
			}
			return double.NaN;
		}

		/// <summary>
		/// Converts a number to a result, with #NUM! for NaN or infinity.
		/// </summary>
		internal static object Result(double value) {
			return CalcConvert.ConvertNaNorInfinityToError(value);
		}

		/// <summary>
		/// Collects the numbers of the arguments from start on as the statistical aggregates do (see
		/// CalcHelper.CollectNumbers); conversion errors throw InvalidCastException, error values propagate.
		/// </summary>
		internal static List<double> Numbers(object[] args, int start, bool allValues) {
			List<double> list = new List<double>();
			CalcError error = CalcHelper.CollectNumbers(args, start, list, allValues, false);
			if (error != null) {
				throw new ErrorException(error);
			}
			return list;
		}

		internal static List<double> Numbers(object arg) {
			return Numbers(new object[] { arg }, 0, false);
		}

		/// <summary>
		/// Collects the pairs of numbers of two ranges of the same size (#N/A otherwise), skipping pairs where
		/// either value is not a number.
		/// </summary>
		internal static void Pairs(object first, object second, List<double> x, List<double> y) {
			int count = CalcHelper.GetCount(first);
			if (count != CalcHelper.GetCount(second)) {
				throw new ErrorException(CalcError.NotAvailable);
			}
			for (int i = 0; i < count; i++) {
				object a = CalcHelper.GetValueAt(first, i);
				object b = CalcHelper.GetValueAt(second, i);
				if (a is CalcError || b is CalcError) {
					throw new ErrorException(a as CalcError ?? (CalcError)b);
				}
				if (IsNumber(a, first) && IsNumber(b, second)) {
					x.Add(FunctionHelper.ToDouble(a));
					y.Add(FunctionHelper.ToDouble(b));
				}
			}
		}

		private static bool IsNumber(object value, object arg) {
			double number;
			return CalcHelper.IsArray(arg) ? CalcConvert.IsNumber(value) : CalcHelper.ToNumber(value, out number) == null;
		}

		/// <summary>
		/// Sum, mean and sums of squared and cubed and fourth-power deviations of a list.
		/// </summary>
		internal static double Mean(IList<double> values) {
			double sum = 0.0;
			foreach (double value in values) {
				sum += value;
			}
			return sum / values.Count;
		}

		internal static double Moment(IList<double> values, int power) {
			double mean = Mean(values);
			double sum = 0.0;
			foreach (double value in values) {
				sum += Math.Pow(value - mean, power);
			}
			return sum;
		}

		/// <summary>
		/// Variance (sample or population) of a list; #DIV/0! when there are too few values.
		/// </summary>
		internal static double Variance(IList<double> values, bool population) {
			int n = values.Count - (population ? 0 : 1);
			if (n < 1) {
				throw new ErrorException(CalcError.DivideByZero);
			}
			return Moment(values, 2) / n;
		}

		/// <summary>
		/// Sums of squares and cross products of paired data: Sxx, Syy, Sxy (centred).
		/// </summary>
		internal static double[] CrossProducts(List<double> x, List<double> y) {
			double mx = Mean(x);
			double my = Mean(y);
			double[] s = new double[3];
			for (int i = 0; i < x.Count; i++) {
				s[0] += (x[i] - mx) * (x[i] - mx);
				s[1] += (y[i] - my) * (y[i] - my);
				s[2] += (x[i] - mx) * (y[i] - my);
			}
			return s;
		}

		/// <summary>
		/// The value at fraction k of the sorted data, interpolated as PERCENTILE does.
		/// </summary>
		internal static double Percentile(List<double> values, double k) {
			if (values.Count == 0 || k < 0.0 || k > 1.0) {
				throw new ErrorException(CalcError.Number);
			}
			values.Sort();
			double position = k * (values.Count - 1);
			int index = (int)Math.Floor(position);
			return index + 1 < values.Count ? values[index] + (position - index) * (values[index + 1] - values[index]) : values[index];
		}

		/// <summary>
		/// Reads a settlement, maturity or other date argument (a serial, truncated to the day).
		/// </summary>
		internal static DateTime Date(object value) {
			return DateHelper.ToDate(Math.Floor(FunctionHelper.ToDouble(value)));
		}

		/// <summary>
		/// Reads the optional basis argument at index i (0 to 4; #NUM! otherwise).
		/// </summary>
		internal static int Basis(object[] args, int i) {
			int basis = e4.a(args, i) ? FunctionHelper.ToInt(args[i]) : 0;
			if (basis < 0 || basis > 4) {
				throw new ErrorException(CalcError.Number);
			}
			return basis;
		}

		/// <summary>
		/// Reads a coupon frequency (1, 2 or 4; #NUM! otherwise).
		/// </summary>
		internal static int Frequency(object value) {
			int frequency = FunctionHelper.ToInt(value);
			if (frequency != 1 && frequency != 2 && frequency != 4) {
				throw new ErrorException(CalcError.Number);
			}
			return frequency;
		}

		/// <summary>
		/// Throws #NUM! when a condition of the arguments fails.
		/// </summary>
		internal static void Check(bool condition) {
			if (!condition) {
				throw new ErrorException(CalcError.Number);
			}
		}

		/// <summary>
		/// The fraction of a year between two dates on a day-count basis (YEARFRAC).
		/// </summary>
		internal static double YearFraction(DateTime start, DateTime end, int basis) {
			object result = FunctionInfo.YearFracFunction.Evaluate(new object[] { start.ToOADate(), end.ToOADate(), (double)basis });
			return result is double ? (double)result : double.NaN;
		}

		/// <summary>
		/// Evaluates a function body, turning an ErrorException into its error, a conversion failure into #VALUE!
		/// and a date out of range into #NUM!; a double result that is NaN or infinite becomes #NUM!.
		/// </summary>
		internal static object Evaluate(object[] args, Func<object> body) {
			CalcError error = FunctionHelper.Error(args);
			if (error != null) {
				return error;
			}
			try {
				object result = body();
				return result is double ? Result((double)result) : result;
			} catch (ErrorException e) {
				return e.Error;
			} catch (InvalidCastException) {
				return CalcError.Value;
			} catch (ArgumentException) {
				return CalcError.Number;
			}
		}

		/// <summary>
		/// Reads a matrix of numbers (#VALUE! for a value that is not a number).
		/// </summary>
		internal static double[,] Matrix(object arg) {
			double[,] result = new double[CalcHelper.GetRowCount(arg), CalcHelper.GetColumnCount(arg)];
			for (int i = 0; i < result.GetLength(0); i++) {
				for (int j = 0; j < result.GetLength(1); j++) {
					object value = CalcHelper.GetValueFromArray(arg, i, j);
					if (!CalcConvert.IsNumber(value)) {
						throw new ErrorException(value as CalcError ?? CalcError.Value);
					}
					result[i, j] = CalcConvert.ToDouble(value);
				}
			}
			return result;
		}

		/// <summary>
		/// Inverts a square matrix by Gauss-Jordan elimination with partial pivoting; computes the determinant
		/// on the way. Returns null for a singular matrix.
		/// </summary>
		internal static double[,] Invert(double[,] matrix, out double determinant) {
			int n = matrix.GetLength(0);
			double[,] a = (double[,])matrix.Clone();
			double[,] inverse = new double[n, n];
			determinant = 1.0;
			for (int i = 0; i < n; i++) {
				inverse[i, i] = 1.0;
			}
			for (int column = 0; column < n; column++) {
				int pivot = column;
				for (int row = column + 1; row < n; row++) {
					pivot = Math.Abs(a[row, column]) > Math.Abs(a[pivot, column]) ? row : pivot;
				}
				if (a[pivot, column] == 0.0) {
					determinant = 0.0;
					return null;
				}
				if (pivot != column) {
					determinant = -determinant;
					for (int k = 0; k < n; k++) {
						Swap(a, pivot, column, k);
						Swap(inverse, pivot, column, k);
					}
				}
				double scale = a[column, column];
				determinant *= scale;
				for (int k = 0; k < n; k++) {
					a[column, k] /= scale;
					inverse[column, k] /= scale;
				}
				for (int row = 0; row < n; row++) {
					double factor = a[row, column];
					for (int k = 0; row != column && k < n; k++) {
						a[row, k] -= factor * a[column, k];
						inverse[row, k] -= factor * inverse[column, k];
					}
				}
			}
			return inverse;
		}

		private static void Swap(double[,] a, int i, int j, int k) {
			double t = a[i, k];
			a[i, k] = a[j, k];
			a[j, k] = t;
		}

		/// <summary>
		/// A least squares fit y = b + m1 x1 + ... + mk xk (LINEST, TREND; on ln y for LOGEST and GROWTH).
		/// </summary>
		internal class Fit {
			internal double[] Slopes;
			internal double Intercept;
			internal double[] SlopeErrors;
			internal double InterceptError;
			internal double R2, StandardError, F, SsReg, SsResid;
			internal int Df;
			internal bool Rows;
			internal bool Constant;

			/// <summary>
			/// Fits known y (a row or a column) against known x (same shape, or one variable per column or row).
			/// </summary>
			internal Fit(object knownY, object knownX, bool constant, bool log) {
				double[,] y = Matrix(knownY);
				double[,] x = Matrix(knownX);
				int n = y.Length;
				int yRows = y.GetLength(0);
				int yColumns = y.GetLength(1);
				int k;
				double[,] data;
				if (x.GetLength(0) == yRows && x.GetLength(1) == yColumns) {
					k = 1;
					data = new double[n, 1];
					for (int i = 0; i < n; i++) {
						data[i, 0] = x[i / yColumns, i % yColumns];
					}
				} else if (yColumns == 1 && x.GetLength(0) == yRows) {
					k = x.GetLength(1);
					data = x;
				} else if (yRows == 1 && x.GetLength(1) == yColumns) {
					k = x.GetLength(0);
					Rows = true;
					data = new double[n, k];
					for (int i = 0; i < n; i++) {
						for (int j = 0; j < k; j++) {
							data[i, j] = x[j, i];
						}
					}
				} else {
					throw new ErrorException(CalcError.Reference);
				}
				double[] values = new double[n];
				for (int i = 0; i < n; i++) {
					values[i] = y[i / yColumns, i % yColumns];
					Check(!log || values[i] > 0.0);
					values[i] = log ? Math.Log(values[i]) : values[i];
				}
				Solve(data, values, n, k, constant);
			}

			private void Solve(double[,] x, double[] y, int n, int k, bool constant) {
				double[] meanX = new double[k];
				double meanY = 0.0;
				for (int i = 0; constant && i < n; i++) {
					meanY += y[i] / n;
					for (int j = 0; j < k; j++) {
						meanX[j] += x[i, j] / n;
					}
				}
				double[,] normal = new double[k, k];
				double[] right = new double[k];
				for (int i = 0; i < n; i++) {
					for (int j = 0; j < k; j++) {
						right[j] += (x[i, j] - meanX[j]) * (y[i] - meanY);
						for (int l = 0; l < k; l++) {
							normal[j, l] += (x[i, j] - meanX[j]) * (x[i, l] - meanX[l]);
						}
					}
				}
				double determinant;
				double[,] inverse = Invert(normal, out determinant);
				Check(inverse != null);
				Slopes = new double[k];
				Intercept = meanY;
				for (int j = 0; j < k; j++) {
					for (int l = 0; l < k; l++) {
						Slopes[j] += inverse[j, l] * right[l];
					}
					Intercept -= Slopes[j] * meanX[j];
				}
				for (int i = 0; i < n; i++) {
					double estimate = Estimate(x, i);
					SsResid += (y[i] - estimate) * (y[i] - estimate);
					SsReg += (estimate - meanY) * (estimate - meanY);
				}
				Constant = constant;
				Df = n - k - (constant ? 1 : 0);
				R2 = SsReg + SsResid == 0.0 ? 1.0 : SsReg / (SsReg + SsResid);
				double variance = Df > 0 ? SsResid / Df : double.NaN;
				StandardError = Math.Sqrt(variance);
				F = SsReg / k / variance;
				SlopeErrors = new double[k];
				InterceptError = constant ? 1.0 / n : double.NaN;
				for (int j = 0; j < k; j++) {
					SlopeErrors[j] = Math.Sqrt(variance * inverse[j, j]);
					for (int l = 0; constant && l < k; l++) {
						InterceptError += meanX[j] * inverse[j, l] * meanX[l];
					}
				}
				InterceptError = Math.Sqrt(variance * InterceptError);
			}

			/// <summary>
			/// The fitted value at row i of the x data.
			/// </summary>
			internal double Estimate(double[,] x, int i) {
				double result = Intercept;
				for (int j = 0; j < Slopes.Length; j++) {
					result += Slopes[j] * x[i, j];
				}
				return result;
			}

			/// <summary>
			/// The fitted values at new x (same layout as the known x), exponentiated for GROWTH.
			/// </summary>
			internal double[,] Predict(object newX, bool log) {
				double[,] x = Matrix(newX);
				int k = Slopes.Length;
				bool byRows = k > 1 && Rows;
				int count = k == 1 ? x.Length : byRows ? x.GetLength(1) : x.GetLength(0);
				Check(k == 1 || (byRows ? x.GetLength(0) : x.GetLength(1)) == k);
				double[,] result = k == 1 ? new double[x.GetLength(0), x.GetLength(1)] : byRows ? new double[1, count] : new double[count, 1];
				for (int i = 0; i < count; i++) {
					double value = Intercept;
					for (int j = 0; j < k; j++) {
						value += Slopes[j] * (k == 1 ? x[i / x.GetLength(1), i % x.GetLength(1)] : byRows ? x[j, i] : x[i, j]);
					}
					result[k == 1 ? i / x.GetLength(1) : byRows ? 0 : i, k == 1 ? i % x.GetLength(1) : byRows ? i : 0] = log ? Math.Exp(value) : value;
				}
				return result;
			}

			/// <summary>
			/// LINEST's result: the slopes in reverse order and the intercept, with the statistics below when asked.
			/// </summary>
			internal object[,] Table(bool statistics, bool log) {
				int k = Slopes.Length;
				object[,] table = new object[statistics ? 5 : 1, k + 1];
				for (int i = 0; i < table.GetLength(0); i++) {
					for (int j = 0; j < k + 1; j++) {
						table[i, j] = CalcError.NotAvailable;
					}
				}
				for (int j = 0; j < k; j++) {
					table[0, k - 1 - j] = log ? Math.Exp(Slopes[j]) : Slopes[j];
					if (statistics) {
						table[1, k - 1 - j] = Result(SlopeErrors[j]);
					}
				}
				table[0, k] = log ? Math.Exp(Intercept) : Intercept;
				if (statistics) {
					table[1, k] = Constant ? Result(InterceptError) : CalcError.NotAvailable;
					table[2, 0] = R2;
					table[2, 1] = Result(StandardError);
					table[3, 0] = Result(F);
					table[3, 1] = (double)Df;
					table[4, 0] = SsReg;
					table[4, 1] = SsResid;
				}
				return table;
			}
		}

		/// <summary>
		/// The values of a range at the positions where every range/criterion pair from index first on matches
		/// (the *IF and *IFS functions); the ranges must have the first range's size (#VALUE! otherwise).
		/// </summary>
		internal static List<object> Matching(object[] args, int first, object values) {
			Check(args.Length > first && (args.Length - first) % 2 == 0, CalcError.Value);
			int rows = CalcHelper.GetRowCount(args[first]);
			int columns = CalcHelper.GetColumnCount(args[first]);
			List<Criteria> criteria = new List<Criteria>();
			for (int i = first; i < args.Length; i += 2) {
				Check(CalcHelper.GetRowCount(args[i]) == rows && CalcHelper.GetColumnCount(args[i]) == columns, CalcError.Value);
				criteria.Add(Criteria.Parse(CalcHelper.ToScalar(args[i + 1])));
			}
			List<object> result = new List<object>();
			for (int row = 0; row < rows; row++) {
				for (int column = 0; column < columns; column++) {
					bool match = true;
					for (int i = 0; match && i < criteria.Count; i++) {
						match = criteria[i].Match(CalcHelper.GetValueFromArray(args[first + 2 * i], row, column));
					}
					if (match) {
						result.Add(values is CalcReference || (row < CalcHelper.GetRowCount(values) && column < CalcHelper.GetColumnCount(values)) ? CalcHelper.GetValueFromArray(values, row, column) : null);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The numbers among values (errors propagate).
		/// </summary>
		internal static List<double> Numbers(List<object> values) {
			List<double> result = new List<double>();
			foreach (object value in values) {
				Check(!(value is CalcError), value as CalcError);
				if (CalcConvert.IsNumber(value)) {
					result.Add(CalcConvert.ToDouble(value));
				}
			}
			return result;
		}

		/// <summary>
		/// The field values of the database records (args[0], a range with a header row) that match the criteria
		/// range args[2]; with no field (args[1] missing) one null per matching record.
		/// </summary>
		internal static List<object> Database(object[] args) {
			List<object> values = new List<object>();
			CalcArray table = CalcConvert.RepresentAsArray(args[0]);
			CalcArray criteria = CalcConvert.RepresentAsArray(args[2]);
			bool field = e4.a(args, 1);
			try {
				IEnumerator records = field ? new DatabaseCriteriaEnumerator(table, CalcHelper.ToScalar(args[1]), criteria) : new DatabaseCriteriaEnumerator(table, criteria);
				while (records.MoveNext()) {
					values.Add(field ? records.Current : null);
				}
			} catch (IndexOutOfRangeException) {
				throw new ErrorException(CalcError.Value);
			}
			return values;
		}

		/// <summary>
		/// Binomial probability of k successes in n trials.
		/// </summary>
		internal static double BinomialPmf(double k, double n, double p) {
			if (p == 0.0 || p == 1.0) {
				return (p == 0.0 ? k == 0.0 : k == n) ? 1.0 : 0.0;
			}
			return Math.Exp(BinomialLn(n, k) + k * Math.Log(p) + (n - k) * Math.Log(1.0 - p));
		}

		/// <summary>
		/// The interest part of a payment (IPMT), from the payment and future value helpers of FinancialMath.
		/// </summary>
		internal static double InterestPayment(double rate, double period, double periods, double presentValue, double futureValue, int type) {
			double payment = FinancialMath.Payment(rate, periods, presentValue, futureValue, type);
			double interest;
			if (period == 1.0) {
				interest = type > 0 ? 0.0 : -presentValue;
			} else {
				interest = type > 0 ? FinancialMath.FutureValue(rate, period - 2.0, payment, presentValue, 1) - payment : FinancialMath.FutureValue(rate, period - 1.0, payment, presentValue, 0);
			}
			return interest * rate;
		}

		/// <summary>
		/// The payment type argument at index i: 1 (beginning of period) when given and not 0.
		/// </summary>
		internal static int PaymentType(object[] args, int i) {
			return e4.a(args, i) && FunctionHelper.ToDouble(args[i]) != 0.0 ? 1 : 0;
		}

		/// <summary>
		/// Net present value of periodic cash flows, the first one period from now.
		/// </summary>
		internal static double Npv(double rate, IList<double> values) {
			Check(rate != -1.0, CalcError.DivideByZero);
			double result = 0.0;
			for (int i = 0; i < values.Count; i++) {
				result += values[i] / Math.Pow(1.0 + rate, i + 1);
			}
			return result;
		}

		/// <summary>
		/// Reads the cash flows and dates of XNPV and XIRR (same count, no date before the first; #NUM! otherwise).
		/// </summary>
		internal static void CashFlows(object values, object dates, List<double> flows, List<double> days) {
			Check(CalcHelper.GetCount(values) == CalcHelper.GetCount(dates));
			for (int i = 0; i < CalcHelper.GetCount(values); i++) {
				flows.Add(FunctionHelper.ToDouble(CalcHelper.GetValueAt(values, i)));
				days.Add(Math.Floor(FunctionHelper.ToDouble(CalcHelper.GetValueAt(dates, i))));
				Check(days[i] >= days[0]);
			}
		}

		internal static double Xnpv(double rate, List<double> flows, List<double> days) {
			double result = 0.0;
			for (int i = 0; i < flows.Count; i++) {
				result += flows[i] / Math.Pow(1.0 + rate, (days[i] - days[0]) / 365.0);
			}
			return result;
		}

		/// <summary>
		/// Checks that cash flows change sign (IRR, XIRR).
		/// </summary>
		internal static void CheckSigns(List<double> flows) {
			Check(flows.Exists(delegate(double x) { return x > 0.0; }) && flows.Exists(delegate(double x) { return x < 0.0; }));
		}

		/// <summary>
		/// Price of a security with an odd last coupon period (ODDLPRICE), over the quasi-coupon periods from the
		/// last interest date.
		/// </summary>
		internal static double OddLastPrice(DateTime settlement, DateTime maturity, DateTime last, double rate, double yield, double redemption, int frequency, int basis) {
			double coupon = 100.0 * rate / frequency;
			double accrued = 0.0;
			double counted = 0.0;
			double remaining = 0.0;
			for (DateTime start = last; start < maturity; start = start.AddMonths(12 / frequency)) {
				DateTime end = start.AddMonths(12 / frequency);
				double length = basis == 1 ? (end - start).TotalDays : FinancialMath.CouponDays(settlement, maturity, frequency, basis);
				DateTime to = end < maturity ? end : maturity;
				counted += FinancialMath.DaysBetween(start, to, basis) / length;
				if (settlement > start) {
					accrued += FinancialMath.DaysBetween(start, settlement < to ? settlement : to, basis) / length;
				}
				if (settlement < to) {
					remaining += FinancialMath.DaysBetween(settlement > start ? settlement : start, to, basis) / length;
				}
			}
			return (redemption + counted * coupon) / (1.0 + remaining * yield / frequency) - accrued * coupon;
		}

		/// <summary>
		/// Reads a binary, octal or hexadecimal number of at most 10 digits; 10 digits with the top bit set are
		/// negative (two's complement). #NUM! for other text.
		/// </summary>
		internal static double FromBase(object arg, int radix) {
			object value = CalcHelper.ToScalar(arg);
			Check(!(value is bool), CalcError.Value);
			string text = FunctionHelper.ToText(value);
			Check(text.Length <= 10);
			long result = 0;
			foreach (char c in text) {
				int digit = "0123456789ABCDEF".IndexOf(char.ToUpperInvariant(c));
				Check(digit >= 0 && digit < radix);
				result = result * radix + digit;
			}
			long full = (long)Math.Pow(radix, 10);
			return text.Length == 10 && result >= full / 2 ? result - full : result;
		}

		/// <summary>
		/// Writes a number in base 2, 8 or 16 with 10 digits of two's complement for a negative number, padded to
		/// the places argument at index i when given (#NUM! when out of range or too few places).
		/// </summary>
		internal static string ToBase(double number, int radix, object[] args, int i) {
			long full = (long)Math.Pow(radix, 10);
			number = Math.Truncate(number);
			Check(number >= -full / 2 && number < full / 2);
			long value = number < 0 ? (long)number + full : (long)number;
			string text = string.Empty;
			do {
				text = "0123456789ABCDEF"[(int)(value % radix)] + text;
				value /= radix;
			} while (value > 0);
			if (number >= 0 && e4.a(args, i)) {
				int places = FunctionHelper.ToInt(args[i]);
				Check(places >= text.Length && places <= 10);
				text = text.PadLeft(places, '0');
			}
			return text;
		}

		/// <summary>
		/// Reads a complex number argument ("x+yi", "x+yj" or a number); #NUM! for text that is not one.
		/// </summary>
		internal static ComplexNumber Complex(object arg) {
			object value = CalcHelper.ToScalar(arg);
			Check(!(value is bool), CalcError.Value);
			Check(!(value is CalcError), value as CalcError);
			try {
				return ComplexConverter.ToComplex(value);
			} catch (InvalidCastException) {
				throw new ErrorException(CalcError.Number);
			}
		}

		/// <summary>
		/// Returns a complex result as text, with the suffix j when an argument used j.
		/// </summary>
		internal static object Complex(double real, double imaginary, object[] args) {
			string suffix = "i";
			foreach (object arg in args) {
				string text = CalcHelper.ToScalar(arg) as string;
				suffix = text != null && text.EndsWith("j") ? "j" : suffix;
			}
			return ComplexConverter.ToResult(new ComplexNumber(real, imaginary), suffix);
		}

		/// <summary>
		/// Bessel functions of integer order. J and I by the trapezoid rule on their periodic integral
		/// representations, K on its integral over [0, ∞), Y from its power series (x &lt; 25) or Hankel's
		/// asymptotic expansion.
		/// </summary>
		internal static double BesselJ(double x, int n, bool modified) {
			int m = 2 * (int)(Math.Abs(x) + n) + 40;
			double h = Math.PI / m;
			double sum = 0.0;
			for (int k = 0; k <= m; k++) {
				double t = k * h;
				double value = modified ? Math.Exp(x * Math.Cos(t)) * Math.Cos(n * t) : Math.Cos(n * t - x * Math.Sin(t));
				sum += k == 0 || k == m ? 0.5 * value : value;
			}
			return sum * h / Math.PI;
		}

		internal static double BesselK(double x, int n) {
			double h = 0.05;
			double sum = 0.5 * Math.Exp(-x);
			for (int k = 1; k < 100000; k++) {
				double value = Math.Exp(-x * Math.Cosh(k * h)) * Math.Cosh(n * k * h);
				sum += value;
				if (value < sum * 1E-18) {
					break;
				}
			}
			return sum * h;
		}

		internal static double BesselY(double x, int n) {
			double gamma = 0.57721566490153286;
			if (x >= 25.0) {
				double mu = 4.0 * n * n;
				double p = 0.0;
				double q = 0.0;
				double term = 1.0;
				for (int k = 0; k < 60; k++) {
					double next = k == 0 ? 1.0 : term * (mu - (2 * k - 1) * (2 * k - 1)) / (k * 8.0 * x);
					if (k > 0 && Math.Abs(next) >= Math.Abs(term)) {
						break;
					}
					term = next;
					p += k % 4 == 0 ? term : k % 4 == 2 ? -term : 0.0;
					q += k % 4 == 1 ? term : k % 4 == 3 ? -term : 0.0;
				}
				double chi = x - (n / 2.0 + 0.25) * Math.PI;
				return Math.Sqrt(2.0 / (Math.PI * x)) * (p * Math.Sin(chi) + q * Math.Cos(chi));
			}
			double half = x / 2.0;
			double finite = 0.0;
			for (int k = 0; k < n; k++) {
				finite += Math.Exp(GammaLn(n - k) - GammaLn(k + 1)) * Math.Pow(half, 2 * k - n);
			}
			double harmonicK = 0.0;
			double harmonicNK = 0.0;
			for (int j = 1; j <= n; j++) {
				harmonicNK += 1.0 / j;
			}
			double series = 0.0;
			double power = Math.Pow(half, n) / Math.Exp(GammaLn(n + 1));
			for (int k = 0; k < 500; k++) {
				double add = (harmonicK + harmonicNK - 2.0 * gamma) * power;
				series += add;
				if (k > x && Math.Abs(add) < 1E-17 * Math.Abs(series)) {
					break;
				}
				power *= -half * half / ((k + 1.0) * (n + k + 1.0));
				harmonicK += 1.0 / (k + 1);
				harmonicNK += 1.0 / (n + k + 1);
			}
			return (2.0 * BesselJ(x, n, false) * Math.Log(half) - finite - series) / Math.PI;
		}

		/// <summary>
		/// Throws the given error (or #NUM!) when a condition of the arguments fails.
		/// </summary>
		internal static void Check(bool condition, CalcError error) {
			if (!condition) {
				throw new ErrorException(error ?? CalcError.Number);
			}
		}

		/// <summary>
		/// Carries an Excel error out of nested argument handling to the function's result.
		/// </summary>
		internal class ErrorException : Exception {
			internal readonly CalcError Error;

			internal ErrorException(CalcError error) {
				Error = error;
			}
		}
	}
}
