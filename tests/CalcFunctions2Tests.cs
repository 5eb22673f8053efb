/*
 * Checks the statistical, financial, database, engineering and array functions by calling
 * FunctionInfo objects directly, with no formula parsing. A static constructor indexes every
 * public static FunctionInfo field by name. Arg turns each test argument into an engine value,
 * Eval checks the argument count and evaluates, and Check compares the result, rounding a number
 * to the decimals its expectation is written with. Theories pass the expected value, then the
 * function name, then its arguments; facts build ranges as double[] columns or Grid arrays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using FarPoint.CalcEngine;
using Xunit;

// The statistical, financial, database, engineering and array functions against Excel's documented results.
// An expected number is compared at the decimals it is written with; a text starting with '#' is an error,
// "~" a missing argument; an argument double[] is a column of values.
public class CalcFunctions2Tests
{
    /// <summary>
    /// Function lookup by Name for Eval, filled once by the static constructor and only read
    /// afterwards.
    /// </summary>
    static readonly Dictionary<string, FunctionInfo> Functions = new Dictionary<string, FunctionInfo>();

    static CalcFunctions2Tests()
    {
        // Each public static field of FunctionInfo is cast to FunctionInfo and filed under its
        // Name; a later field with the same Name replaces an earlier one.
        foreach (FieldInfo field in typeof(FunctionInfo).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            FunctionInfo function = (FunctionInfo)field.GetValue(null);
            Functions[function.Name] = function;
        }
    }

    public CalcFunctions2Tests()
    {
        // xUnit builds a new instance for each test, so every test here runs with the en-US
        // culture on its thread, whatever culture an earlier test left.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
    }

    // An array constant of the given width, filled row by row.
    class Grid : CalcArray
    {
        /// <summary>
        /// Cells in row-major order: cell (row, column) sits at row * columns + column, so in
        /// Grid(2, a, b, c, d) cell (1, 0) is c.
        /// </summary>
        readonly object[] values;
        readonly int columns;
        public Grid(int columns, params object[] values) { this.columns = columns; this.values = values; }
        /// <summary>
        /// Integer division: a value count that is not a multiple of the width drops the incomplete
        /// last row, so Grid(2, 1, 2, 3) has one row.
        /// </summary>
        public override int RowCount { get { return values.Length / columns; } }
        public override int ColumnCount { get { return columns; } }
        public override object GetValue(int row, int column) { return values[row * columns + column]; }
    }

    /// <summary>
    /// Maps a test argument to an engine value. A double[] becomes a one-column Grid, the text "~"
    /// a CalcMissingArgument, and a text that CalcError.TryParse accepts, such as "#NUM!", the
    /// CalcError itself. Anything else, including other text, doubles, bools and Grids, passes
    /// unchanged.
    /// </summary>
    static object Arg(object value)
    {
        CalcError error;
        string text = value as string;
        double[] column = value as double[];
        // ConvertAll boxes each double because Grid keeps an object[]; { 1, 3 } becomes a grid one
        // wide and two rows high.
        if (column != null) return new Grid(1, Array.ConvertAll(column, x => (object)x));
        if (text == "~") return new CalcMissingArgument();
        return text != null && CalcError.TryParse(text, out error) ? error : value;
    }

    /// <summary>
    /// The argument count must lie in the function's MinArgs..MaxArgs, or the test fails before
    /// evaluation. A name not in Functions throws from the dictionary lookup. A CalcError result is
    /// returned as its ToString text, so it can be compared with expectations written as text.
    /// </summary>
    static object Eval(string name, params object[] args)
    {
        FunctionInfo function = Functions[name];
        Assert.InRange(args.Length, function.MinArgs, function.MaxArgs);
        object result = function.Evaluate(Array.ConvertAll(args, Arg));
        return result is CalcError ? result.ToString() : result;
    }

    /// <summary>
    /// Only when both values are doubles is the result first rounded, to as many decimals as the
    /// expectation's round-trip ("R") text shows, so each expectation sets its own precision.
    /// </summary>
    static void Check(object expected, string name, params object[] args)
    {
        object actual = Eval(name, args);
        if (expected is double && actual is double)
        {
            string text = ((double)expected).ToString("R", CultureInfo.InvariantCulture);
            // Decimals after the point: 1.3333 prints as "1.3333", giving 4, so a result of
            // 1.333347 rounds to 1.3333. 4.0 prints as "4" with no point, giving 0, so 3.9999
            // would round to 4.
            int decimals = text.Contains(".") ? text.Length - text.IndexOf('.') - 1 : 0;
            actual = Math.Round((double)actual, decimals);
        }
        // Equals(object, object) compares the boxed values by type and value, so a double
        // expectation against an error text fails. The message names the function and both values.
        Assert.True(Equals(expected, actual), name + ": expected " + expected + ", got " + actual);
    }

    /// <summary>
    /// NORMSINV(0.908789) need only reach 1.3333, the expectation's four decimals. NORMSINV(0), a
    /// negative CHIDIST input and PERMUT(0,0) give #NUM!, GAMMALN of a text gives #VALUE!, and
    /// POISSON(0,0,false) is 1, the chance of no events at mean 0.
    /// </summary>
    [Theory]
    [InlineData(1.3333, "NORMSINV", 0.908789)]
    [InlineData("#NUM!", "NORMSINV", 0.0)]
    [InlineData(0.908789, "NORMSDIST", 1.333333)]
    [InlineData(0.9087888, "NORMDIST", 42.0, 40.0, 1.5, true)]
    [InlineData(0.10934, "NORMDIST", 42.0, 40.0, 1.5, false)]
    [InlineData(42.0, "NORMINV", 0.908789, 40.0, 1.5)]
    [InlineData(0.0390836, "LOGNORMDIST", 4.0, 3.5, 1.2)]
    [InlineData(4.00003, "LOGINV", 0.039084, 3.5, 1.2)]
    [InlineData(0.828125, "BINOMDIST", 6.0, 10.0, 0.5, true)]
    [InlineData(4.0, "CRITBINOM", 6.0, 0.5, 0.75)]
    [InlineData("#NUM!", "CHIDIST", -1.0, 10.0)]
    [InlineData(18.306973, "CHIINV", 0.050001, 10.0)]
    [InlineData(1.96, "TINV", 0.054645, 60.0)]
    [InlineData(0.01, "FDIST", 15.20686, 6.0, 4.0)]
    [InlineData(15.20686, "FINV", 0.01, 6.0, 4.0)]
    [InlineData(2.0, "BETAINV", 0.685470581, 8.0, 10.0, 1.0, 3.0)]
    [InlineData(0.032639, "GAMMADIST", 10.00001131, 9.0, 2.0, false)]
    [InlineData(10.000011, "GAMMAINV", 0.068094, 9.0, 2.0)]
    [InlineData(1.791759, "GAMMALN", 4.0)]
    [InlineData("#VALUE!", "GAMMALN", "x")]
    [InlineData(0.124652, "POISSON", 2.0, 5.0, true)]
    [InlineData(0.084224, "POISSON", 2.0, 5.0, false)]
    [InlineData(1.0, "POISSON", 0.0, 0.0, false)]
    [InlineData(0.864665, "EXPONDIST", 0.2, 10.0, true)]
    [InlineData(0.929581, "WEIBULL", 105.0, 20.0, 100.0, true)]
    [InlineData(0.363261, "HYPGEOMDIST", 1.0, 4.0, 8.0, 20.0)]
    [InlineData(0.055049, "NEGBINOMDIST", 10.0, 5.0, 0.25)]
    [InlineData(0.692952, "CONFIDENCE", 0.05, 2.5, 50.0)]
    [InlineData(970200.0, "PERMUT", 100.0, 3.0)]
    [InlineData("#NUM!", "PERMUT", 0.0, 0.0)]
    [InlineData(1.333333, "STANDARDIZE", 42.0, 40.0, 1.5)]
    [InlineData(0.70792892, "ERF", 0.745)]
    [InlineData(0.15729921, "ERFC", 1.0)]
    public void Distributions(object expected, string name, params object[] args)
    {
        Check(expected, name, args);
    }

    [Fact]
    public void StatisticsOfRanges()
    {
        double[] sales = { 1345, 1301, 1368, 1322, 1310, 1370, 1318, 1350, 1303, 1299 };
        double[] data = { 3, 4, 5, 2, 3, 4, 5, 6, 4, 7 };
        Check(26.0546, "STDEVP", sales);
        Check(754.2667, "VAR", sales);
        Check(678.84, "VARP", sales);
        Check(-0.151799637, "KURT", data);
        Check(0.359543, "SKEW", data);
        Check(4.0, "MODE", 5.6, 4.0, 4.0, 3.0, 2.0, 4.0);
        // Values that each occur once have no mode, giving #N/A.
        Check("#N/A", "MODE", 1.0, 2.0);
        Check(48.0, "DEVSQ", new double[] { 4, 5, 8, 7, 11, 4, 3 });
        Check(5.028376, "HARMEAN", new double[] { 4, 5, 8, 7, 11, 4, 3 });
        // A 5-wide Grid of ten values is two rows. The third largest of 3, 5, 3, 5, 4, 4, 2, 4, 6,
        // 7 is 5, after 7 and 6.
        Check(5.0, "LARGE", new Grid(5, 3.0, 5.0, 3.0, 5.0, 4.0, 4.0, 2.0, 4.0, 6.0, 7.0), 3.0);
        Check(1.9, "PERCENTILE", new double[] { 1, 3, 2, 4 }, 0.3);
        Check(3.5, "QUARTILE", new double[] { 1, 2, 4, 7, 8, 9, 10, 12 }, 1.0);
        Check(3.777778, "TRIMMEAN", new double[] { 4, 5, 6, 7, 2, 3, 4, 5, 1, 2, 3 }, 0.2);
        // Order 1 ranks ascending, so 7 is last of five. A missing order ("~") ranks descending,
        // and the tied 3.5s both take rank 2.
        Check(5.0, "RANK", 7.0, new double[] { 7, 3.5, 3.5, 1, 2 }, 1.0);
        Check(2.0, "RANK", 3.5, new double[] { 7, 3.5, 3.5, 1, 2 }, "~");
        // COUNTA counts "a", the error and 1.0 but not the null cell, giving 3. COUNT counts only
        // the numbers 2.0 and 1.0, and the direct text "x" adds nothing. COUNTBLANK counts both
        // the empty text and the null cell.
        Check(3.0, "COUNTA", new Grid(2, "a", null, CalcError.Value, 1.0));
        Check(2.0, "COUNT", new Grid(2, "a", 2.0, CalcError.Value, 1.0), "x");
        Check(2.0, "COUNTBLANK", new Grid(2, "", 1.0, null, "x"));
        Check(0.997054, "CORREL", new double[] { 3, 2, 4, 5, 6 }, new double[] { 9, 7, 12, 15, 17 });
        Check(0.699379, "PEARSON", new double[] { 9, 7, 5, 3, 1 }, new double[] { 10, 6, 1, 5, 3 });
        Check(5.2, "COVAR", new double[] { 3, 2, 4, 5, 6 }, new double[] { 9, 7, 12, 15, 17 });
        // Ranges of different lengths, 2 against 3, give #N/A.
        Check("#N/A", "COVAR", new double[] { 3, 2 }, new double[] { 9, 7, 12 });
        double[] y = { 2, 3, 9, 1, 8, 7, 5 }, x = { 6, 5, 11, 7, 5, 4, 4 };
        Check(0.305556, "SLOPE", y, x);
        Check(0.05795, "RSQ", y, x);
        Check(3.305719, "STEYX", y, x);
        Check(0.0483871, "INTERCEPT", new double[] { 2, 3, 9, 1, 8 }, new double[] { 6, 5, 11, 7, 5 });
        Check(0.648318, "FTEST", new double[] { 6, 7, 9, 15, 21 }, new double[] { 20, 28, 31, 38, 40 });
        Check(0.000308, "CHITEST", new Grid(2, 58.0, 35.0, 11.0, 25.0, 10.0, 23.0), new Grid(2, 45.35, 47.65, 17.56, 18.44, 16.09, 16.91));
        Check(0.090574, "ZTEST", new double[] { 3, 6, 7, 8, 6, 5, 4, 2, 1, 9 }, 4.0);
        Check(0.8, "PROB", new double[] { 0, 1, 2, 3 }, new double[] { 0.2, 0.3, 0.1, 0.4 }, 1.0, 3.0);
        Check(2.0, "COUNTIF", new Grid(1, "apples", "oranges", "peaches", "Apples"), "apples");
        // Criteria are texts: ">55" keeps 75 and 86, and ">1/1/2008" is read as the date 39448, so
        // only 39449 passes.
        Check(2.0, "COUNTIF", new double[] { 32, 54, 75, 86 }, ">55");
        Check(1.0, "COUNTIF", new double[] { 39448, 39449 }, ">1/1/2008");
        // Each pair must hold at the same position. 75 and 86 pass >55 at positions 3 and 4, and
        // <>3 drops position 3, leaving 1.
        Check(1.0, "COUNTIFS", new double[] { 32, 54, 75, 86 }, ">55", new double[] { 1, 2, 3, 4 }, "<>3");
        // 7000, 14000 and 21000 pass <23000 and average 14000. When no cell passes, as with <0
        // below, the average divides by zero.
        Check(14000.0, "AVERAGEIF", new double[] { 7000, 14000, 21000, 28000 }, "<23000");
        Check("#DIV/0!", "AVERAGEIF", new double[] { 7000, 14000 }, "<0");
    }

    [Fact]
    public void ArrayFunctions()
    {
        // The determinant of [[4, -1], [2, 0]] is 4 × 0 − (−1) × 2 = 2, so the inverse is [[0, 1],
        // [−2, 4]] / 2 = [[0, 0.5], [−1, 2]], read back cell by cell.
        CalcArray inverse = (CalcArray)Functions["MINVERSE"].Evaluate(new object[] { new Grid(2, 4.0, -1.0, 2.0, 0.0) });
        Assert.Equal(new object[] { 0.0, 0.5, -1.0, 2.0 }, new[] { inverse.GetValue(0, 0), inverse.GetValue(0, 1), inverse.GetValue(1, 0), inverse.GetValue(1, 1) });
        // A 3-wide grid of six values is 2 × 3, not square, so it has no inverse.
        Check("#VALUE!", "MINVERSE", new Grid(3, 1.0, 2.0, 3.0, 4.0, 5.0, 6.0));
        // Eleven observations of four x values each, laid out for a 4-wide Grid.
        object[] building = { 2310.0, 2.0, 2.0, 20.0, 2333.0, 2.0, 2.0, 12.0, 2356.0, 3.0, 1.5, 33.0, 2379.0, 3.0, 2.0, 43.0, 2402.0, 2.0, 3.0, 53.0, 2425.0, 4.0, 2.0, 23.0,
            2448.0, 2.0, 1.5, 99.0, 2471.0, 2.0, 2.0, 34.0, 2494.0, 3.0, 3.0, 23.0, 2517.0, 4.0, 4.0, 55.0, 2540.0, 2.0, 3.0, 22.0 };
        // With stats on, LINEST returns Excel's 5-row block. Rows hold the coefficients in reverse
        // column order with the intercept last, their standard errors, r² with the error of y, F
        // with the degrees of freedom, and the regression and residual sums of squares; unused
        // cells hold #N/A. The checks include the degrees of freedom, 11 observations − 4 x
        // columns − 1 = 6.
        CalcArray stats = (CalcArray)Functions["LINEST"].Evaluate(new object[] { Arg(new double[] { 142000, 144000, 151000, 150000, 139000, 169000, 126000, 142900, 163000, 169000, 149000 }), new Grid(4, building), true, true });
        Assert.Equal(new object[] { -234.2371645, 12237.3616, 0.996747993, 459.7536742, 6.0, 5652135.316, "#N/A" },
            new object[] { Math.Round((double)stats.GetValue(0, 0), 7), Math.Round((double)stats.GetValue(1, 4), 4), Math.Round((double)stats.GetValue(2, 0), 9),
                Math.Round((double)stats.GetValue(3, 0), 7), stats.GetValue(3, 1), Math.Round((double)stats.GetValue(4, 1), 3), stats.GetValue(4, 2).ToString() });
        double[] months = { 11, 12, 13, 14, 15, 16 }, units = { 33100, 47300, 69000, 102000, 150000, 220000 };
        // GROWTH fits units against months and predicts the new months 17 and 18, returned as a
        // column of two.
        CalcArray growth = (CalcArray)Functions["GROWTH"].Evaluate(new object[] { Arg(units), Arg(months), Arg(new double[] { 17, 18 }) });
        Assert.Equal(new object[] { 320196.72, 468536.05 }, new object[] { Math.Round((double)growth.GetValue(0, 0), 2), Math.Round((double)growth.GetValue(1, 0), 2) });
        // With stats on and one x column, LOGEST gives 5 rows by 2 columns: the base m at (0,0)
        // and the constant b at (0,1).
        CalcArray logest = (CalcArray)Functions["LOGEST"].Evaluate(new object[] { Arg(units), Arg(months), true, true });
        Assert.Equal(new object[] { 1.463275628, 495.3047702, 5, 2 }, new object[] { Math.Round((double)logest.GetValue(0, 0), 9), Math.Round((double)logest.GetValue(0, 1), 7), logest.RowCount, logest.ColumnCount });
    }

    /// <summary>
    /// Each "x" row puts a text where a number is required and expects #VALUE!. COUPNUM with
    /// frequency 3, not 1, 2 or 4, gives #NUM!. PMT takes 0.08/12 as a monthly rate over 10
    /// periods; its negative result is money paid out.
    /// </summary>
    [Theory]
    [InlineData(-1037.03, "PMT", 0.08 / 12, 10.0, 10000.0)]
    [InlineData(9000.0, "SLN", 30000.0, 7500.0, 2.5)]
    [InlineData(12857.142857, "SYD", 30000.0, 7500.0, 2.5, 1.0)]
    [InlineData(1920.0, "VDB", 2400.0, 300.0, 2.5, 0.0, 1.0)]
    [InlineData(192.0, "VDB", 2400.0, 300.0, 10.0, 1.5, 2.0)]
    [InlineData(-60.0, "ISPMT", 0.1, 1.0, 2.5, 1000.0)]
    [InlineData("#VALUE!", "PMT", "x", 10.0, 10000.0)]
    [InlineData("#VALUE!", "SLN", "x", 7500.0, 10.0)]
    [InlineData("#VALUE!", "SYD", 30000.0, 7500.0, "x", 1.0)]
    [InlineData("#VALUE!", "ISPMT", "x", 1.0, 36.0, 8000.0)]
    [InlineData("#VALUE!", "RATE", 48.0, "x", 8000.0)]
    [InlineData("#VALUE!", "VDB", 2400.0, 300.0, 10.0, "x", 1.0)]
    [InlineData("#VALUE!", "RECEIVED", 39493.0, 39583.0, "x", 0.0575)]
    [InlineData("#VALUE!", "TBILLEQ", 39538.0, 39600.0, "x")]
    [InlineData("#VALUE!", "TBILLPRICE", "x", 39600.0, 0.09)]
    [InlineData("#VALUE!", "TBILLYIELD", 39538.0, 39600.0, "x")]
    [InlineData(2581.403374, "FV", 0.005, 10.0, -200.0, -500.0, 1.0)]
    [InlineData(59.6738657, "NPER", 0.01, -100.0, -1000.0, 10000.0, 1.0)]
    [InlineData(-292.4471299, "IPMT", 0.1, 3.0, 3.0, 8000.0)]
    [InlineData(-75.62318601, "PPMT", 0.1 / 12, 1.0, 24.0, 2000.0)]
    [InlineData(-934.1071234, "CUMPRINC", 0.09 / 12, 360.0, 125000.0, 13.0, 24.0, 0.0)]
    [InlineData(186083.3333, "DB", 1000000.0, 100000.0, 6.0, 1.0, 7.0)]
    [InlineData(480.0, "DDB", 2400.0, 300.0, 10.0, 1.0, 2.0)]
    [InlineData(0.053542667, "EFFECT", 0.0525, 4.0)]
    [InlineData(0.05250032, "NOMINAL", 0.053543, 4.0)]
    [InlineData(1.125, "DOLLARDE", 1.02, 16.0)]
    [InlineData(1.02, "DOLLARFR", 1.125, 16.0)]
    [InlineData(0.052420213, "DISC", 39107.0, 39248.0, 97.975, 100.0, 1.0)]
    [InlineData(0.05768, "INTRATE", 39493.0, 39583.0, 1000000.0, 1014420.0, 2.0)]
    [InlineData(99.79583333, "PRICEDISC", 39494.0, 39508.0, 0.0525, 100.0, 2.0)]
    [InlineData(99.98449888, "PRICEMAT", 39493.0, 39551.0, 39397.0, 0.061, 0.061, 0.0)]
    [InlineData(0.060954334, "YIELDMAT", 39522.0, 39755.0, 39394.0, 0.0625, 100.0123, 0.0)]
    [InlineData(0.065, "YIELD", 39493.0, 42689.0, 0.0575, 95.04287, 100.0, 2.0, 0.0)]
    [InlineData(95.819971, "PRICE", 40923.0, 42704.0, 0.05, 0.06, 100.0, 2.0)]
    [InlineData(5.73567, "MDURATION", 39448.0, 42370.0, 0.08, 0.09, 2.0, 1.0)]
    [InlineData(71.0, "COUPDAYBS", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData(181.0, "COUPDAYS", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData(110.0, "COUPDAYSNC", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData(40678.0, "COUPNCD", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData(40497.0, "COUPPCD", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData(2.0, "COUPNUM", 40568.0, 40862.0, 2.0, 1.0)]
    [InlineData("#NUM!", "COUPNUM", 40568.0, 40862.0, 3.0, 1.0)]
    [InlineData(16.66666667, "ACCRINT", 39508.0, 39691.0, 39569.0, 0.1, 1000.0, 2.0, 0.0)]
    [InlineData(20.54794521, "ACCRINTM", 39539.0, 39614.0, 0.1, 1000.0, 3.0)]
    [InlineData(360.0, "AMORLINC", 2400.0, 39679.0, 39813.0, 300.0, 1.0, 0.15, 1.0)]
    [InlineData(776.0, "AMORDEGRC", 2400.0, 39679.0, 39813.0, 300.0, 1.0, 0.15, 1.0)]
    [InlineData(113.597717, "ODDFPRICE", 39763.0, 44256.0, 39736.0, 39873.0, 0.0785, 0.0625, 100.0, 2.0, 1.0)]
    [InlineData(0.0772, "ODDFYIELD", 39763.0, 44256.0, 39736.0, 39873.0, 0.0575, 84.5, 100.0, 2.0, 0.0)]
    [InlineData(99.87829, "ODDLPRICE", 39485.0, 39614.0, 39370.0, 0.0375, 0.0405, 100.0, 2.0, 0.0)]
    [InlineData(0.045192, "ODDLYIELD", 39558.0, 39614.0, 39440.0, 0.0375, 99.875, 100.0, 2.0, 0.0)]
    [InlineData(0.61, "EUROCONVERT", 1.2, "DEM", "EUR")]
    [InlineData("#VALUE!", "EUROCONVERT", 1.0, "XYZ", "DEM")]
    public void Financial(object expected, string name, params object[] args)
    {
        Check(expected, name, args);
    }

    [Fact]
    public void CashFlows()
    {
        // IRR finds the rate at which the six flows, the first an outlay, sum to zero at present
        // value. XIRR does the same with each flow dated by the serial at its position in dates.
        Check(0.086630948, "IRR", new double[] { -70000, 12000, 15000, 18000, 21000, 26000 });
        Check(0.126094, "MIRR", new double[] { -120000, 39000, 30000, 21000, 37000, 46000 }, 0.1, 0.12);
        double[] flows = { -10000, 2750, 4250, 3250, 2750 }, dates = { 39448, 39508, 39751, 39859, 39904 };
        Check(0.3733625, "XIRR", flows, dates);
        Check(1.33089, "FVSCHEDULE", 1.0, new double[] { 0.09, 0.11, 0.1 });
        // A schedule holding a blank and a text gives #VALUE!.
        Check("#VALUE!", "FVSCHEDULE", 1.0, new Grid(1, 0.09, null, "a"));
    }

    [Fact]
    public void Database()
    {
        // In the 5-wide Grid, the header row names the fields and six tree records follow.
        CalcArray trees = new Grid(5, "Tree", "Height", "Age", "Yield", "Profit",
            "Apple", 18.0, 20.0, 14.0, 105.0, "Pear", 12.0, 12.0, 10.0, 96.0, "Cherry", 13.0, 14.0, 9.0, 105.0,
            "Apple", 14.0, 15.0, 10.0, 75.0, "Pear", 9.0, 8.0, 8.0, 76.8, "Apple", 8.0, 9.0, 6.0, 45.0);
        // In a criteria range each row is an alternative, and the columns within one row must all
        // hold. So applesOrPears matches either tree, while between asks for an Apple with height
        // over 10 and under 16, which only the apple of height 14 meets.
        CalcArray apples = new Grid(1, "Tree", "=Apple"), applesOrPears = new Grid(1, "Tree", "=Apple", "=Pear");
        CalcArray between = new Grid(3, "Tree", "Height", "Height", "=Apple", ">10", "<16");
        // The Apple profits give 105 + 75 + 45 = 225, and the bare text "App" matches as a prefix
        // for the same sum. The between record alone gives profit 75, age count 1 and yield 10.
        Check(225.0, "DSUM", trees, "Profit", apples);
        Check(225.0, "DSUM", trees, "Profit", new Grid(1, "Tree", "App"));
        Check(75.0, "DSUM", trees, "Profit", between);
        Check(1.0, "DCOUNT", trees, "Age", between);
        Check(105.0, "DMAX", trees, "Profit", applesOrPears);
        // A number field picks the column by position, 5 being Profit; the least Apple profit is
        // 45.
        Check(45.0, "DMIN", trees, 5.0, apples);
        Check(10.0, "DAVERAGE", trees, "Yield", apples);
        Check(10.0, "DGET", trees, "Yield", between);
        // DGET needs exactly one matching record, and three apples give #NUM!.
        Check("#NUM!", "DGET", trees, "Yield", apples);
        // The Apple and Pear yields 14, 10, 10, 8, 6 have mean 9.6 and squared deviations summing
        // to 35.2. That makes the sample variance 35.2 / 4 = 8.8 and its root 2.96648. DPRODUCT of
        // the apple yields is 14 × 10 × 6 = 840.
        Check(2.96648, "DSTDEV", trees, "Yield", applesOrPears);
        Check(8.8, "DVAR", trees, "Yield", applesOrPears);
        Check(840.0, "DPRODUCT", trees, "Yield", apples);
        // A field name not in the header gives #VALUE!.
        Check("#VALUE!", "DSUM", trees, "Weight", apples);
    }

    /// <summary>
    /// Ten-digit binary, octal and hex texts are two's complement, so "1111111111" is −1 and
    /// DEC2HEX(−54) yields ten digits. DEC2BIN(512) exceeds the 10-bit range, whose top positive
    /// value is 511. A complex text takes only i or j as suffix, so "k" gives #VALUE!. IMDIV by "0"
    /// gives #NUM!, and IMABS of 5+12i is √(25 + 144) = 13.
    /// </summary>
    [Theory]
    [InlineData(100.0, "BIN2DEC", "1100100")]
    [InlineData(-1.0, "BIN2DEC", "1111111111")]
    [InlineData("#NUM!", "BIN2DEC", "102")]
    [InlineData("#VALUE!", "BIN2DEC", true)]
    [InlineData("00FB", "BIN2HEX", "11111011", 4.0)]
    [InlineData("1001", "DEC2BIN", 9.0, 4.0)]
    [InlineData("#NUM!", "DEC2BIN", 512.0)]
    [InlineData("FFFFFFFFCA", "DEC2HEX", -54.0)]
    [InlineData(-165.0, "OCT2DEC", "7777777533")]
    [InlineData("00001111", "HEX2BIN", "F", 8.0)]
    [InlineData("3+4i", "COMPLEX", 3.0, 4.0)]
    [InlineData("#VALUE!", "COMPLEX", 3.0, 4.0, "k")]
    [InlineData(13.0, "IMABS", "5+12i")]
    [InlineData("#NUM!", "IMABS", "5+12x")]
    [InlineData(4.0, "IMAGINARY", "3+4i")]
    [InlineData(6.0, "IMREAL", "6-9i")]
    [InlineData(0.92729522, "IMARGUMENT", "3+4i")]
    [InlineData("3-4i", "IMCONJUGATE", "3+4i")]
    [InlineData("#NUM!", "IMDIV", "1", "0")]
    [InlineData("8+i", "IMSUM", "3+4i", "5-3i")]
    [InlineData("27+11i", "IMPRODUCT", "3+4i", "5-3i")]
    [InlineData(0.98166643, "BESSELI", 1.5, 1.0)]
    [InlineData(0.145918138, "BESSELY", 2.5, 1.0)]
    [InlineData("#NUM!", "BESSELY", -1.0, 1.0)]
    [InlineData(0.45359237, "CONVERT", 1.0, "lbm", "kg")]
    [InlineData(2.0, "CONVERT", 6.0, "tsp", "tbs")]
    [InlineData(22.71741274, "CONVERT", 6.0, "gal", "l")]
    [InlineData(1000.0, "CONVERT", 1.0, "km", "m")]
    public void Engineering(object expected, string name, params object[] args)
    {
        Check(expected, name, args);
    }
}
