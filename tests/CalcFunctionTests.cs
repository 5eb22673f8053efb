using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using FarPoint.CalcEngine;
using Xunit;

// The text, date and time, information and lookup functions against Excel's results. A number is a double, a
// text starting with '#' an error, "~" a missing argument.
public class CalcFunctionTests
{
    static readonly Dictionary<string, FunctionInfo> Functions = new Dictionary<string, FunctionInfo>();

    static CalcFunctionTests()
    {
        foreach (FieldInfo field in typeof(FunctionInfo).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            FunctionInfo function = (FunctionInfo)field.GetValue(null);
            Functions[function.Name] = function;
        }
    }

    public CalcFunctionTests()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
    }

    // A sheet region whose cell (row, column) holds cells[row, column], as the engine's references address cells.
    class Sheet : CalcReference
    {
        readonly object[,] cells;
        readonly int row, column, rows, columns;
        public Sheet(object[,] cells, int row, int column, int rows, int columns)
        {
            this.cells = cells; this.row = row; this.column = column; this.rows = rows; this.columns = columns;
        }
        public override int Row { get { return row; } }
        public override int Column { get { return column; } }
        public override int RowCount { get { return rows; } }
        public override int ColumnCount { get { return columns; } }
        public override object GetValue(int r, int c) { return cells[r, c]; }
        public override bool IsSubtotal(int r, int c) { return false; }
        public override CalcReference GetSource() { return this; }
    }

    static object Arg(object value)
    {
        CalcError error;
        string text = value as string;
        if (text == "~") return new CalcMissingArgument();
        return text != null && CalcError.TryParse(text, out error) ? error : value;
    }

    static object Eval(string name, params object[] args)
    {
        FunctionInfo function = Functions[name];
        Assert.InRange(args.Length, function.MinArgs, function.MaxArgs);
        object result = function.Evaluate(Array.ConvertAll(args, Arg));
        return result is double ? Math.Round((double)result, 8) : result is CalcError ? result.ToString() : result;
    }

    [Theory]
    [InlineData("LEFT", "Sale", "Sale Price", 4.0)]
    [InlineData("LEFT", "S", "Sweden")]
    [InlineData("RIGHT", "Number", "Stock Number", 6.0)]
    [InlineData("MID", "Flow", "Fluid Flow", 7.0, 20.0)]
    [InlineData("MID", "#VALUE!", "Fluid Flow", 0.0, 1.0)]
    [InlineData("LEN", "#N/A", "#N/A")]
    [InlineData("FIND", 8.0, "M", "Miriam McGovern", 3.0)]
    [InlineData("FIND", "#VALUE!", "m", "MIRIAM")]
    [InlineData("SEARCH", 8.0, "m?rg*", "Profit Margin")]
    [InlineData("SUBSTITUTE", "Quarter 1, 2012", "Quarter 1, 2011", "1", "2", 3.0)]
    [InlineData("SUBSTITUTE", "Cost Data", "Sales Data", "Sales", "Cost")]
    [InlineData("REPLACE", "abcde*k", "abcdefghijk", 6.0, 5.0, "*")]
    [InlineData("PROPER", "This Is A Title 2-Way", "this is a TITLE 2-way")]
    [InlineData("TRIM", "First Quarter Earnings", " First Quarter   Earnings ")]
    [InlineData("REPT", "*-*-*-", "*-", 3.0)]
    [InlineData("CONCATENATE", "a0.5TRUE", "a", 0.5, true)]
    [InlineData("CHAR", "A", 65.0)]
    [InlineData("CHAR", "#VALUE!", 0.0)]
    [InlineData("CODE", 65.0, "Alphabet")]
    [InlineData("EXACT", false, "word", "Word")]
    [InlineData("FIXED", "1,234.6", 1234.567, 1.0)]
    [InlineData("FIXED", "-1230", -1234.567, -1.0, true)]
    [InlineData("DOLLAR", "($1,234.57)", -1234.567, "~")]
    [InlineData("TEXT", "$1,234.57", 1234.567, "$#,##0.00")]
    [InlineData("TEXT", "28.5%", 0.285, "0.0%")]
    [InlineData("TEXT", "2008-01-01 6:00 PM", 39448.75, "yyyy-mm-dd h:mm AM/PM")]
    [InlineData("VALUE", 1000.0, "$1,000")]
    [InlineData("VALUE", 0.5, "50%")]
    [InlineData("VALUE", "#VALUE!", "abc")]
    [InlineData("DATE", 39448.0, 2008.0, 1.0, 1.0)]
    [InlineData("DATE", 39846.0, 2008.0, 14.0, 2.0)]
    [InlineData("DATE", 39449.0, 108.0, 1.0, 2.0)]
    [InlineData("DATE", "#NUM!", -1.0, 1.0, 1.0)]
    [InlineData("YEAR", 2008.0, 39448.0)]
    [InlineData("MONTH", 4.0, "2011-04-15")]
    [InlineData("DAY", "#NUM!", -1.0)]
    [InlineData("HOUR", 18.0, 0.75)]
    [InlineData("MINUTE", 45.0, "12:45:00 PM")]
    [InlineData("TIME", 0.125, 27.0, 0.0, 0.0)]
    [InlineData("TIME", "#NUM!", -1.0, 0.0, 0.0)]
    [InlineData("DATEVALUE", 39682.0, "2008-08-22")]
    [InlineData("DATEVALUE", "#VALUE!", 1.0)]
    [InlineData("TIMEVALUE", 0.1, "2:24 AM")]
    [InlineData("DATEDIF", 2.0, 36892.0, 37622.0, "Y")]
    [InlineData("DATEDIF", 75.0, 37043.0, 37483.0, "YD")]
    [InlineData("DATEDIF", 14.0, 37043.0, 37483.0, "MD")]
    [InlineData("DATEDIF", "#NUM!", 37622.0, 36892.0, "D")]
    [InlineData("DAYS360", 330.0, 40573.0, 40908.0)]
    [InlineData("DAYS360", 32.0, 40602.0, 40633.0, true)]
    [InlineData("EDATE", 40602.0, 40574.0, 1.0)]
    [InlineData("EOMONTH", 40482.0, 40574.0, -3.0)]
    [InlineData("WEEKDAY", 5.0, 39492.0)]
    [InlineData("WEEKDAY", 3.0, 39492.0, 3.0)]
    [InlineData("WEEKDAY", "#NUM!", 39492.0, 4.0)]
    [InlineData("WEEKNUM", 11.0, 40977.0, 2.0)]
    [InlineData("NETWORKDAYS", 110.0, 41183.0, 41334.0)]
    [InlineData("WORKDAY", 39933.0, 39722.0, 151.0)]
    [InlineData("YEARFRAC", 0.58055556, 40909.0, 41120.0)]
    [InlineData("YEARFRAC", 0.57650273, 40909.0, 41120.0, 1.0)]
    [InlineData("ISTEXT", true, "x")]
    [InlineData("N", 1.0, true)]
    [InlineData("N", 0.0, "7")]
    [InlineData("TYPE", 16.0, "#DIV/0!")]
    [InlineData("NA", "#N/A")]
    [InlineData("ERROR.TYPE", 4.0, "#REF!")]
    [InlineData("CHOOSE", "b", 2.0, "a", "b", "c")]
    [InlineData("CHOOSE", "#VALUE!", 4.0, "a", "b", "c")]
    [InlineData("ADDRESS", "$C$2", 2.0, 3.0)]
    [InlineData("ADDRESS", "C$2", 2.0, 3.0, 2.0)]
    [InlineData("ADDRESS", "R2C[3]", 2.0, 3.0, 2.0, false)]
    [InlineData("ADDRESS", "'EXCEL SHEET'!R2C3", 2.0, 3.0, 1.0, false, "EXCEL SHEET")]
    [InlineData("ADDRESS", "#VALUE!", 0.0, 1.0)]
    public void ScalarArguments(string name, object expected, params object[] args)
    {
        Assert.Equal(expected, Eval(name, args));
    }

    [Fact]
    public void RangeArguments()
    {
        object[,] cells = {
            { "Name", "Qty", "Price" },
            { "apple", 10.0, 1.5 },
            { "banana", 20.0, 0.25 },
            { "cherry", 30.0, 3.0 },
            { 41235.0, 41247.0, 41295.0 } };
        Sheet table = new Sheet(cells, 0, 0, 4, 3), qty = new Sheet(cells, 1, 1, 3, 1), names = new Sheet(cells, 1, 0, 3, 1);
        Assert.Equal(0.25, Eval("VLOOKUP", "banana", table, 3.0, false));
        Assert.Equal(20.0, Eval("VLOOKUP", "b*", table, 2.0, false));
        Assert.Equal("#N/A", Eval("VLOOKUP", "kiwi", table, 2.0, false));
        Assert.Equal("#REF!", Eval("VLOOKUP", "apple", table, 4.0, false));
        Assert.Equal(20.0, Eval("HLOOKUP", "QTY", table, 3.0, false));
        Assert.Equal(2.0, Eval("MATCH", 25.0, qty));
        Assert.Equal("#N/A", Eval("MATCH", 5.0, qty));
        Assert.Equal("banana", Eval("LOOKUP", 25.0, qty, names));
        Assert.Equal(20.0, Eval("INDEX", table, 3.0, 2.0));
        Assert.Equal(20.0, Eval("INDEX", qty, 2.0));
        Assert.Equal("#REF!", Eval("INDEX", table, 5.0, 1.0));
        CalcArray column = (CalcArray)Functions["INDEX"].Evaluate(new object[] { table, 0.0, 2.0 });
        Assert.Equal(new object[] { 4, 1, 30.0 }, new object[] { column.RowCount, column.ColumnCount, column.GetValue(3, 0) });
        CalcReference offset = (CalcReference)Functions["OFFSET"].Evaluate(new object[] { table, 1.0, 1.0, 3.0, new CalcMissingArgument() });
        Assert.Equal(new object[] { 1, 1, 3, 3 }, new object[] { offset.Row, offset.Column, offset.RowCount, offset.ColumnCount });
        Assert.Equal("#REF!", Eval("OFFSET", table, -1.0, 0.0));
        Assert.Equal(2.0, Eval("ROW", names));
        Assert.Equal(2.0, Functions["COLUMN"].Evaluate(new object[0], qty));
        Assert.Equal(3.0, Eval("COLUMNS", table));
        Assert.True(Functions["OFFSET"].IsVolatile() && Functions["ROW"].IsContextSensitive);
        Assert.Equal(true, Eval("ISREF", table));
        Assert.Equal(108.0, Eval("NETWORKDAYS", 41183.0, 41334.0, new Sheet(cells, 4, 0, 1, 2)));
        CalcArray transposed = (CalcArray)Functions["TRANSPOSE"].Evaluate(new object[] { new ArrayExpression(new object[,] { { 1.0, 2.0, 3.0 }, { 4.0, 5.0, 6.0 } }).ArrayValue });
        Assert.Equal(new object[] { 3, 2, 6.0 }, new object[] { transposed.RowCount, transposed.ColumnCount, transposed.GetValue(2, 1) });
    }
}
