/*
 * Converts a spreadsheet cell type's display settings into an Excel number format, returned as a
 * format code string with a built-in format id passed back through an out parameter. ParseFormat
 * checks the cell's runtime type in turn: date, time, currency, number, percent, then scientific.
 * Date and time codes are built directly and looked up with FindBuiltInFormat. For the numeric
 * kinds it copies the current culture's NumberFormatInfo, overrides digits, separators, symbol and
 * sign patterns from the cell type, and passes the copy to ParseNumberFormat. That method asks
 * MatchInternalExcelNumberFormat for a built-in id only when the id it receives is not -1, and
 * writes a custom "positive;negative" code whenever the id is, or becomes, -1.
 */
using System;
using System.Text;
using System.Globalization;

namespace FarPoint.Com.Excel
{
    /// <summary>
    /// Holds only static methods and no fields, so each conversion depends on its arguments, the
    /// current culture and the installed UI culture.
    /// </summary>
    internal class SpreadFormatParser
    {
        /// <summary>
        /// Each branch is entered through an "is" test, so a null cellType or an unhandled kind
        /// returns null with excelFormatID left at -1. Date and time results come from this method.
        /// Numeric results come from ParseNumberFormat, which receives excelFormatID by ref and may
        /// change it.
        /// </summary>
        public static string ParseFormat(CellType cellType, out int excelFormatID)
        {
            string format = null;
            excelFormatID = -1;
            bool negativeRed = false;
            LeadingZero leadingZero = LeadingZero.Intl;
            // The clone is writable even when CurrentInfo is read-only, so the setters below
            // change only this local copy and never the thread's culture.
            NumberFormatInfo newNumberFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();

            if (cellType is DateCellType)
            {
                DateCellType dateCellType = cellType as DateCellType;
                // A missing separator and a NUL character both fall back to '/', so every date
                // code below has a visible separator.
                char separator = dateCellType.Separator ?? '/';
                if (separator == '\0')
                {
                    separator = '/';
                }

                // Each case writes the separator after a backslash, which Excel treats as a
                // literal character. For example, '/' with Century gives dd\/mmm\/yyyy for
                // DDMONYY. Both {0} and {1} receive the same separator.
                if (dateCellType.DateStyle != null)
                {
                    switch (dateCellType.DateStyle.Value)
                    {
                        case DateStyle.DDMONYY:
                            if (dateCellType.CenturyStyle == DateCenturyStyle.Century)
                            {
                                format = string.Format("dd\\{0}mmm\\{1}yyyy", separator, separator);
                            }
                            else
                            {
                                format = string.Format("dd\\{0}mmm\\{1}yy", separator, separator);
                            }
                            // FindBuiltInFormat compares the exact string, so the escaped code
                            // gets an id only if it equals one of that method's entries character
                            // for character. Otherwise the id is -1.
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        case DateStyle.DDMMYY:
                            if (dateCellType.CenturyStyle == DateCenturyStyle.Century)
                            {
                                format = string.Format("dd\\{0}mm\\{1}yyyy", separator, separator);
                            }
                            else
                            {
                                format = string.Format("dd\\{0}mm\\{1}yy", separator, separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        case DateStyle.MMDDYY:
                            if (dateCellType.CenturyStyle == DateCenturyStyle.Century)
                            {
                                format = string.Format("mm\\{0}dd\\{1}yyyy", separator, separator);
                            }
                            else
                            {
                                format = string.Format("mm\\{0}dd\\{1}yy", separator, separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        // Century is applied by prefixing a second "yy", which turns yy\/mm\/dd
                        // into yyyy\/mm\/dd.
                        case DateStyle.YYMMDD:
                            format = string.Format("yy\\{0}mm\\{1}dd", separator, separator);
                            if (dateCellType.CenturyStyle == DateCenturyStyle.Century)
                            {
                                format = format.Insert(0, "yy");
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                    }
                }
                // Runs after the DateStyle switch, not instead of it. When both styles are set,
                // this switch's format and id replace the earlier ones. These cases pass a single
                // argument and reuse {0} for both separators.
                if (dateCellType.DateStyleInternal != null)
                {
                    switch (dateCellType.DateStyleInternal.Value)
                    {
                        case DateCellTypeStyle.IDF_DDMONYY:
                            // Unlike the first switch, CenturyStyle is read through .Value here
                            // instead of being compared directly.
                            if (dateCellType.CenturyStyle.Value == DateCenturyStyle.Century)
                            {
                                format = string.Format("dd\\{0}mmm\\{0}yyyy", separator);
                            }
                            else
                            {
                                format = string.Format("dd\\{0}mmm\\{0}yy", separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        case DateCellTypeStyle.IDF_DDMMYY:
                            if (dateCellType.CenturyStyle.Value == DateCenturyStyle.Century)
                            {
                                format = string.Format("dd\\{0}mm\\{0}yyyy", separator);
                            }
                            else
                            {
                                format = string.Format("dd\\{0}mm\\{0}yy", separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        case DateCellTypeStyle.IDF_MMDDYY:
                            if (dateCellType.CenturyStyle.Value == DateCenturyStyle.Century)
                            {
                                format = string.Format("mm\\{0}dd\\{0}yyyy", separator);
                            }
                            else
                            {
                                format = string.Format("mm\\{0}dd\\{0}yy", separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        case DateCellTypeStyle.IDF_YYMMDD:
                            if (dateCellType.CenturyStyle.Value == DateCenturyStyle.Century)
                            {
                                format = string.Format("yyyy\\{0}mm\\{0}dd", separator);
                            }
                            else
                            {
                                format = string.Format("yy\\{0}mm\\{0}dd", separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        // Year-month only. There is no day field, so with '/' the two results are
                        // yyyy\/mm and yy\/mm.
                        case DateCellTypeStyle.IDF_YYMM:
                            if (dateCellType.CenturyStyle.Value == DateCenturyStyle.Century)
                            {
                                format = string.Format("yyyy\\{0}mm", separator);
                            }
                            else
                            {
                                format = string.Format("yy\\{0}mm", separator);
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        // Month-day only. The century setting is not consulted because there is no
                        // year field.
                        case DateCellTypeStyle.IDF_MMDD:
                            format = string.Format("mm\\{0}dd", separator);
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                        // The three era styles share one template and differ only in how many g
                        // characters lead it. With '/', NYYMMDD stays gee\/mmp\/dd. NNYYMMDD
                        // inserts g at index 1 to give ggee\/mmp\/dd. NNNNYYMMDD inserts gg to
                        // give gggee\/mmp\/dd.
                        case DateCellTypeStyle.IDF_NYYMMDD:
                        case DateCellTypeStyle.IDF_NNYYMMDD:
                        case DateCellTypeStyle.IDF_NNNNYYMMDD:
                            format = string.Format("gee\\{0}mmp\\{0}dd", separator);
                            if (dateCellType.DateStyleInternal.Value == DateCellTypeStyle.IDF_NNYYMMDD)
                            {
                                format = format.Insert(1, "g");
                            }
                            else if (dateCellType.DateStyleInternal.Value == DateCellTypeStyle.IDF_NNNNYYMMDD)
                            {
                                format = format.Insert(1, "gg");
                            }
                            excelFormatID = FindBuiltInFormat(format);
                            break;
                    }
                }
            }
            else if (cellType is TimeCellType)
            {
                TimeCellType timeCellType = cellType as TimeCellType;
                // Unlike the date branch, only a missing separator falls back to ':'. A NUL
                // separator is written into the code as given.
                char separator = timeCellType.Separator ?? ':';
                // Any HourStyle other than Hour24 takes the 12-hour path, which uses a single h
                // and appends AM/PM.
                if (timeCellType.HourStyle == TimeHourStyle.Hour24)
                {
                    // Only an explicit true adds the seconds field. Anything else produces hours
                    // and minutes only.
                    if (timeCellType.ShowSeconds == true)
                    {
                        format = string.Format("hh\\{0}mm\\{1}ss", separator, separator);
                    }
                    else
                    {
                        format = string.Format("hh\\{0}mm", separator);
                    }
                }
                else // hour12
                {
                    if (timeCellType.ShowSeconds == true)
                    {
                        format = string.Format("h\\{0}mm\\{1}ss AM/PM", separator, separator);
                    }
                    else
                    {
                        format = string.Format("h\\{0}mm AM/PM", separator);
                    }
                }
                // Looks up the escaped time code by exact match. With ':' and 12-hour seconds, the
                // string checked is h\:mm\:ss AM/PM.
                excelFormatID = FindBuiltInFormat(format);
            }
            else if (cellType is CurrencyCellType)
            {
                CurrencyCellType currencyCellType = cellType as CurrencyCellType;
                // The type tag selects the currency case in ParseNumberFormat, which reads only
                // the Currency* properties set below.
                FormatType type = FormatType.Currency;

                // Keeps the id at -1 for the Intl leading-zero setting. ParseNumberFormat reads -1
                // as "skip the built-in lookup and write a code".
                if (currencyCellType.LeadingZero.Value == LeadingZero.Intl)
                {
                    excelFormatID = -1;
                }

                // A missing, zero or negative precision all mean no decimal places. For example, 2
                // later becomes ".00" in the code.
                if ((currencyCellType.Precision != null) && (currencyCellType.Precision.Value > 0))
                {
                    newNumberFormat.CurrencyDecimalDigits =
                        currencyCellType.Precision.Value;
                }
                else
                {
                    newNumberFormat.CurrencyDecimalDigits = 0;
                }

                // A null or empty DecimalChar keeps the culture's decimal separator on the copy.
                if (!String.IsNullOrEmpty(currencyCellType.DecimalChar))
                {
                    newNumberFormat.CurrencyDecimalSeparator =
                        currencyCellType.DecimalChar;
                }

                // When separators are shown, the copy keeps the culture's group sizes and only the
                // separator string may change. When they are hidden, the sizes are cleared so that
                // no grouping is written.
                if ((currencyCellType.ShowSeparator != null) &&
                    (currencyCellType.ShowSeparator.Value == true))
                {
                    if (!String.IsNullOrEmpty(currencyCellType.Separator))
                    {
                        // Uses the cell's own separator when one is given, and otherwise the
                        // current culture's currency group separator.
                        newNumberFormat.CurrencyGroupSeparator =
                            currencyCellType.Separator;
                    }
                    else
                    {
                        newNumberFormat.CurrencyGroupSeparator =
                            CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
                    }
                }
                else
                {
                    // new int[1] holds a single 0, so the CurrencyGroupSizes[0] > 0 check in
                    // ParseNumberFormat fails and no "#,##" is written.
                    newNumberFormat.CurrencyGroupSizes = new int[1];
                }

                // A hidden symbol becomes an empty string, which sends ParseNumberFormat to its
                // symbol-less branch, where no [$] tag or quoted symbol is written.
                if ((currencyCellType.ShowCurrencySymbol != null) &&
                    (currencyCellType.ShowCurrencySymbol.Value == true))
                {
                    if (!String.IsNullOrEmpty(currencyCellType.CurrencySymbol))
                    {
                        newNumberFormat.CurrencySymbol =
                            currencyCellType.CurrencySymbol;
                    }
                    else
                    {
                        newNumberFormat.CurrencySymbol =
                            CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                    }
                }
                else
                {
                    newNumberFormat.CurrencySymbol = "";
                }

                // NegStyle is one higher than the .NET pattern number. For example, NegStyle 1
                // becomes CurrencyNegativePattern 0, ($n). A NegStyle of 0 keeps the culture's
                // pattern.
                if (currencyCellType.NegStyle != null)
                {
                    if ((int)(currencyCellType.NegStyle.Value) > 0)
                    {
                        newNumberFormat.CurrencyNegativePattern = (int)(currencyCellType.NegStyle.Value) - 1;
                    }
                }

                // Uses the same minus-one mapping. PosStyle 3 becomes CurrencyPositivePattern 2, $
                // n, and 0 keeps the culture's positive pattern.
                if (currencyCellType.PosStyle != null)
                {
                    if ((int)(currencyCellType.PosStyle.Value) > 0)
                    {
                        newNumberFormat.CurrencyPositivePattern = (int)(currencyCellType.PosStyle.Value) - 1;
                    }
                }

                if (currencyCellType.LeadingZero != null)
                {
                    leadingZero = currencyCellType.LeadingZero.Value;
                }

                if (currencyCellType.NegRed != null)
                {
                    negativeRed = currencyCellType.NegRed.Value;
                }

                // Every path to this call leaves excelFormatID at -1, so ParseNumberFormat writes
                // a format code instead of looking up an id.
                format = ParseNumberFormat(newNumberFormat, type, negativeRed, leadingZero, ref excelFormatID);
            }
            else if (cellType is NumberCellType)
            {
                NumberCellType numberCellType = cellType as NumberCellType;
                FormatType type = FormatType.Number;

                // Works as in the currency branch: the Intl leading-zero setting keeps the id at
                // -1.
                if (numberCellType.LeadingZero.Value == LeadingZero.Intl)
                {
                    excelFormatID = -1;
                }

                // Precision goes into NumberDecimalDigits, which the Number case of
                // ParseNumberFormat reads to decide how many zeros follow the point.
                if ((numberCellType.Precision != null) && (numberCellType.Precision.Value > 0))
                {
                    newNumberFormat.NumberDecimalDigits =
                        numberCellType.Precision.Value;
                }
                else
                {
                    newNumberFormat.NumberDecimalDigits = 0;
                }

                if (!String.IsNullOrEmpty(numberCellType.DecimalChar))
                {
                    newNumberFormat.NumberDecimalSeparator =
                        numberCellType.DecimalChar;
                }

                // When separators are shown, the copy keeps the culture's group sizes. The
                // separator string comes from the cell, or otherwise from the current culture's
                // currency group separator.
                if ((numberCellType.ShowSeparator != null) &&
                    (numberCellType.ShowSeparator.Value == true))
                {
                    if (!String.IsNullOrEmpty(numberCellType.Separator))
                    {
                        newNumberFormat.NumberGroupSeparator =
                            numberCellType.Separator;
                    }
                    else
                    {
                        newNumberFormat.NumberGroupSeparator =
                            CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
                    }
                }
                else
                {
                    // A single-zero size array makes the NumberGroupSizes[0] > 0 test fail later,
                    // so the code is written without "#,##".
                    newNumberFormat.NumberGroupSizes = new int[1];
                }

                // Uses the same off-by-one mapping as currency. NegStyle 2 becomes
                // NumberNegativePattern 1, -n, and 0 keeps the culture's pattern.
                if (numberCellType.NegStyle != null)
                {
                    if ((int)(numberCellType.NegStyle.Value) > 0)
                    {
                        newNumberFormat.NumberNegativePattern = (int)(numberCellType.NegStyle.Value) - 1;
                    }
                }

                if (numberCellType.LeadingZero != null)
                {
                    leadingZero = numberCellType.LeadingZero.Value;
                }

                if (numberCellType.NegRed != null)
                {
                    negativeRed = numberCellType.NegRed.Value;
                }

                // excelFormatID is still -1 here, so a format code is always built for number
                // cells.
                format = ParseNumberFormat(newNumberFormat, type, negativeRed, leadingZero, ref excelFormatID);
            }
            else if (cellType is PercentCellType)
            {
                PercentCellType percentCellType = cellType as PercentCellType;
                FormatType type = FormatType.Percent;

                // LeadingZero is null-checked before it is read. A null value leaves the id and
                // the default Intl leading zero unchanged.
                if ((percentCellType.LeadingZero != null) &&
                    (percentCellType.LeadingZero.Value == LeadingZero.Intl))
                {
                    excelFormatID = -1;
                }

                // Precision is stored in PercentDecimalDigits. For example, 1 later becomes
                // "0.0%".
                if ((percentCellType.Precision != null) && (percentCellType.Precision.Value > 0))
                {
                    newNumberFormat.PercentDecimalDigits =
                        percentCellType.Precision.Value;
                }
                else
                {
                    newNumberFormat.PercentDecimalDigits = 0;
                }

                if (!String.IsNullOrEmpty(percentCellType.DecimalChar))
                {
                    newNumberFormat.PercentDecimalSeparator =
                        percentCellType.DecimalChar;
                }

                newNumberFormat.CurrencyGroupSizes = new int[1];

                // Percent NegStyle is used directly as PercentNegativePattern with no minus-one
                // shift. Only 0 is treated specially.
                if (percentCellType.NegStyle != null)
                {
                    int negStyle = (int)(percentCellType.NegStyle.Value);

                    // A NegStyle of 0 derives the pattern from the installed UI culture through
                    // the switch below. For example, an installed pattern of 8 becomes 6, which
                    // ParseNumberFormat writes as "0 %-".
                    if (negStyle == 0)
                    {
                        int curNegStyle = CultureInfo.InstalledUICulture.NumberFormat.PercentNegativePattern;

                        // Installed patterns 2, 3, 4 and 7, and any value not listed, leave
                        // negStyle at 0. ParseNumberFormat writes 0 as "-0%" when there are no
                        // decimals.
                        switch (curNegStyle)
                        {
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                                break;
                            case 11:
                                negStyle = 7;
                                break;
                            case 8:
                                negStyle = 6;
                                break;
                            case 1:
                                negStyle = 2;
                                break;
                            case 5:
                                negStyle = 3;
                                break;
                            case 6:
                                negStyle = 4;
                                break;
                            case 0:
                                negStyle = 5;
                                break;
                        }                        
                    }

                    // NumberFormatInfo accepts 0 to 11 here and throws ArgumentOutOfRangeException
                    // for other values. ParseNumberFormat gives its own shape only to 0 through 8.
                    newNumberFormat.PercentNegativePattern = negStyle;
                }

                if (percentCellType.LeadingZero != null)
                {
                    leadingZero = percentCellType.LeadingZero.Value;
                }

                if (percentCellType.NegRed != null)
                {
                    negativeRed = percentCellType.NegRed.Value;
                }

                format = ParseNumberFormat(newNumberFormat, type, negativeRed, leadingZero, ref excelFormatID);
            }
            else if (cellType is ScientificCellType)
            {
                ScientificCellType scientificCellType = cellType as ScientificCellType;
                // ParseNumberFormat's scientific case reads only NumberDecimalDigits, so grouping,
                // leading-zero and sign-pattern settings have no effect on the result.
                FormatType type = FormatType.Scientific;

                // A missing or non-positive precision gives a mantissa without decimals, which is
                // written as 0E+00.
                if ((scientificCellType.Precision != null) && (scientificCellType.Precision.Value > 0))
                {
                    newNumberFormat.NumberDecimalDigits =
                        scientificCellType.Precision.Value;
                }
                else
                {
                    newNumberFormat.NumberDecimalDigits = 0;
                }

                if (!String.IsNullOrEmpty(scientificCellType.DecimalChar))
                {
                    newNumberFormat.NumberDecimalSeparator =
                        scientificCellType.DecimalChar;
                }

                if (scientificCellType.NegRed != null)
                {
                    negativeRed = scientificCellType.NegRed.Value;
                }

                // leadingZero still holds its Intl default here. The scientific case ignores it.
                format = ParseNumberFormat(newNumberFormat, type, negativeRed, leadingZero, ref excelFormatID);
            }

            // Null when the cell type is none of the handled kinds, or when a date cell has
            // neither DateStyle nor DateStyleInternal set.
            return format;
        }

        /// <summary>
        /// Builds an Excel format code from a NumberFormatInfo. On entry, any excelFormatID other
        /// than -1 is replaced with MatchInternalExcelNumberFormat's result, and a code is built
        /// only if the id is -1 afterwards. A matched id therefore comes back with a null string. A
        /// built code is the positive section, followed by ';' and the negative section when one
        /// exists, with [Red] placed in front of that section when isNegRed is set.
        /// </summary>
        private static string ParseNumberFormat(NumberFormatInfo format,
            FormatType numberType, bool isNegRed, LeadingZero leadingZero, ref int excelFormatID)
        {
            string numberFormat = null;

            if (format == null)
            {
                // Only read from below, so the read-only current instance needs no copy.
                format = NumberFormatInfo.CurrentInfo;
            }

            if (excelFormatID != -1)
            {
                excelFormatID = MatchInternalExcelNumberFormat(format, numberType);
            }

            if (excelFormatID == -1)
            {
                // formatBuilder holds the digit pattern. In the symbol-less currency and number
                // cases it is copied into formatString before signs or parentheses are added, so
                // one builder produces both sections.
                StringBuilder formatBuilder = new StringBuilder();
                string formatString = null;
                string negativeFormat = null;

                switch (numberType)
                {
                    case FormatType.Currency:
                        string symbol = format.CurrencySymbol;
                        // The [$] tag leads both sections whenever a symbol is written. The symbol
                        // itself is wrapped in double quotes so that Excel shows it as literal
                        // text.
                        string symbolTag = "[$]";
                        // "#,##" is written before the final integer digit only when the first
                        // group size is positive. An empty array or a leading 0 (as set by
                        // ParseFormat when separators are off) writes no grouping.
                        if (format.CurrencyGroupSizes.Length > 0 && format.CurrencyGroupSizes[0] > 0)
                        {
                            formatBuilder.Append("#,##");
                        }

                        // LeadingZero.No uses "#", so values below 1 show no integer zero. Intl
                        // and every other value use "0".
                        if (leadingZero == LeadingZero.No)
                        {
                            formatBuilder.Append("#");
                        }
                        else
                        {
                            formatBuilder.Append("0");
                        }

                        // Writes ".0" plus one more "0" for each extra digit, so 2 gives ".00", 3
                        // gives ".000" and 0 gives no decimal part.
                        if (format.CurrencyDecimalDigits > 0)
                        {
                            formatBuilder.Append(".0");
                            for (int i = 1; i < format.CurrencyDecimalDigits; i++)
                            {
                                formatBuilder.Append("0");
                            }
                        }

                        if (!String.IsNullOrEmpty(symbol))
                        {
                            // Positive patterns 0 to 3 place the quoted symbol around the digits.
                            // For example, "$" with grouping, 2 digits and pattern 0 gives
                            // [$]"$"#,##0.00. Any other pattern leaves formatString null, so the
                            // section becomes just [$].
                            switch (format.CurrencyPositivePattern)
                            {
                                case 0: // $n
                                    formatString = "\"" + symbol + "\"" + formatBuilder;
                                    break;

                                case 1: // n$
                                    formatString = formatBuilder + "\"" + symbol + "\"";
                                    break;

                                case 2: // $ n
                                    formatString = "\"" + symbol + "\" " + formatBuilder;
                                    break;

                                case 3: // n $
                                    formatString = formatBuilder + " " + "\"" + symbol + "\"";
                                    break;
                            }
                            formatString = symbolTag + formatString;

                            // Each negative pattern places the sign or parentheses and the quoted
                            // symbol around the same digits. For example, pattern 0 with the
                            // settings above gives [$]("$"#,##0.00). A pattern outside 0 to 15
                            // leaves only the [$] tag.
                            switch (format.CurrencyNegativePattern)
                            {
                                case 0: // ($n)
                                    negativeFormat = "(\"" + symbol + "\"" + formatBuilder + ")";
                                    break;

                                case 1: // -$n
                                    negativeFormat = "-\"" + symbol + "\"" + formatBuilder;
                                    break;

                                case 2: // $-n
                                    negativeFormat = "\"" + symbol + "\"" + "-" + formatBuilder;
                                    break;

                                case 3: // $n-
                                    negativeFormat = "\"" + symbol + "\"" + formatBuilder + "-";
                                    break;

                                case 4: // (n$)
                                    negativeFormat = "(" + formatBuilder + "\"" + symbol + "\")";
                                    break;

                                case 5: // -n$
                                    negativeFormat = "-" + formatBuilder + "\"" + symbol + "\"";
                                    break;

                                case 6: // n-$
                                    negativeFormat = formatBuilder + "-" + "\"" + symbol + "\"";
                                    break;

                                case 7: // n$-
                                    negativeFormat = formatBuilder + "\"" + symbol + "\"" + "-";
                                    break;

                                case 8: // -n $
                                    negativeFormat = "-" + formatBuilder + " " + "\"" + symbol + "\"";
                                    break;

                                case 9: // -$ n
                                    negativeFormat = "-" + "\"" + symbol + "\"" + " " + formatBuilder;
                                    break;

                                case 10: // n $-
                                    negativeFormat = formatBuilder + " " + "\"" + symbol + "\"" + "-";
                                    break;

                                case 11: // $ n-
                                    negativeFormat = "\"" + symbol + "\"" + " " + formatBuilder + "-";
                                    break;

                                case 12: // $ -n
                                    negativeFormat = "\"" + symbol + "\"" + " " + "-" + formatBuilder;
                                    break;

                                case 13: // n- $
                                    negativeFormat = formatBuilder + "-" + " " + "\"" + symbol + "\"";
                                    break;

                                case 14: // ($ n)
                                    negativeFormat = "(" + "\"" + symbol + "\"" + " " + formatBuilder + ")";
                                    break;

                                case 15: // (n $)
                                    negativeFormat = "(" + formatBuilder + " " + "\"" + symbol + "\"" + ")";
                                    break;
                            }
                            negativeFormat = symbolTag + negativeFormat;
                        }
                        else
                        {
                            // Without a symbol, the positive section is the bare digits, taken
                            // before the builder changes. Each negative pattern then keeps only
                            // its sign or parentheses. For example, pattern 9 gives "- #,##0.00",
                            // pattern 10 gives "#,##0.00 -", and patterns 2 and 12 both give a
                            // leading "-".
                            formatString = formatBuilder.ToString();
                            switch (format.CurrencyNegativePattern)
                            {
                                case 0: // ($n)
                                    formatBuilder.Insert(0, "(");
                                    formatBuilder.Append(")");
                                    break;

                                case 1: // -$n
                                    formatBuilder.Insert(0, "-");
                                    break;

                                case 2: // $-n
                                    formatBuilder.Insert(0, "-");
                                    break;

                                case 3: // $n-
                                    formatBuilder.Append("-");
                                    break;

                                case 4: // (n$)
                                    formatBuilder.Insert(0, "(");
                                    formatBuilder.Append(")");
                                    break;

                                case 5: // -n$
                                    formatBuilder.Insert(0, "-");
                                    break;

                                case 6: // n-$
                                    formatBuilder.Append("-");
                                    break;

                                case 7: // n$-
                                    formatBuilder.Append("-");
                                    break;

                                case 8: // -n $
                                    formatBuilder.Insert(0, "-");
                                    break;

                                case 9: // -$ n
                                    formatBuilder.Insert(0, "- ");
                                    break;

                                case 10: // n $-
                                    formatBuilder.Append(" -");
                                    break;

                                case 11: // $ n-
                                    formatBuilder.Append("-");
                                    break;

                                case 12: // $ -n
                                    formatBuilder.Insert(0, "-");
                                    break;

                                case 13: // n- $
                                    formatBuilder.Append("-");
                                    break;

                                case 14: // ($ n)
                                    formatBuilder.Insert(0, "(");
                                    formatBuilder.Append(")");
                                    break;

                                case 15: // (n $)
                                    formatBuilder.Insert(0, "(");
                                    formatBuilder.Append(")");
                                    break;
                            }
                            negativeFormat = formatBuilder.ToString();
                        }
                        break;

                    case FormatType.Number:
                    case FormatType.Integer:
                        // Uses the same grouping rule as currency, but reads NumberGroupSizes.
                        if (format.NumberGroupSizes.Length > 0 && format.NumberGroupSizes[0] > 0)
                        {
                            formatBuilder.Append("#,##");
                        }

                        // LeadingZero.No writes "#" and every other value writes "0", the same
                        // rule as the currency case.
                        if (leadingZero != LeadingZero.No)
                        {
                            formatBuilder.Append("0");
                        }
                        else
                        {
                            formatBuilder.Append("#");
                        }

                        // Integer never gets decimals, even when NumberDecimalDigits is positive.
                        if ((numberType != FormatType.Integer) && (format.NumberDecimalDigits > 0))
                        {
                            formatBuilder.Append(".0");
                            for (int i = 1; i < format.NumberDecimalDigits; i++)
                            {
                                formatBuilder.Append("0");
                            }
                        }

                        // Takes the positive section now, before the negative pattern edits the
                        // builder.
                        formatString = formatBuilder.ToString();

                        // Always writes an ASCII minus, regardless of the culture's NegativeSign.
                        string negativeSign = "-"; // a format code's minus, not the culture's negative sign

                        // For example, grouping on, 2 digits and pattern 1 give #,##0.00 and
                        // -#,##0.00. Pattern 0 gives (#,##0.00). Patterns outside 0 to 4 leave the
                        // negative section equal to the positive one.
                        switch (format.NumberNegativePattern)
                        {
                            case 0: // (n)
                                formatBuilder.Insert(0, "(");
                                formatBuilder.Append(")");
                                break;

                            case 1: // -n
                                formatBuilder.Insert(0, negativeSign);
                                break;

                            case 2: // - n
                                formatBuilder.Insert(0, negativeSign + " ");
                                break;

                            case 3: // n-
                                formatBuilder.Append(negativeSign);
                                break;

                            case 4: // n -
                                formatBuilder.Append(" " + negativeSign);
                                break;
                        }
                        negativeFormat = formatBuilder.ToString();
                        break;

                    case FormatType.Percent:
                        // Percent codes are never grouped. Only the leading digit and the decimals
                        // are written.
                        if (leadingZero == LeadingZero.No)
                        {
                            formatString = "#";
                        }
                        else
                        {
                            formatString = "0";
                        }

                        if (format.PercentDecimalDigits > 0)
                        {
                            formatString += ".0";
                            for (int i = 1; i < format.PercentDecimalDigits; i++)
                            {
                                formatString += "0";
                            }
                        }

                        // The negative section starts as the bare digits, and each negative
                        // pattern adds its own sign and % sign.
                        negativeFormat = formatString;

                        // A PercentPositivePattern of 3 or more matches no case, so the positive
                        // section stays without a % sign.
                        switch (format.PercentPositivePattern)
                        {
                            case 0: // n %
                                formatString += " %";
                                break;

                            case 1: // n%
                                formatString += "%";
                                break;

                            case 2: // %n
                                formatString = "%" + formatString;
                                break;
                        }

                        // Patterns 0 and 2 both give the "-n%" shape. Patterns above 8 leave the
                        // negative section as bare digits without %. For example, 1 digit with
                        // pattern 1 gives (0.0%).
                        switch (format.PercentNegativePattern)
                        {
                            case 0: // -n%
                                negativeFormat = "-" + negativeFormat + "%";
                                break;

                            case 1: // (n%)
                                negativeFormat = "(" + negativeFormat + "%)";
                                break;

                            case 2: // -n%
                                negativeFormat = "-" + negativeFormat + "%";
                                break;

                            case 3: // n-%
                                negativeFormat += "-%";
                                break;

                            case 4: // n%-
                                negativeFormat += "%-";
                                break;

                            case 5: // -n %
                                negativeFormat = "-" + negativeFormat + " %";
                                break;

                            case 6: // n %-
                                negativeFormat += " %-";
                                break;

                            case 7: // n- %
                                negativeFormat += "- %";
                                break;

                            case 8: // (n %)
                                negativeFormat = "(" + negativeFormat + " %)";
                                break;
                        }
                        break;

                    case FormatType.Scientific:
                        // This loop starts at 0, so n digits give "0." followed by n zeros. For
                        // example, 3 gives 0.000E+00 and 0 gives 0E+00.
                        if (format.NumberDecimalDigits > 0)
                        {
                            formatString = "0.";
                            for (int i = 0; i < format.NumberDecimalDigits; i++)
                            {
                                formatString += "0";
                            }
                        }
                        else
                        {
                            formatString = "0";
                        }
                        formatString += "E+00";
                        // The negative section is just the positive one with a leading minus. Sign
                        // patterns are not consulted.
                        negativeFormat = "-" + formatString;
                        break;
                }

                // A null positive section becomes an empty string, so once a code is built the
                // result is never null.
                numberFormat = formatString ?? "";
                // With isNegRed set, the negative section is always present and starts with [Red],
                // falling back to the positive section when no negative one was built. For
                // example, #,##0.00 and -#,##0.00 become #,##0.00;[Red]-#,##0.00.
                string negativeSection = isNegRed ? "[Red]" + (negativeFormat ?? formatString) : negativeFormat;
                if (negativeSection != null)
                {
                    numberFormat += ";" + negativeSection;
                }
            }
            // Null only when a built-in id was matched and no code was built.
            return numberFormat;
        }
        
        /// <summary>
        /// Maps a few NumberFormatInfo shapes to Excel built-in format ids and returns -1 for
        /// anything else, including every Scientific and Integer request. Currency needs the symbol
        /// "$" with grouping and one of two pattern pairs. Number needs negative pattern 0 with
        /// grouping, or negative pattern 1. Percent depends only on its digits. Only 0 or 2 decimal
        /// digits ever match; for example, "$" with patterns 0/0, grouping and 2 digits returns 7.
        /// </summary>
        private static short MatchInternalExcelNumberFormat(NumberFormatInfo format, FormatType numberType)
        {
            switch (numberType)
            {
                case FormatType.Currency:
                    if (format == null)
                    {
                        return 7;
                    }
                    // This is an exact comparison, so only "$" can match. Any other symbol,
                    // including an empty one, falls through to -1.
                    if (format.CurrencySymbol.Equals("$"))
                    {
                        // Indexes CurrencyGroupSizes[0] directly, so the array must have at least
                        // one element.
                        if (format.CurrencyPositivePattern == 0 &&
                            format.CurrencyNegativePattern == 0 &&
                            format.CurrencyGroupSizes[0] > 0)
                        {
                            if (format.CurrencyDecimalDigits == 0)
                            {
                                return 5;
                            }
                            if (format.CurrencyDecimalDigits == 2)
                            {
                                return 7;
                            }
                        }
                        else if (format.CurrencyPositivePattern == 2 &&
                            format.CurrencyNegativePattern == 14 &&
                            format.CurrencyGroupSizes[0] > 0)
                        {
                            if (format.CurrencyDecimalDigits == 0)
                            {
                                return 42;
                            }
                            if (format.CurrencyDecimalDigits == 2)
                            {
                                return 44;
                            }
                        }
                    }
                    break;

                case FormatType.Number:
                    // A null NumberFormatInfo maps straight to 0. ParseNumberFormat never passes
                    // null, because it substitutes CurrentInfo first.
                    if (format == null)
                    {
                        return 0;
                    }
                    // Negative pattern 0 matches only with grouping. Pattern 1 matches with or
                    // without grouping and returns different ids for each.
                    if (format.NumberNegativePattern == 0 && format.NumberGroupSizes[0] > 0)
                    {
                        if (format.NumberDecimalDigits == 0)
                        {
                            return 37;
                        }
                        if (format.NumberDecimalDigits == 2)
                        {
                            return 39;
                        }
                    }
                    else if (format.NumberNegativePattern == 1)
                    {
                        if (format.NumberGroupSizes[0] > 0)
                        {
                            if (format.NumberDecimalDigits == 0)
                            {
                                return 3;
                            }
                            else if (format.NumberDecimalDigits == 2)
                            {
                                return 4;
                            }
                        }
                        else
                        {
                            if (format.NumberDecimalDigits == 0)
                            {
                                return 1;
                            }
                            else if (format.NumberDecimalDigits == 2)
                            {
                                return 2;
                            }
                        }
                    }
                    break;

                case FormatType.Percent:
                    // Percent ignores sign patterns and grouping entirely, so any percent format
                    // with 0 or 2 digits gets an id.
                    if (format.PercentDecimalDigits == 0)
                    {
                        return 9;
                    }
                    else if (format.PercentDecimalDigits == 2)
                    {
                        return 10;
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Compares a format code against a fixed list of built-in codes with an exact,
        /// case-sensitive match and returns that code's id, or -1 when none is equal. Escaping or
        /// spacing differences count as different codes. Equals is called on the argument, so it
        /// must not be null. ParseFormat calls this only after assigning a format.
        /// </summary>
        private static int FindBuiltInFormat(string format)
        {
            if (format.Equals("m/d/yyyy"))
            {
                return 14;
            }

            if (format.Equals("d-mmm-yyyy"))
            {
                return 15;
            }

            if (format.Equals("d-mmm"))
            {
                return 16;
            }

            if (format.Equals("mmm-yyyy"))
            {
                return 17;
            }

            if (format.Equals("h:mm AM/PM"))
            {
                return 18;
            }

            if (format.Equals("h:mm:ss AM/PM"))
            {
                return 19;
            }

            if (format.Equals("h:mm"))
            {
                return 20;
            }

            if (format.Equals("h:mm:ss"))
            {
                return 21;
            }

            if (format.Equals("m/d/yyyy h:mm"))
            {
                return 22;
            }

            if (format.Equals("mm:ss"))
            {
                return 45;
            }

            if (format.Equals("[h]:mm:ss"))
            {
                return 46;
            }

            if (format.Equals("mm:ss.0"))
            {
                return 47;
            }

            return -1;
        }
    }
}
