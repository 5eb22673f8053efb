/*
 * Checks the formula engine end to end: text is parsed into an expression tree, then either turned
 * back into text or walked by a local evaluator, and the outcome is compared with the expected
 * spreadsheet result. Evaluate recurses through parentheses, constants, references, operators and
 * function calls. Calc then rounds numbers to nine places and turns errors into their text, so
 * expected values fit in InlineData attributes. Every reference reads the fixed Cells grid through
 * Range, so each expected number below is derived from those six cells. Tests that set IsExcel12
 * build their own Parser and leave the shared static one unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FarPoint.CalcEngine;
using FarPoint.Com.Excel;
using Xunit;

// FarPoint.CalcEngine: the formula parser (text <-> expression) and Evaluate of the operators and functions.
public partial class CalcEngineTests
{
    /// <summary>
    /// Shared by every test that goes through Parse and Unparse, so it must stay in its default
    /// settings.
    /// </summary>
    static readonly Parser Parser = new Parser();

    /// <summary>
    /// Minimal INameSupport that gives the parser a sheet name to resolve quoted sheet references
    /// against.
    /// </summary>
    class SheetName : INameSupport
    {
        public string Name { get; set; }
    }

    // Parse as the adapter does (Excel.cs ExcelSetCellFormula), with one sheet "My Sheet" known.
    static Expression Parse(string formula, bool r1c1 = false)
    {
        // The base cell is row 0, column 0, and the function and name dictionaries are empty. Only
        // "My Sheet" is known, so a reference to any other sheet name is unresolved.
        return Parser.Parse(formula, 0, 0, r1c1, new Dictionary<string, FunctionInfo>(), new Dictionary<string, string>(), new List<INameSupport> { new SheetName { Name = "My Sheet" } });
    }

    static string Unparse(Expression expression, bool r1c1 = false)
    {
        // Unparses from the same base cell Parse used, so relative references come back with the
        // offsets they were written with.
        return Parser.Unparse(expression, 0, 0, r1c1);
    }

    // A1:B3 of the sheet the test formulas refer to.
    static readonly object[,] Cells = { { 1.0, "x" }, { 2.0, true }, { 3.0, null } };

    /// <summary>
    /// Adapts a parsed reference to CalcReference, keeping its position and size and answering
    /// every cell read from the Cells grid.
    /// </summary>
    class Range : CalcReference
    {
        readonly ReferenceExpression e;
        public Range(ReferenceExpression e) { this.e = e; }
        public override int Row { get { return e.Row; } }
        public override int Column { get { return e.Column; } }
        public override int RowCount { get { return e.RowCount; } }
        public override int ColumnCount { get { return e.ColumnCount; } }
        /// <summary>
        /// Row and column are 0-based absolute positions, so A1 is Cells[0,0]. B3 is null in the
        /// grid and C2 lies outside it, so both read as empty; this is why B3=0 is true.
        /// </summary>
        public override object GetValue(int row, int column) { return row < 3 && column < 2 ? Cells[row, column] : null; }
        public override bool IsSubtotal(int row, int column) { return false; }
        public override CalcReference GetSource() { return this; }
    }

    // Evaluates a parsed formula the way FunctionInfo's contract describes: ranges go to the arguments that accept
    // references, other references become their value, and an error argument not accepted is the result.
    static object Evaluate(Expression expression)
    {
        if (expression is ParenthesesExpression) return Evaluate(((ParenthesesExpression)expression).Arg);
        // Reads the constant through its public Value property, found by reflection on the runtime
        // type.
        if (expression is ConstantExpression) return expression.GetType().GetProperty("Value").GetValue(expression, null);
        // A reference stays a Range here; the call loop below decides whether it is passed on as a
        // range or as a value.
        if (expression is ReferenceExpression) return new Range((ReferenceExpression)expression);
        UnaryOperatorExpression unary = expression as UnaryOperatorExpression;
        if (unary != null) return unary.Operator.Evaluate(Evaluate(unary.Arg));
        BinaryOperatorExpression binary = expression as BinaryOperatorExpression;
        if (binary != null) return binary.Operator.Evaluate(Evaluate(binary.Arg0), Evaluate(binary.Arg1));
        FunctionExpression call = (FunctionExpression)expression;
        // IFERROR, SUMIFS and a few more are not in the parser's list: they parse as undefined names.
        FunctionInfo function = call.Function ?? (FunctionInfo)typeof(FunctionInfo).GetField(call.FunctionName + "Function", BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null);
        object[] args = new object[call.ArgCount];
        for (int i = 0; i < args.Length; i++)
        {
            // Every argument is evaluated before the function runs. For IF(A1,"yes",1/0) to give
            // "yes", IF therefore has to accept an error as its third argument.
            args[i] = Evaluate(call.GetArg(i));
            Range range = args[i] as Range;
            // For an argument that doesn't take references, a single cell becomes its value and a
            // larger range becomes #VALUE!. So ABS(B1) receives the text "x".
            if (range != null && !function.AcceptsReference(i)) args[i] = range.RowCount == 1 && range.ColumnCount == 1 ? range.GetValue(range.Row, range.Column) : CalcError.Value;
            // The first error the function won't take ends the call, and later arguments are not
            // evaluated; ABS(#DIV/0!) returns #DIV/0! this way.
            if (args[i] is CalcError && !function.AcceptsError(i)) return args[i];
        }
        return function.Evaluate(args);
    }

    static object Calc(string formula)
    {
        object result = Evaluate(Parse(formula));
        // Rounding to nine places lets results such as AVEDEV(2,4,6) match 1.333333333. Errors are
        // compared by their ToString text, such as #DIV/0! for 1/0.
        return result is double ? Math.Round((double)result, 9) : result is CalcError ? result.ToString() : result;
    }

    [Theory]
    [InlineData("SUM(A1:B3,$C$2,-4)", "SUM(A1:B3,$C$2,-4)", false)]
    [InlineData("IF(A1>=0,ROUND(A2,2),\"a \"\"b\"\"\")&{1,-2;\"x\",TRUE}", "IF(A1>=0,ROUND(A2,2),\"a \"\"b\"\"\")&{1,-2;\"x\",TRUE}", false)]
    [InlineData("'My Sheet'!A1:B2 + 1E3", "'My Sheet'!A1:B2+1000", false)]
    [InlineData("A1*5%", "A1*(5/100)", false)]
    [InlineData("A1|B1|#N/A", "OR(A1,B1,#N/A)", false)]
    [InlineData("SUM(R[-1]C:R[1]C[2],R1C1)", "SUM(R[-1]C:R[1]C[2],R1C1)", true)]
    public void ParseThenUnparseRoundTrips(string formula, string expected, bool r1c1)
    {
        // A case passes only if the text after parsing is stable: 1E3 comes back as 1000, 5% as
        // (5/100), and the | chain as an OR call.
        Assert.Equal(expected, Unparse(Parse(formula, r1c1), r1c1));
    }

    [Theory]
    [InlineData("ROUND(1)")]
    [InlineData("PI(1)")]
    [InlineData("A1 @ 2")]
    [InlineData("SUM(1,2")]
    public void WrongArgumentCountOrBadTokenRaisesParseException(string formula)
    {
        // ROUND(1) has too few arguments, PI(1) has too many, @ is not a token, and SUM(1,2 lacks
        // its closing parenthesis.
        Assert.Throws<ParseException>(() => Parse(formula));
    }

    // As the adapter parses a shared formula of an .xlsx: a sheet it hasn't opened (OpenExcelEx of one sheet) is no
    // reference; the token was dropped and the formula came back as SUM(,B1). Before an error (Sheet1!#REF!, a deleted
    // reference) the sheet is left out, as it was.
    [Fact]
    public void ReferenceToUnknownSheetRaisesParseException()
    {
        Parser parser = new Parser { IsExcel12 = true };
        // The sheet list is empty, so Sheet2 cannot be resolved and parsing has to fail rather
        // than drop the reference.
        Assert.Throws<ParseException>(() => parser.Parse("SUM(Sheet2!A1:A3,B1)", 0, 0, false, new Dictionary<string, FunctionInfo>(), new Dictionary<string, string>(), new List<INameSupport>()));
        // The error follows the sheet name, so only #REF! remains in the text.
        Assert.Equal("#REF!+1", parser.Unparse(parser.Parse("Sheet1!#REF!+1", 0, 0, false, new Dictionary<string, FunctionInfo>(), new Dictionary<string, string>(), new List<INameSupport>()), 0, 0, false));
    }

    // A shared formula of an .xlsx as the adapter moves it from its first cell (B2) to another (C4): a range whose
    // corners differ in being relative (a running total) raised ParseException, and the other cells lost the formula.
    [Fact]
    public void SharedFormulaWithMixedRangeMoves()
    {
        Parser parser = new Parser { IsExcel12 = true };
        // Parsed with base cell (1,1), which is B2, and unparsed at (3,2), which is C4, a shift of
        // two rows and one column. A1 becomes B3, A$1 keeps its row and becomes B$1, and $A$1
        // stays.
        Expression expression = parser.Parse("SUM($A$1:A1)+COUNTIF('My Sheet'!A$1:A1,1)", 1, 1, false, new Dictionary<string, FunctionInfo>(), new Dictionary<string, string>(), new List<INameSupport> { new SheetName { Name = "My Sheet" } });
        Assert.Equal("SUM($A$1:B3)+COUNTIF('My Sheet'!B$1:B3,1)", parser.Unparse(expression, 3, 2, false));
    }

    [Theory]
    [InlineData("1+\"2\"*3", 7.0)]
    [InlineData("-2^2", 4.0)]
    [InlineData("2^-1", 0.5)]
    [InlineData("0^0", "#NUM!")]
    [InlineData("1/0", "#DIV/0!")]
    [InlineData("\"a\"+1", "#VALUE!")]
    [InlineData("#N/A+1", "#N/A")]
    [InlineData("1&TRUE&B3&0.1", "1TRUE0.1")]
    [InlineData("\"abc\"=\"ABC\"", true)]
    [InlineData("\"z\"<TRUE", true)]
    [InlineData("1E+300<\"1\"", true)]
    [InlineData("B3=0", true)]
    [InlineData("0.1+0.2=0.3", true)]
    [InlineData("50%", 0.5)]
    public void OperatorsFollowExcel(string formula, object expected)
    {
        // Traced from the grid: 1&TRUE&B3&0.1 joins the empty B3 as nothing. -2^2 is 4 because
        // negation binds before the power.
        Assert.Equal(expected, Calc(formula));
    }

    [Theory]
    [InlineData("SUM(A1:B3,\"4\",TRUE)", 11.0)]
    [InlineData("SUM(A1:A3,\"x\")", "#VALUE!")]
    [InlineData("AVERAGE(A1:B3)", 2.0)]
    [InlineData("AVERAGE(B1:B3)", "#DIV/0!")]
    [InlineData("MAXA(A1:B3)", 3.0)]
    [InlineData("MINA(A1:B3)", 0.0)]
    [InlineData("PRODUCT(A1:A3,2)", 12.0)]
    [InlineData("SUMPRODUCT(A1:A3,A1:A3)", 14.0)]
    [InlineData("SUMIF(A1:A3,\">1\")", 5.0)]
    [InlineData("SUMIF(B1:B2,\"X*\",A1:A2)", 1.0)]
    [InlineData("SUMIFS(A1:A3,A1:A3,\"<>2\",A1:A3,\">=1\")", 4.0)]
    [InlineData("SUBTOTAL(109,A1:B3)", 6.0)]
    [InlineData("SUBTOTAL(3,A1:B3)", 5.0)]
    [InlineData("ROUND(2.675,2)", 2.68)]
    [InlineData("ROUND(-1250,-2)", -1300.0)]
    [InlineData("ROUNDUP(3.2,)", 4.0)]
    [InlineData("TRUNC(-8.9)", -8.0)]
    [InlineData("LOG(8,2)", 3.0)]
    [InlineData("LOG(100)", 2.0)]
    [InlineData("LOG(0)", "#NUM!")]
    [InlineData("SQRT(-1)", "#NUM!")]
    [InlineData("MOD(-3,2)", 1.0)]
    [InlineData("MOD(1,0)", "#DIV/0!")]
    [InlineData("CEILING(2.1,0.1)", 2.1)]
    [InlineData("CEILING(-2.5,2)", "#NUM!")]
    [InlineData("FLOOR(-2.5,-2)", -2.0)]
    [InlineData("MROUND(10,3)", 9.0)]
    [InlineData("EVEN(-1)", -2.0)]
    [InlineData("ODD(0)", 1.0)]
    [InlineData("FACT(5)", 120.0)]
    [InlineData("FACTDOUBLE(7)", 105.0)]
    [InlineData("COMBIN(8,2)", 28.0)]
    [InlineData("GCD(24,36)", 12.0)]
    [InlineData("LCM(4,6,10)", 60.0)]
    [InlineData("MULTINOMIAL(2,3,4)", 1260.0)]
    [InlineData("ATAN2(0,0)", "#DIV/0!")]
    [InlineData("ROMAN(499)", "CDXCIX")]
    [InlineData("ROMAN(499,4)", "ID")]
    [InlineData("ROMAN(4000)", "#VALUE!")]
    [InlineData("SERIESSUM(2,0,1,{1,2,3})", 17.0)]
    [InlineData("SUMX2MY2({2,3},{1,2})", 8.0)]
    [InlineData("SUMXMY2({2,3},{1})", "#N/A")]
    [InlineData("GEOMEAN(2,8)", 4.0)]
    [InlineData("AVEDEV(2,4,6)", 1.333333333)]
    [InlineData("DELTA(5)", 0.0)]
    [InlineData("ABS(B1)", "#VALUE!")]
    [InlineData("ABS(#DIV/0!)", "#DIV/0!")]
    public void MathFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    [Theory]
    [InlineData("IF(A1>1,\"big\")", false)]
    [InlineData("IF(A1,\"yes\",1/0)", "yes")]
    [InlineData("IF(A1<2,,2)", 0.0)]
    [InlineData("IF(\"maybe\",1,2)", "#VALUE!")]
    [InlineData("IFERROR(1/0,\"none\")", "none")]
    [InlineData("AND(A1:B3)", true)]
    [InlineData("AND(TRUE,0)", false)]
    [InlineData("OR(B1)", "#VALUE!")]
    [InlineData("NOT(\"false\")", true)]
    [InlineData("OR(#N/A,TRUE)", "#N/A")]
    public void LogicalFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    [Theory]
    [InlineData("COUNT(A1:B3,\"2\",TRUE,\"x\")", 5.0)]
    [InlineData("COUNTIF(A1:B3,\">=2\")", 2.0)]
    [InlineData("AVERAGEA(A1:B3)", 1.4)]
    [InlineData("STDEV({1345,1301,1368,1322,1310,1370,1318,1350,1303,1299})", 27.46391572)]
    [InlineData("MEDIAN({1,2,3,4,5,6})", 3.5)]
    [InlineData("PERCENTRANK({13,12,11,8,4,3,2,1,1,1},5)", 0.583)]
    [InlineData("RANK(3.5,{7,3.5,3.5,1,2},1)", 3.0)]
    [InlineData("RANK(4,{7,3.5})", "#N/A")]
    [InlineData("NORMSINV(0.908789)", 1.333334673)]
    [InlineData("CHIDIST(18.307,10)", 0.050000589)]
    [InlineData("TDIST(1.96,60,2)", 0.05464493)]
    [InlineData("BINOMDIST(6,10,0.5,FALSE)", 0.205078125)]
    [InlineData("GAMMADIST(10.00001131,9,2,TRUE)", 0.068094004)]
    [InlineData("BETADIST(2,8,10,1,3)", 0.685470581)]
    [InlineData("FORECAST(30,{6,7,9,15,21},{20,28,31,38,40})", 10.607253086)]
    [InlineData("NORMSINV(1)", "#NUM!")]
    [InlineData("CORREL({1,2},{1,2,3})", "#N/A")]
    [InlineData("AVERAGEIF(A1:A3,\">5\")", "#DIV/0!")]
    public void StatisticalFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    [Theory]
    [InlineData("PMT(0.08/12,10,10000)", -1037.032089)]
    [InlineData("PV(0.08/12,12*20,500,,0)", -59777.145851)]
    [InlineData("NPV(0.1,-10000,3000,4200,6800)", 1188.443412)]
    [InlineData("IRR({-70000,12000,15000},-0.1)", -0.443506941)]
    [InlineData("CUMIPMT(0.09/12,30*12,125000,13,24,0)", -11135.232131)]
    [InlineData("DB(1000000,100000,6,7,7)", 15845.098474)]
    [InlineData("PRICE(DATE(2008,2,15),DATE(2017,11,15),0.0575,0.065,100,2,0)", 94.634362)]
    [InlineData("DURATION(DATE(2008,1,1),DATE(2016,1,1),0.08,0.09,2,1)", 5.993775)]
    [InlineData("XNPV(0.09,{-10000,2750,4250,3250,2750},{39448,39508,39751,39859,39904})", 2086.647602)]
    [InlineData("EUROCONVERT(1,\"FRF\",\"DEM\",TRUE,3)", 0.29728616)]
    [InlineData("DSUM({\"Tree\",\"Height\";\"Apple\",18;\"Pear\",12;\"Apple\",13},\"Height\",{\"Tree\";\"Apple\"})", 31.0)]
    [InlineData("IRR({1,2})", "#NUM!")]
    [InlineData("DISC(DATE(2008,1,1),DATE(2007,1,1),97,100)", "#NUM!")]
    [InlineData("DGET({\"A\";1;2},\"A\",{\"A\";\">0\"})", "#NUM!")]
    public void FinancialFunctionsFollowExcel(string formula, object expected)
    {
        object result = Calc(formula);
        // Compares doubles to six decimal places, because the expected values are given only that
        // precisely.
        if (expected is double) Assert.Equal((double)expected, (double)result, 6); else Assert.Equal(expected, result);
    }

    [Theory]
    [InlineData("BESSELJ(1.9,2)", 0.329925728)]
    [InlineData("BESSELK(1.5,1)", 0.277387800)]
    [InlineData("BESSELY(2.5,-1)", "#NUM!")]
    [InlineData("BIN2DEC(1100100)", 100.0)]
    [InlineData("HEX2DEC(\"FFFFFFFF5B\")", -165.0)]
    [InlineData("DEC2BIN(-100)", "1110011100")]
    [InlineData("DEC2OCT(58,3)", "072")]
    [InlineData("DEC2BIN(9,3)", "#NUM!")]
    [InlineData("BIN2DEC(\"12\")", "#NUM!")]
    [InlineData("CONVERT(68,\"F\",\"C\")", 20.0)]
    [InlineData("CONVERT(100,\"km\",\"mi\")", 62.137119224)]
    [InlineData("CONVERT(2.5,\"ft\",\"sec\")", "#N/A")]
    [InlineData("COMPLEX(3,4,\"j\")", "3+4j")]
    [InlineData("IMDIV(\"-238+240i\",\"10+24i\")", "5+12i")]
    [InlineData("IMSUB(\"13+4j\",\"5+3j\")", "8+j")]
    [InlineData("IMPOWER(\"2+3i\",3)", "-46+9.00000000000001i")]
    [InlineData("IMREAL(\"x\")", "#NUM!")]
    public void EngineeringFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    [Fact]
    public void ArrayFunctionsReturnArrays()
    {
        CalcArray product = (CalcArray)Evaluate(Parse("MMULT({1,2;3,4},{5;6})"));
        // The 2x2 by 2x1 product gives 1*5+2*6=17 and 3*5+4*6=39. MMULT({1,2},{1,2}) fails because
        // the first matrix has two columns and the second has one row.
        Assert.Equal(new object[] { 17.0, 39.0 }, new[] { product.GetValue(0, 0), product.GetValue(1, 0) });
        Assert.Equal("#VALUE!", Calc("MMULT({1,2},{1,2})"));
        CalcArray inverse = (CalcArray)Evaluate(Parse("MINVERSE({4,-1;2,0})"));
        // The determinant of {4,-1;2,0} is 2, so the inverse is {0,1;-2,4}/2. {1,2;2,4} has
        // determinant 0, hence #NUM!.
        Assert.Equal(new object[] { 0.0, 0.5, -1.0, 2.0 }, new[] { inverse.GetValue(0, 0), inverse.GetValue(0, 1), inverse.GetValue(1, 0), inverse.GetValue(1, 1) });
        Assert.Equal("#NUM!", Calc("MINVERSE({1,2;2,4})"));
        Assert.Equal(88.0, Calc("MDETERM({1,3,8,5;1,3,6,1;1,1,1,0;7,3,10,2})"));
        CalcArray line = (CalcArray)Evaluate(Parse("LINEST({1,9,5,7},{0,4,2,3},,TRUE)"));
        // y=2x+1 fits the points exactly, so the slope is 2 and the intercept 1, in row 0. With
        // statistics on, R² is 1 at (2,0) and the degrees of freedom are 4-2=2 at (3,1).
        Assert.Equal(new object[] { 2.0, 1.0, 1.0, 2.0 }, new[] { Math.Round((double)line.GetValue(0, 0), 9), Math.Round((double)line.GetValue(0, 1), 9), line.GetValue(2, 0), line.GetValue(3, 1) });
        CalcArray trend = (CalcArray)Evaluate(Parse("TREND({1,9,5,7},,{5})"));
        // With x taken as 1 to 4, the fit is y=1.4x+2, so x=5 gives 9.
        Assert.Equal(9.0, Math.Round((double)trend.GetValue(0, 0), 9));
        CalcArray dated = (CalcArray)Evaluate(Parse("TREND({3.1,3.9,5.2,6.1,6.8,8.2,9.1},{39448.1,39448.2,39448.3,39448.4,39448.5,39448.6,39448.7},{39448.8})"));
        Assert.Equal(10.085714286, Math.Round((double)dated.GetValue(0, 0), 9));
        CalcArray bins = (CalcArray)Evaluate(Parse("FREQUENCY({79,85,78,85,50,81,95,88,97},{70,79,89})"));
        // The bins count values up to 70 (50), 71 to 79 (79, 78), 80 to 89 (85, 85, 81, 88) and
        // above 89 (95, 97), giving one more count than there are bin limits.
        Assert.Equal(new object[] { 1.0, 2.0, 4.0, 2.0 }, new[] { bins.GetValue(0, 0), bins.GetValue(1, 0), bins.GetValue(2, 0), bins.GetValue(3, 0) });
        Assert.Equal(0.196015785, Calc("TTEST({3,4,5,8,9,1,2,4,5},{6,19,3,2,14,4,5,17,1},2,1)"));
    }
}
