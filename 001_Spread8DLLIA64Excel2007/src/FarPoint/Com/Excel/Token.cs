namespace FarPoint.Com.Excel
{
    /// <summary>
    /// The tokens of an Excel number format; each value is the index of its character in ExcelFormatParser's token string.
    /// 'n' (index 24) has no token.
    /// </summary>
    internal enum Token : int
    {
        Zero = 0,
        PlaceHolder = 1,
        Decimal = 2,
        Percent = 3,
        Thousands = 4,
        TimeSep = 5,
        DataSep = 6,
        LMinus = 7,
        LPlus = 8,
        LDollar = 9,
        LOpParen = 10,
        LClParen = 11,
        Literal = 12,
        String = 13,
        Scientific1 = 14,
        Scientific2 = 15,
        NewSection = 16,
        DateTime = 17,
        Day = 18,
        DayOfWeek = 19,
        MonthMinute = 20,
        Quarter = 21,
        Year = 22,
        Hour = 23,
        Second = 25,
        CompTime = 26,
        AmPm1 = 27,
        AmPm2 = 28,
        OpBracket = 29,
        ClBracket = 30,
        Ignore1 = 31,
        Ignore2 = 32,
        Ignore3 = 33,
        Fraction = 34,
    }
}
