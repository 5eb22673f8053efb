/*
 * Converts between Excel number formats and Spread cell formats, and caches each direction.
 * FromExcelFormat maps a numeric Excel format id to a FormatType and fills matching FMT fields. It
 * uses a fixed switch for known ids and falls back to ExcelFormatParser on the format string for
 * all other ids. FromSpreadFormat asks SpreadFormatParser.ParseFormat for the Excel format string
 * and id of a CellType. Each direction has its own dictionary, filled on the first conversion of a
 * key and only read after that, so a cached result never changes. Context must be set before
 * fraction ids are converted, because those cases log through it.
 */
using System.Collections.Generic;
using FarPoint.Excel;

namespace FarPoint.Com.Excel
{
	internal class ExcelFormatConverter : IContextSupport
	{
		/// <summary>
		/// Maps an Excel format id to the FormatType and FMT produced the first time that id was
		/// converted. The key is the id alone, so a later call with the same id but a different
		/// format string gets the first result, and the new string is ignored.
		/// </summary>
		private Dictionary<int, KeyValuePair<FormatType, FMT>> _excelFormatCache = new Dictionary<int, KeyValuePair<FormatType, FMT>>();
		/// <summary>
		/// Maps a Spread cell type to the Excel format id and format string SpreadFormatParser
		/// produced for it; lookups use the key's own equality and hash.
		/// </summary>
		private Dictionary<CellType, KeyValuePair<int, string>> _spreadFormatCache = new Dictionary<CellType, KeyValuePair<int, string>>();


		/// <summary>
		/// Receives the log messages FromExcelFormat writes for fraction formats; nothing here
		/// assigns it, so a caller must set Context first.
		/// </summary>
		private Context _context;
		public Context Context
		{
			get { return _context; }
			set { _context = value; }
		}

	    /// <summary>
	    /// Returns the FormatType for formatId and writes matching settings into format. Example:
	    /// formatId 4 sets Right 2, fShowSeparator true, bLeadingZero EmptyWhenZero, and Min and
	    /// Max to minus and plus 999999999999. It then returns Number and caches that pair under 4.
	    /// A second call with 4 skips the switch and assigns the cached FMT to format.
	    /// </summary>
	    public FormatType FromExcelFormat(int formatId, string formatStr, ref FMT format)
	    {

	        KeyValuePair<FormatType, FMT> cachedValue;
	        // A cache hit replaces format with the stored value and discards what the caller
	        // passed in. It also logs nothing, so the fraction messages for ids 12 and 13 appear
	        // only on the first conversion per converter.
	        if (_excelFormatCache.TryGetValue(formatId, out cachedValue))
	        {
	            format = cachedValue.Value;
	            return cachedValue.Key;
	        }
	        

	        // Only bLeadingZero, Min and Max are reset before the switch, so every other FMT field
	        // a case doesn't touch keeps the value the caller supplied.
	        FormatType type = FormatType.Undef;

            // Default values for the format
            format.bLeadingZero = LeadingZero.AnyThing;
            // This range applies to every id, and it is already set in format before the parser
            // runs for ids without a case.
            format.Min = -999999999999.0;
            format.Max = 999999999999.0;

	        bool isBuiltIn = true;
	        // Ids 0 to 26, 30 to 33, 37 to 49 and 55 to 58 are built in. The gaps 27 to 29, 34 to
	        // 36 and 50 to 54, plus ids above 58 and negative ids, go to the default branch and
	        // are parsed from formatStr.
	        switch (formatId)
	        {
	            // Undef
	            case 0:
	                type = FormatType.Undef;
	                break;
	            // Number (0)
	            case 1:
	                format.Right = 0;
	                type = FormatType.Number;
	                break;
	            // Number (0.00)
	            case 2:
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                type = FormatType.Number;
	                break;
	            // Number (#,##0)
	            case 3:
	                format.Right = 0;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                type = FormatType.Number;
	                break;
	            // Number (#,##0.00)
	            case 4:
	                format.Right = 2;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                type = FormatType.Number;
	                break;
	            // Currency (0_);(0)
	            case 5:
	                format.Right = 0;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                type = FormatType.Currency;
	                break;
	            // Currency (0_);(0)
	            case 6:
	                format.Right = 0;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                format.fNegRed = true;
	                type = FormatType.Currency;
	                break;
	            // Currency (0.00_);(0.00)
	            case 7:
	                format.Right = 2;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                type = FormatType.Currency;
	                break;
	            // Currency (0.00_);(0.00)
	            case 8:
	                format.Right = 2;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                format.fNegRed = true;
	                type = FormatType.Currency;
	                break;
	            // Percent (0%)
	            case 9:
	                type = FormatType.Percent;
	                format.Right = 0;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                break;
	            // Percent (0.00%)
	            case 10:
	                type = FormatType.Percent;
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                break;
	            // Scientific (0.00E+00)
	            case 11:
	                type = FormatType.Scientific;
	                format.Right = 2;
	                break;
	            // Fraction (# ?/?)
	            case 12:
	                type = FormatType.Number;
	                format.Right = 5;
	                // The fraction layout is mapped to a plain Number with 5 decimal places, and
	                // the substitution is logged with the Excel pattern as its argument; this
	                // reads Context, which must be non-null.
	                this.Context.AppendLog(null, null, Resources.LOG_FORMATFRACTION, new object[] { @"# ?/?" });
	                break;
	            // Fraction (# ??/??)
	            case 13:
	                type = FormatType.Number;
	                // Same substitution, with 9 decimal places for the two-digit fraction pattern.
	                format.Right = 9;
	                this.Context.AppendLog(null, null, Resources.LOG_FORMATFRACTION, new object[] { @"# ??/??" });
	                break;
	            // Date (19/05/01)
	            case 14:
	                // nFormat picks the date layout by code, and the codes are used as given.
	                // Every built-in date id clears bSpin.
	                format.Date.bCentury = true;
	                format.Date.cSeparator = '/';
	                format.Date.bSpin = false;
	                format.Date.nFormat = 102;
	                type = FormatType.Date;
	                break;
	            // Date (94-05-01)
	            case 15:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '-';
	                format.Date.nFormat = 100;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Date (01-May)
	            case 16:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '-';
	                format.Date.nFormat = 105;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Date (01-05)
	            case 17:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '-';
	                format.Date.nFormat = 104;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Time (6:15 PM)
	            case 18:
	                // Time cases set only the fields they name. For id 18, b24Hour and bSeconds
	                // keep the caller's incoming values, so the result shows seconds or 24-hour
	                // time only if the incoming format already had those flags.
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Time (6:15:53 PM)
	            case 19:
	                format.Time.bSeconds = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Time (18:15)
	            case 20:
	                format.Time.b24Hour = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Time (18:15:53)
	            case 21:
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Date (94-05-01)
	            case 22:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '/';
	                format.Date.nFormat = 102;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Currency ($#,##0_);(0)
	            case 23:
	                // Gives the same FMT settings as id 5; Currency.szCurrency is left as the
	                // caller supplied it.
	                format.Right = 0;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                type = FormatType.Currency;
	                break;
	            // Currency ($#,##0_);[Red](0)
	            case 24:
	                format.Right = 0;
	                format.fShowSeparator = true;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.bNegStyle = 1;
	                format.fNegRed = true;
	                type = FormatType.Currency;
	                break;
	            // Currency (0.00_);(0.00)
	            // Currency 0.00_);(0.00)
	            case 25:
	            // Ids 25 and 26 share one body and are the only built-in ids that set a currency
	            // symbol. bLeadingZero keeps the default AnyThing because this body doesn't change
	            // it.
	            case 26:
	                format.Right = 2;
	                format.fShowSeparator = true;
	                format.fNegRed = true;
	                format.bNegStyle = 1;
	                format.Currency.szCurrency = "$";
	                type = FormatType.Currency;
	                break;
	            // Date (95-4-1)
	            case 30:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '/';
	                format.Date.nFormat = 102;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Date (95年4月1日)
	            case 31:
	                format.Date.bCentury = true;
	                format.Date.cSeparator = '?';
	                format.Date.nFormat = 103;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // Time (14时56分)
	            case 32:
	                format.Time.cSeparator = '?';
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = false;
	                type = FormatType.Time;
	                break;
	            // Time (14时56分34秒)
	            case 33:
	                format.Time.cSeparator = '?';
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = true;
	                type = FormatType.Time;
	                break;
	            // Number 0.00_ 
	            // Number #,##0_ 
	            // Number #,##0.00_ 
	            case 37:
	                // Ids 37 through 41 and 43 are the built-in Number formats with bNegStyle 1.
	                // They differ only in Right (0 or 2) and in whether fNegRed is set.
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                format.Right = 0;
	                type = FormatType.Number;
	                format.bNegStyle = 1;
	                break;
	            // Number 0.00_);[Red] 
	            // Number #,##0_);[Red]
	            // Number #,##0.00_);[Red] 
	            case 38:
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                format.Right = 0;
	                format.fNegRed = true;
	                type = FormatType.Number;
	                format.bNegStyle = 1;
	                break;
	            // Number 0.00_) 
	            // Number #,##0.00_) 
	            // Number #,##0.00_)
	            case 39:
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                type = FormatType.Number;
	                format.bNegStyle = 1;
	                break;
	            // Unknown attribute 0.00
	            case 40:
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                format.fNegRed = true;
	                type = FormatType.Number;
	                format.bNegStyle = 1;
	                break;
	            // Unknown attribute 0
	            case 41:
	                format.Right = 0;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                type = FormatType.Number;
	                format.bNegStyle = 1;
	                break;
	            // Unknown attribute 0
	            case 42:
	                format.Right = 0;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                // Ids 42 and 44 are the only cases that set bNegStyle 15; both return
	                // Currency, with 0 or 2 decimals.
	                format.bNegStyle = 15;
	                type = FormatType.Currency;
	                break;
	            // Unknown attribute 0
	            case 43:
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                format.bNegStyle = 1;
	                type = FormatType.Number;
	                break;
	            // Unknown attribute 0.00
	            case 44:
	                format.Right = 2;
	                format.bLeadingZero = LeadingZero.EmptyWhenZero;
	                format.fShowSeparator = true;
	                format.bNegStyle = 15;
	                type = FormatType.Currency;
	                break;
	            // Time 36:34:56
	            case 45:
	                // Ids 45, 46 and 47 produce identical settings: 24-hour time with seconds and
	                // a colon separator.
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Time 0:34:56
	            case 46:
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Time 10:33
	            case 47:
	                format.Time.b24Hour = true;
	                format.Time.bSeconds = true;
	                format.Time.cSeparator = ':';
	                type = FormatType.Time;
	                break;
	            // Scientific 0E+00
	            case 48:
	                type = FormatType.Scientific;
	                format.Right = 1;
	                break;
	            // Text @
	            case 49:
	                // Text format changes only the type, so format keeps the default range and the
	                // caller's other fields.
	                type = FormatType.String;
	                break;
	            // ce-yyyy年m月d日
	            case 55:
	                format.Date.bCentury = true;
	                format.Date.cSeparator = '?';
	                format.Date.nFormat = 104;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // ce-yyyy年m月
	            case 56:
	                format.Date.bCentury = true;
	                format.Date.cSeparator = '?';
	                format.Date.nFormat = 105;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // ce-m月d日
	            case 57:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '?';
	                format.Date.nFormat = 106;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;
	            // ce-m/d
	            case 58:
	                format.Date.bCentury = false;
	                format.Date.cSeparator = '?';
	                format.Date.nFormat = 108;
	                format.Date.bSpin = false;
	                type = FormatType.Date;
	                break;

	            default:
	                isBuiltIn = false;
	                break;
	        }
	        if (!isBuiltIn)
	        {
	            // A new parser is built on each call and given this converter. PreParse runs
	            // first, and Parse runs only when PreParse returns false; each reports the type
	            // through its out parameter.
	            ExcelFormatParser parser = new ExcelFormatParser(this);
	            if (!parser.PreParse(formatStr, ref format, out type))
	            {
	                parser.Parse(formatStr, ref format, out type);
	            }
	        }

	        // Stores the result under the id, whether it came from the switch or the parser.
	        // Because TryGetValue was checked first, Add meets no duplicate key when calls are not
	        // concurrent.
	        _excelFormatCache.Add(formatId, new KeyValuePair<FormatType, FMT>(type, format));
	        return type;
	    }

	    /// <summary>
	    /// Returns the Excel format string for cellType and reports its Excel format id through
	    /// excelFormatID. The first conversion of a cellType goes to
	    /// SpreadFormatParser.ParseFormat, and later ones come from the cache.
	    /// </summary>
	    public string FromSpreadFormat(CellType cellType, out int excelFormatID)
	    {
	        KeyValuePair<int, string> cachedValue;
	        if (_spreadFormatCache.TryGetValue(cellType, out cachedValue))
	        {
	            excelFormatID = cachedValue.Key;
	            return cachedValue.Value;
	        }
	        else
	        {
	            // The id and the string are cached together, so a cache hit always returns the id
	            // that was produced with that string.
	            string formatValue = SpreadFormatParser.ParseFormat(cellType, out excelFormatID);
	            _spreadFormatCache.Add(cellType, new KeyValuePair<int, string>(excelFormatID, formatValue));
	            return formatValue;
	        }
        }
    }
}
