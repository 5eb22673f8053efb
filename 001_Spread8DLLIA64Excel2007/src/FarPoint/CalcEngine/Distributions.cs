using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Special functions and distributions of the statistical functions: log gamma (Lanczos), the regularized
    /// incomplete gamma and beta functions (series and continued fractions), the normal distribution and the
    /// inverses by Newton or bisection steps, to about 1E-14.
    /// </summary>
    internal static class Distributions
    {
        private static readonly double[] lanczos = { 0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313, -176.61502916214059, 12.507343278686905, -0.13857109526572012, 9.9843695780195716E-6, 1.5056327351493116E-7 };

        internal static double GammaLn(double x)
        {
            if (x < 0.5)
            {
                return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - GammaLn(1.0 - x);
            }
            x -= 1.0;
            double sum = lanczos[0];
            double t = x + 7.5;
            for (int i = 1; i < lanczos.Length; i++)
            {
                sum += lanczos[i] / (x + i);
            }
            return 0.5 * Math.Log(2.0 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(sum);
        }

        /// <summary>
        /// The regularized lower incomplete gamma function P(a, x).
        /// </summary>
        internal static double GammaP(double a, double x)
        {
            if (x <= 0.0)
            {
                return 0.0;
            }
            if (x < a + 1.0)
            {
                double term = 1.0 / a;
                double sum = term;
                for (int n = 1; n < 1000 && Math.Abs(term) > Math.Abs(sum) * 1E-16; n++)
                {
                    term *= x / (a + n);
                    sum += term;
                }
                return sum * Math.Exp(-x + a * Math.Log(x) - GammaLn(a));
            }
            return 1.0 - GammaQ(a, x);
        }

        /// <summary>
        /// The regularized upper incomplete gamma function Q(a, x) = 1 - P(a, x).
        /// </summary>
        internal static double GammaQ(double a, double x)
        {
            if (x < a + 1.0)
            {
                return 1.0 - GammaP(a, x);
            }
            // modified Lentz continued fraction
            double b = x + 1.0 - a;
            double c = 1.0 / 1E-300;
            double d = 1.0 / b;
            double h = d;
            for (int i = 1; i < 1000; i++)
            {
                double an = -i * (i - a);
                b += 2.0;
                d = an * d + b;
                d = Math.Abs(d) < 1E-300 ? 1E-300 : d;
                c = b + an / c;
                c = Math.Abs(c) < 1E-300 ? 1E-300 : c;
                d = 1.0 / d;
                h *= d * c;
                if (Math.Abs(d * c - 1.0) < 1E-16)
                {
                    break;
                }
            }
            return Math.Exp(-x + a * Math.Log(x) - GammaLn(a)) * h;
        }

        /// <summary>
        /// The regularized incomplete beta function I(x; a, b).
        /// </summary>
        internal static double BetaI(double x, double a, double b)
        {
            if (x <= 0.0 || x >= 1.0)
            {
                return x <= 0.0 ? 0.0 : 1.0;
            }
            double front = Math.Exp(GammaLn(a + b) - GammaLn(a) - GammaLn(b) + a * Math.Log(x) + b * Math.Log(1.0 - x));
            if (x > (a + 1.0) / (a + b + 2.0))
            {
                return 1.0 - front * BetaFraction(1.0 - x, b, a) / b;
            }
            return front * BetaFraction(x, a, b) / a;
        }

        private static double BetaFraction(double x, double a, double b)
        {
            double c = 1.0;
            double d = 1.0 - (a + b) * x / (a + 1.0);
            d = 1.0 / (Math.Abs(d) < 1E-300 ? 1E-300 : d);
            double h = d;
            for (int m = 1; m < 1000; m++)
            {
                for (int step = 0; step < 2; step++)
                {
                    double an = step == 0 ? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m)) : -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));
                    d = 1.0 + an * d;
                    d = 1.0 / (Math.Abs(d) < 1E-300 ? 1E-300 : d);
                    c = 1.0 + an / c;
                    c = Math.Abs(c) < 1E-300 ? 1E-300 : c;
                    h *= d * c;
                }
                if (Math.Abs(d * c - 1.0) < 1E-16)
                {
                    break;
                }
            }
            return h;
        }

        /// <summary>
        /// The error function (erf) from the incomplete gamma function.
        /// </summary>
        internal static double Erf(double x)
        {
            return x < 0.0 ? -GammaP(0.5, x * x) : GammaP(0.5, x * x);
        }

        /// <summary>
        /// The standard normal cumulative distribution.
        /// </summary>
        internal static double NormS(double z)
        {
            return z < 0.0 ? 0.5 * GammaQ(0.5, z * z / 2.0) : 1.0 - 0.5 * GammaQ(0.5, z * z / 2.0);
        }

        /// <summary>
        /// The inverse of the standard normal distribution (Acklam's approximation and one Halley step).
        /// </summary>
        internal static double NormSInv(double p)
        {
            double[] a = { -39.69683028665376, 220.9460984245205, -275.9285104469687, 138.3577518672690, -30.66479806614716, 2.506628277459239 };
            double[] b = { -54.47609879822406, 161.5858368580409, -155.6989798598866, 66.80131188771972, -13.28068155288572 };
            double[] c = { -0.007784894002430293, -0.3223964580411365, -2.400758277161838, -2.549732539343734, 4.374664141464968, 2.938163982698783 };
            double[] d = { 0.007784695709041462, 0.3224671290700398, 2.445134137142996, 3.754408661907416 };
            double x;
            if (p < 0.02425 || p > 0.97575)
            {
                double q = Math.Sqrt(-2.0 * Math.Log(p < 0.5 ? p : 1.0 - p));
                x = (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1.0);
                x = p < 0.5 ? x : -x;
            }
            else
            {
                double q = p - 0.5;
                double r = q * q;
                x = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1.0);
            }
            double e = NormS(x) - p;
            double u = e * Math.Sqrt(2.0 * Math.PI) * Math.Exp(x * x / 2.0);
            return x - u / (1.0 + x * u / 2.0);
        }

        /// <summary>
        /// Solves cdf(x) = p for an increasing cdf on [low, high] by bisection (the upper end is doubled until it
        /// brackets p); NaN when p can't be reached.
        /// </summary>
        internal static double Inverse(Func<double, double> cdf, double p, double low, double high)
        {
            for (int i = 0; i < 1100 && cdf(high) < p; i++)
            {
                low = high;
                high *= 2.0;
            }
            if (cdf(high) < p)
            {
                return double.NaN;
            }
            for (int i = 0; i < 200 && high - low > 1E-15 * Math.Max(1.0, Math.Abs(high)); i++)
            {
                double middle = (low + high) / 2.0;
                if (cdf(middle) < p)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            return (low + high) / 2.0;
        }

        /// <summary>
        /// The binomial probability of k successes in n trials of probability p.
        /// </summary>
        internal static double Binomial(double k, double n, double p)
        {
            return Math.Exp(GammaLn(n + 1.0) - GammaLn(k + 1.0) - GammaLn(n - k + 1.0) + (k == 0.0 ? 0.0 : k * Math.Log(p)) + (n == k ? 0.0 : (n - k) * Math.Log(1.0 - p)));
        }

        /// <summary>
        /// The smallest number of successes whose cumulative binomial probability reaches alpha.
        /// </summary>
        internal static double CritBinom(double n, double p, double alpha)
        {
            double cumulative = 0.0;
            for (double k = 0.0; k < n; k++)
            {
                cumulative += Binomial(k, n, p);
                if (cumulative >= alpha * (1.0 - 1E-14))
                {
                    return k;
                }
            }
            return n;
        }

        /// <summary>
        /// The right tail of the F distribution.
        /// </summary>
        internal static double FDist(double x, double degrees1, double degrees2)
        {
            return BetaI(degrees2 / (degrees2 + degrees1 * x), degrees2 / 2.0, degrees1 / 2.0);
        }

        /// <summary>
        /// The hypergeometric probability of x successes in a sample of n from a population of size, with
        /// successes of them; #NUM! for impossible arguments.
        /// </summary>
        internal static object HypGeom(double x, double n, double successes, double size)
        {
            if (x < Math.Max(0.0, n - size + successes) || x > Math.Min(n, successes) || n <= 0.0 || n > size || successes <= 0.0 || successes > size)
            {
                return CalcError.Number;
            }
            return Math.Exp(LogCombin(successes, x) + LogCombin(size - successes, n - x) - LogCombin(size, n));
        }

        private static double LogCombin(double n, double k)
        {
            return GammaLn(n + 1.0) - GammaLn(k + 1.0) - GammaLn(n - k + 1.0);
        }
    }
}
