/*
 * Checks Excel worksheet functions through formulas. Each theory row pairs a formula text with the
 * value it must give, runs it through Calc and compares with Assert.Equal, so a number is expected
 * as a double, a logical as a bool and an error as its text. The formulas read the shared A1:B3
 * cells, whose text B1 and empty B3 drive many of the edge cases. A last fact calls function
 * objects directly to check the row context, the volatility flags and two culture-bound
 * conversions.
 */
using System.Globalization;
using System.Threading;
using FarPoint.CalcEngine;
using Xunit;

// The text, date and time, information and lookup functions against Excel's results, parsed and evaluated as in
// CalcEngineTests (A1:B3 holds 1, "x"; 2, TRUE; 3, empty). Dates are serials: 39448 is 1 Jan 2008.
public partial class CalcEngineTests
{
    /// <summary>
    /// MID from position 0 and CHAR(0) are out of range. FIND is case-sensitive, while SEARCH takes
    /// ? and * wildcards. In SUBSTITUTE("aaa","aa","b",2) occurrences do not overlap, so there is
    /// no second one and the text stays. In TEXT, the two trailing commas of "#,##0.0,," scale
    /// 12345678 down by a million to 12.3, and [h] lets 1.75 days run past a day as 42 hours.
    /// </summary>
    [Theory]
    [InlineData("LEFT(\"Sale Price\",4)", "Sale")]
    [InlineData("LEFT(\"Sweden\")", "S")]
    [InlineData("RIGHT(B1&\"yz\",2)", "yz")]
    [InlineData("MID(\"Fluid Flow\",7,20)", "Flow")]
    [InlineData("MID(\"Fluid Flow\",0,1)", "#VALUE!")]
    [InlineData("LEN(#N/A)", "#N/A")]
    [InlineData("FIND(\"M\",\"Miriam McGovern\",3)", 8.0)]
    [InlineData("FIND(\"m\",\"MIRIAM\")", "#VALUE!")]
    [InlineData("SEARCH(\"m?rg*\",\"Profit Margin\")", 8.0)]
    [InlineData("SUBSTITUTE(\"Quarter 1, 2011\",\"1\",\"2\",3)", "Quarter 1, 2012")]
    [InlineData("SUBSTITUTE(\"aaa\",\"aa\",\"b\",2)", "aaa")]
    [InlineData("REPLACE(\"abcdefghijk\",6,5,\"*\")", "abcde*k")]
    [InlineData("PROPER(\"this is a TITLE 2-way\")", "This Is A Title 2-Way")]
    [InlineData("TRIM(\" First Quarter   Earnings \")", "First Quarter Earnings")]
    [InlineData("REPT(\"*-\",3)", "*-*-*-")]
    [InlineData("CONCATENATE(\"a\",0.5,B2)", "a0.5TRUE")]
    [InlineData("CHAR(65)&CODE(\"Alphabet\")", "A65")]
    [InlineData("CHAR(0)", "#VALUE!")]
    [InlineData("EXACT(\"word\",\"Word\")", false)]
    [InlineData("FIXED(1234.567,1)", "1,234.6")]
    [InlineData("FIXED(-1234.567,-1,TRUE)", "-1230")]
    [InlineData("TEXT(1234.567,\"$#,##0.00\")", "$1,234.57")]
    [InlineData("TEXT(0.285,\"0.0%\")", "28.5%")]
    [InlineData("TEXT(1234,\"[$$-409]#,##0.00\")", "$1,234.00")]
    [InlineData("TEXT(12345678,\"#,##0.0,,\"\"M\"\"\")", "12.3M")]
    [InlineData("TEXT(39448.75,\"yyyy-mm-dd h:mm AM/PM\")", "2008-01-01 6:00 PM")]
    [InlineData("TEXT(39448.75,\"h:mm a/p\")", "6:00 p")]
    [InlineData("TEXT(39448.75,\"m/d/yyyy;@\")", "1/1/2008")]
    [InlineData("TEXT(1.75,\"[h]:mm\")", "42:00")]
    [InlineData("TEXT(39448.75,\"# ?/?\")", "39448 3/4")]
    [InlineData("VALUE(\"50%\")", 0.5)]
    [InlineData("VALUE(\"abc\")", "#VALUE!")]
    [InlineData("T(A1)&T(B1)", "x")]
    public void TextFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    /// <summary>
    /// DATE(2008,14,2) rolls month 14 into February 2009: 39448 + 366 + 31 + 1 = 39846. A year of
    /// 108 counts from 1900. TIME(27,0,0) wraps to 3 hours, 3/24 = 0.125. YEAR 2008 plus MONTH 4
    /// gives 2012, and HOUR 18 + MINUTE 45 + SECOND 3 gives 66. YEARFRAC with basis 0 takes 6
    /// months 29 days as 209/360 = 0.580556; basis 1 takes the 211 actual days of leap 2012 as
    /// 211/366 = 0.576503.
    /// </summary>
    [Theory]
    [InlineData("DATE(2008,14,2)", 39846.0)]
    [InlineData("DATE(108,1,2)", 39449.0)]
    [InlineData("DATE(-1,1,1)", "#NUM!")]
    [InlineData("YEAR(39448)+MONTH(\"2011-04-15\")", 2012.0)]
    [InlineData("DAY(-1)", "#NUM!")]
    [InlineData("HOUR(0.75)+MINUTE(\"12:45:00 PM\")+SECOND(TIME(1,2,3))", 66.0)]
    [InlineData("TIME(27,0,0)", 0.125)]
    [InlineData("TIME(-1,0,0)", "#NUM!")]
    [InlineData("DATEVALUE(\"2008-08-22\")", 39682.0)]
    [InlineData("DATEVALUE(1)", "#VALUE!")]
    [InlineData("TIMEVALUE(\"2:24 AM\")", 0.1)]
    [InlineData("DATEDIF(DATE(2001,1,1),DATE(2003,1,1),\"Y\")", 2.0)]
    [InlineData("DATEDIF(DATE(2001,6,1),DATE(2002,8,15),\"YD\")", 75.0)]
    [InlineData("DATEDIF(DATE(2001,6,1),DATE(2002,8,15),\"MD\")", 14.0)]
    [InlineData("DATEDIF(DATE(2003,1,1),DATE(2001,1,1),\"D\")", "#NUM!")]
    [InlineData("DAYS360(DATE(2011,1,30),DATE(2011,12,31))", 330.0)]
    [InlineData("DAYS360(DATE(2011,2,28),DATE(2011,3,31),TRUE)", 32.0)]
    [InlineData("EDATE(DATE(2011,1,31),1)", 40602.0)]
    [InlineData("EOMONTH(DATE(2011,1,31),-3)", 40482.0)]
    [InlineData("WEEKDAY(DATE(2008,2,14))", 5.0)]
    [InlineData("WEEKDAY(DATE(2008,2,14),3)", 3.0)]
    [InlineData("WEEKDAY(DATE(2008,2,14),4)", "#NUM!")]
    [InlineData("WEEKNUM(DATE(2012,3,9),2)", 11.0)]
    [InlineData("NETWORKDAYS(DATE(2012,10,1),DATE(2013,3,1))", 110.0)]
    [InlineData("NETWORKDAYS(DATE(2012,10,1),DATE(2013,3,1),{41235,41247})", 108.0)]
    [InlineData("WORKDAY(DATE(2008,10,1),151,{39778,39786,39834})", 39938.0)]
    [InlineData("YEARFRAC(DATE(2012,1,1),DATE(2012,7,30))", 0.580555556)]
    [InlineData("YEARFRAC(DATE(2011,2,28),DATE(2011,6,15))", 0.291666667)]
    [InlineData("YEARFRAC(DATE(2012,1,1),DATE(2012,7,30),1)", 0.576502732)]
    [InlineData("YEARFRAC(DATE(2011,6,1),DATE(2012,1,29),1)", 0.663013699)]
    public void DateFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    /// <summary>
    /// COUNTBLANK finds only B3, and VLOOKUP exact on 3 returns the empty B3 as 0. Approximate
    /// VLOOKUP or MATCH of 2.5 settle on the row of 2, while 0, below the first key, gives #N/A.
    /// TYPE sums 2 for text, 16 for an error and 64 for an array to 82, and ROWS 3 with COLUMNS 2
    /// gives 32. OFFSET with height -2 reaches up from A3 to A2:A3, so the sum is 2 + 3 = 5. The
    /// transposed A1:B3 has B1's "x" at row 2, column 1.
    /// </summary>
    [Theory]
    [InlineData("ISTEXT(B1)", true)]
    [InlineData("ISREF(A1)", true)]
    [InlineData("ISREF(1)", false)]
    [InlineData("ISEVEN(B1)", "#VALUE!")]
    [InlineData("ISODD(B1)", "#VALUE!")]
    [InlineData("N(B2)+N(\"7\")", 1.0)]
    [InlineData("TYPE(\"x\")+TYPE(1/0)+TYPE({1,2})", 82.0)]
    [InlineData("NA()", "#N/A")]
    [InlineData("ERROR.TYPE(#REF!)", 4.0)]
    [InlineData("COUNTBLANK(A1:B3)", 1.0)]
    [InlineData("CHOOSE(2,\"a\",\"b\",\"c\")", "b")]
    [InlineData("CHOOSE(4,\"a\",\"b\",\"c\")", "#VALUE!")]
    [InlineData("SUM(CHOOSE(1,A1:A3,B1:B3))", 6.0)]
    [InlineData("ADDRESS(2,3)&ADDRESS(2,3,2)", "$C$2C$2")]
    [InlineData("ADDRESS(2,3,2,FALSE)", "R2C[3]")]
    [InlineData("ADDRESS(2,3,1,FALSE,\"EXCEL SHEET\")", "'EXCEL SHEET'!R2C3")]
    [InlineData("ADDRESS(0,1)", "#VALUE!")]
    [InlineData("VLOOKUP(\"b*\",{\"apple\",10;\"banana\",20;\"cherry\",30},2,FALSE)", 20.0)]
    [InlineData("VLOOKUP(2.5,A1:B3,2)", true)]
    [InlineData("VLOOKUP(3,A1:B3,2,FALSE)", 0.0)]
    [InlineData("VLOOKUP(\"kiwi\",{\"a\",1},2,FALSE)", "#N/A")]
    [InlineData("VLOOKUP(1,A1:B3,3,FALSE)", "#REF!")]
    [InlineData("VLOOKUP(1,A1:B3,0)", "#VALUE!")]
    [InlineData("HLOOKUP(\"X\",B1:B3,2,FALSE)", true)]
    [InlineData("HLOOKUP(2.5,{1,2,3;\"a\",\"b\",\"c\"},2,)", "#N/A")]
    [InlineData("MATCH(2,A1:A3,0)", 2.0)]
    [InlineData("MATCH(2.5,A1:A3)", 2.0)]
    [InlineData("MATCH(0,A1:A3)", "#N/A")]
    [InlineData("LOOKUP(2.5,A1:A3,B1:B3)", true)]
    [InlineData("LOOKUP(3,{1,2,3;\"a\",\"b\",\"c\"})", "c")]
    [InlineData("INDEX(A1:B3,2,2)", true)]
    [InlineData("INDEX(A1:A3,3)", 3.0)]
    [InlineData("INDEX(A1:B3,4,1)", "#REF!")]
    [InlineData("SUM(INDEX(A1:B3,0,1))", 6.0)]
    [InlineData("ROWS(A1:B3)*10+COLUMNS(A1:B3)", 32.0)]
    [InlineData("ROW(A2:B3)*10+COLUMN(B3)", 22.0)]
    [InlineData("SUM(OFFSET(A3,0,0,-2,1))", 5.0)]
    [InlineData("OFFSET(A1,-1,0)", "#REF!")]
    [InlineData("INDEX(TRANSPOSE({1,2;3,4}),1,2)&INDEX(TRANSPOSE(A1:B3),2,1)", "3x")]
    public void InformationAndLookupFunctionsFollowExcel(string formula, object expected)
    {
        Assert.Equal(expected, Calc(formula));
    }

    [Fact]
    public void ContextVolatilityAndCulture()
    {
        // ROW gets no argument and a context range of B3, so its 3 comes from the context alone.
        Assert.Equal(3.0, FunctionInfo.RowFunction.Evaluate(new object[0], new Range((ReferenceExpression)Parse("B3"))));
        Assert.True(FunctionInfo.OffsetFunction.IsVolatile() && FunctionInfo.TodayFunction.IsVolatile() && FunctionInfo.ColumnFunction.IsContextSensitive);
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // DOLLAR's currency format and VALUE's reading of "$1,000" depend on the thread culture.
        // So en-US is set here, and the previous culture is put back in finally for later tests on
        // this thread.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        try
        {
            Assert.Equal("($1,234.57)", Calc("DOLLAR(-1234.567)"));
            Assert.Equal(1000.0, Calc("VALUE(\"$1,000\")"));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
