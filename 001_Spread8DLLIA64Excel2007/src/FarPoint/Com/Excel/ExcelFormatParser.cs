/*
 * Converts an Excel number-format string into the FMT settings and FormatType used by the owning
 * converter, and logs through that owner whatever it cannot map. Parse walks the string once. It
 * turns each character into a Token by its position in tokens and updates instance fields: digit
 * counts, date and time part counts, a list of literal texts, and the order in which number,
 * currency, sign, space and percent parts first appear in the first section and in the later ones.
 * After the scan, a single pass picks date, time, currency, percent, number or scientific from
 * those fields and fills format. PreParse separately matches whole fraction formats exactly. No
 * code here clears the scan fields, so a second Parse on the same instance starts from the first
 * call's state.
 */
using System;
using System.Collections.Generic;

namespace FarPoint.Com.Excel
{
    #region class ExcelFormatParser

    /// <summary>
    /// Parser for converting Excel IDataFormat to SpreadForm
    /// </summary>
    class ExcelFormatParser
    {
        /// <summary>
        /// Parse casts each character's position in this string straight to Token, so Token's
        /// numeric values must follow this order. A character absent from the string gives -1 from
        /// IndexOf; unless Token defines that value, it goes to the digit, space and default cases
        /// instead.
        /// </summary>
        private const string tokens = "0#.%,:/-+$()\\\"Ee;cdwmqyhnstAa[]_*@?";

        /// <summary>
        /// Marked Flags so ParseContextFormat can OR several comparison characters together:
        /// Equals|LessThan stands for &lt;= and Equals|GreaterThan for &gt;=. NegRed and
        /// TimeSpanFormat make a bracket count as met only when each is the sole flag present.
        /// </summary>
        [Flags]
        private enum ContextFormatAction
        {
            UnSet = 0x00,
            Equals = 0x01,
            LessThan	= 0x02,
            GreaterThan	= 0x04,
            NegRed		= 0x08,
            TimeSpanFormat	= 0x10
        };

        /// <summary>
        /// The whole-string fraction formats PreParse recognises. The denominator after the slash
        /// decides how many decimal places the value gets, and PreParse refers to the entries by
        /// index, so their order matters.
        /// </summary>
        private static string[] FractionFormats = 
        {
            "#\\ ?/2",
            "#\\ ?/8",
            "#\\ ?/4",
            "#\\ ?/16",
            "#\\ ?/10",
            "#\\ ?/100",
        };

        /// <summary>
        /// The kinds of part a number section is built from. They are recorded in order of first
        /// appearance, and the final pass compares those sequences to pick positive and negative
        /// display styles. UnSet is zero, so a new array reads as four empty slots.
        /// </summary>
        private enum NumberMembers
        {
            UnSet	= 0x00,
            Number  = 0x01,
            Currency= 0x02,
            Negative= 0x03,
            Space   = 0x04,
            Percent = 0x05,
        }

        /// <summary>
        /// Supplies the Context whose AppendLog receives notes on invalid, ignored, fraction and
        /// unsupported formats.
        /// </summary>
        private readonly ExcelFormatConverter _owner;

        /// <summary>
        /// Set by tokens and brackets that have no counterpart. If it is set when the scan ends,
        /// the final pass leaves type as Undef and Parse logs the whole string as unsupported.
        /// </summary>
        private bool isNotSupported;

        // section
        private bool multiSections;

        // number
        private bool isDecimal;
        /// <summary>
        /// Set only by a percent sign in the first section. It selects the Percent branch, which is
        /// checked after currency.
        /// </summary>
        private bool isPercent;
        /// <summary>
        /// Set by a thousands comma in any section. It becomes fShowSeparator, and on its own it is
        /// enough to choose the plain number branch.
        /// </summary>
        private bool isSeparator;

        // date
        private bool isTimeSep;
        /// <summary>
        /// Set by the date separator token and by a minus after a date part. It also signals that a
        /// fraction's slash has been read: denominator digits are taken only while both this and
        /// isFraction are set, and the first one taken clears it.
        /// </summary>
        private bool isDateSep;

        // currency
        private bool isCurrency;

        /// <summary>
        /// Set by the Fraction token. It lets denominator digits set Right, and it makes Parse log
        /// the fraction note when the result is Number.
        /// </summary>
        private bool isFraction;

        // negparen
        private bool isNegParen;

        /// <summary>
        /// Optional digit places (PlaceHolder tokens) in the first section, counted before and
        /// after the decimal point.
        /// </summary>
        private int digitsLeft;
        private int digitsRight;

        /// <summary>
        /// Forced digit places (Zero tokens) in the first section. Right is forced plus optional
        /// when any optional right digits exist, and forced alone otherwise: "0.0#" gives 1 + 1 =
        /// 2. Any forced left digit sets bLeadingZero to Available.
        /// </summary>
        private int digitsLeftForce;
        private int digitsRightForce;

        /// <summary>
        /// Each counts how many times its date token appears, so "yyyy" gives year 4 and "yy" gives
        /// 2; the final pass turns those into bCentury.
        /// </summary>
        private int day;
        private int month;
        private int year;
        /// <summary>
        /// Index into literals of the text to use as the currency symbol. It is taken as
        /// literals.Count just before that text is appended.
        /// </summary>
        private int currencyPos;

        /// <summary>
        /// Part order for the first section; negNumberFormat holds the order for the section after
        /// the first semicolon. Each member is written once, at the next free slot.
        /// </summary>
        private NumberMembers[] numberFormat = new NumberMembers[4];
        private NumberMembers[] negNumberFormat = new NumberMembers[4];

        /// <summary>
        /// One char list per literal character, quoted string or bracketed symbol met during the
        /// scan. The first entry's first character becomes the date or time separator, and
        /// currencyPos picks the currency symbol among them.
        /// </summary>
        private List<List<char>> literals = new List<List<char>>();

        /// <summary>
        /// Next free slot in numberFormat and negNumberFormat; each advances only when a new member
        /// is stored.
        /// </summary>
        private int numberFormatPos;
        private int negNumberFormatPos;
        private bool isPositive;
        /// <summary>
        /// Forced right digits counted before the exponent, capped at 13; this becomes Right for
        /// Scientific.
        /// </summary>
        private int sciDecimal;
        private bool isScientific;
        /// <summary>
        /// Counts of hour, minute and second tokens; the final pass accepts up to 2 hour tokens
        /// with 1 or 2 minute tokens as a time.
        /// </summary>
        private int hour;
        private int minute;
        private int second;
        /// <summary>
        /// Counts CompTime tokens. A time without the accepted hour and minute counts stays Time
        /// only when this is exactly 5, with no time fields set.
        /// </summary>
        private int compTime;
        /// <summary>
        /// Set by either AmPm token; without it the time gets b24Hour.
        /// </summary>
        private bool is12Hour;
        /// <summary>
        /// First-seen order of date parts as decimal digits: 1 for day, 2 for month, 3 for year.
        /// Day, then month, then year gives 123; month, day, year gives 213.
        /// </summary>
        private int order;
        private bool currencySymbolFirst;
        // the next quoted text is the currency symbol: a [$] without one stands before it
        private bool isSymbolText;

        /// <summary>
        /// Keeps the owner only for its logging context; all scan state starts at the field
        /// initialisers.
        /// </summary>
        public ExcelFormatParser( ExcelFormatConverter owner )
        {
            _owner = owner;
        }

        /// <summary>
        /// Compares the whole string, exactly and case-sensitively, with FractionFormats. On a
        /// match, type becomes Number and format.Right gets the places for that denominator: 1 for
        /// /2, 2 for /4 and /10, 3 for /8 and /100, 5 for /16. The method then returns true. Any
        /// other string returns false, leaves type Undef and leaves format unchanged. It reads and
        /// writes none of the scan fields.
        /// </summary>
        public bool PreParse( string formatStr, ref FMT format, out FormatType type )
        {
            bool re = false;
            type = FormatType.Undef;
            if( formatStr == FractionFormats[0] )
            {
                type = FormatType.Number;
                format.Right = 1;
                re = true;
            }
            else if( formatStr == FractionFormats[1] )
            {
                type = FormatType.Number;
                format.Right = 3;
                re = true;
            }
            else if( formatStr == FractionFormats[2] )
            {
                type = FormatType.Number;
                format.Right = 2;
                re = true;
            }
            else if( formatStr == FractionFormats[3] )
            {
                type = FormatType.Number;
                format.Right = 5;
                re = true;
            }
            else if( formatStr == FractionFormats[4] )
            {
                type = FormatType.Number;
                format.Right = 2;
                re = true;
            }
            else if( formatStr == FractionFormats[5] )
            {
                type = FormatType.Number;
                format.Right = 3;
                re = true;
            }
            return re;
        }

        /// <summary>
        /// Scans formatStr and writes the chosen FormatType to type and the matching settings into
        /// format. Fields it does not reach keep the values the caller passed in.
        /// </summary>
        public bool Parse( string formatStr, ref FMT format, out FormatType type )
        {
            // Nothing in Parse sets re to true, so it returns false; the result lies in type and
            // format.
            bool re = false;
            type    = FormatType.Undef;
            // Runs before the empty check, so null or empty input still leaves bLeadingZero Always
            // and type Undef.
            format.bLeadingZero = LeadingZero.Always;
            if( formatStr == null || formatStr.Length == 0 )
                return re;

            // Cases move i forward to consume characters they have read, and a second semicolon
            // sets i to len to end the scan.
            int		len = formatStr.Length;
            string	str = formatStr;
            for( int i = 0; i < len; ++i )
            {
                Token token;

                // A character outside tokens gets index -1; the cast then fails IsDefined unless
                // Token defines -1.
                int tokenIndex = tokens.IndexOf( str[i] );
                if( Enum.IsDefined( typeof ( Token ), (Token)tokenIndex ) )
                {
                    token = (Token)tokenIndex;
                }
                else
                {
                    // Digits other than 0 are not tokens. Only 1, 2, 4 and 8 mean anything, and
                    // only as fraction denominators; continue skips the token switch below.
                    switch( str[i] )
                    {
                        // After a fraction's slash, a denominator of 2 gives one decimal place, 4
                        // gives two and 8 gives three; outside a fraction these digits are dropped
                        // silently.
                        case '2':
                            if( isFraction && isDateSep )
                            {
                                isDateSep    = false;
                                type    = FormatType.Number;
                                format.Right = 1;
                            }
                            continue;

                        case '4':
                            if( isFraction && isDateSep )
                            {
                                isDateSep    = false;
                                type    = FormatType.Number;
                                format.Right = 2;
                            }
                            continue;

                        case '8':
                            if( isFraction && isDateSep )
                            {
                                isDateSep    = false;
                                type    = FormatType.Number;
                                format.Right = 3;
                            }
                            continue;

                        // A 1 reads ahead for the rest of the denominator: "10" consumes the 0 and
                        // gives Right 2, "100" consumes both zeros and gives Right 3, and "16"
                        // consumes the 6 and switches type to Float with Right 5.
                        case '1':	// 10 or 16
                            if( isFraction && isDateSep )
                            {
                                isDateSep = false;
                                if( formatStr.Length > i + 1 && formatStr[i + 1] == '0' )
                                {
                                    ++i;
                                    type = FormatType.Number;
                                    if( formatStr.Length > i + 1 && formatStr[i + 1] == '0' )
                                    {
                                        ++i;
                                        format.Right = 3;
                                    }
                                    else
                                        format.Right = 2;
                                }
                                else if( formatStr.Length > i + 1 && formatStr[i + 1] == '6' )
                                {
                                    ++i;
                                    type = FormatType.Float;
                                    format.Right = 5;
                                }
                            }
                            continue;

                        // A bare space becomes a Space part in whichever section is being read; it
                        // is not kept as a literal.
                        case ' ':
                            if( multiSections )
                                SetNegNumberFormatElement( NumberMembers.Space );
                            else
                                SetNumberFormatElement( NumberMembers.Space );
                            continue;

                        // Any other character, such as 3 or a letter missing from tokens, is
                        // logged as invalid and skipped.
                        default:
                            _owner.Context.AppendLog(
                                null, null, Resources.LOG_INVALIDTOKEN, str[i] );
                            continue;
                    }
                }

                switch( token )
                {
                    // These tokens have no effect on the result and are passed over.
                    case Token.LClParen:
                    case Token.ClBracket:
                        break;

                    // In the first section each zero counts as a forced digit on its side of the
                    // decimal point; in later sections it only records a Number part, so digit
                    // counts always come from the first section.
                    case Token.Zero:
                        if( multiSections )
                            SetNegNumberFormatElement( NumberMembers.Number );
                        else
                        {
                            if( isDecimal == false )
                                ++digitsLeftForce;
                            else
                                ++digitsRightForce;
                            SetNumberFormatElement( NumberMembers.Number );
                        }
                        break;

                    // Same as Zero but counts optional digits: "#,##0.##" gives digitsLeft 3,
                    // digitsLeftForce 1 and digitsRight 2.
                    case Token.PlaceHolder:
                        if( multiSections )
                            SetNegNumberFormatElement( NumberMembers.Number );
                        else
                        {
                            if( isDecimal == false )
                                ++digitsLeft;
                            else
                                ++digitsRight;
                            SetNumberFormatElement( NumberMembers.Number );
                        }
                        break;

                    // Only the first section's point sets isDecimal, so later sections cannot move
                    // digits to the right-hand counts. Elsewhere the point is just part of the
                    // Number.
                    case Token.Decimal:
                        if( multiSections )
                        {
                            SetNegNumberFormatElement( NumberMembers.Number );
                        }
                        else
                        {
                            isDecimal = true;
                            SetNumberFormatElement( NumberMembers.Number );
                        }
                        break;

                    // In a later section the percent sign only shapes the negative pattern;
                    // isPercent comes from the first section alone.
                    case Token.Percent:
                        if( multiSections )
                        {
                            SetNegNumberFormatElement( NumberMembers.Percent );
                        }
                        else
                        {
                            SetNumberFormatElement( NumberMembers.Percent );
                            this.isPercent = true;
                        }
                        break;

                    // When this comma is followed by another comma and then a decimal point, both
                    // the second comma and the point are consumed here, so that point never sets
                    // isDecimal.
                    case Token.Thousands:
                        this.isSeparator = true;
                        if( str.Length > i + 1 && str[i + 1] == ',' )
                        {
                            if( i == len ) i++;
                            else if( str.Length > i + 2 && str[i + 2] == '.' )
                                i += 2;
                        }
                        break;

                    // Marks that a time separator was seen; afterwards the MonthMinute token
                    // counts as minutes.
                    case Token.TimeSep:
                        this.isTimeSep = true;
                        break;

                    // Also the fraction slash: a Fraction token clears this flag, and the slash
                    // after it sets it again, so the denominator digits can be read.
                    case Token.DataSep:
                        this.isDateSep = true;
                        break;

                    // A minus after any date part acts as a date separator and is kept as the
                    // literal "-", which the date branch then uses as cSeparator. Otherwise it is
                    // a Negative part in later sections and is ignored in the first.
                    case Token.LMinus:
                        if( day > 0 || month > 0 || year > 0 )
                        {
                            isDateSep = true;
                            List<char> literal = new List<char>();
                            literal.Add( '-' );
                            literals.Add( literal );
                        }
                        else if( multiSections )
                            SetNegNumberFormatElement( NumberMembers.Negative );
                        break;

                    // A plus sign has no counterpart, so the whole format becomes unsupported.
                    case Token.LPlus:
                        isNotSupported = true;
                        break;

                    // A bare currency token adds a Currency part without a literal, so currencyPos
                    // is not moved here.
                    case Token.LDollar:
                        if( multiSections )
                            SetNegNumberFormatElement( NumberMembers.Currency );
                        else
                        {
                            isCurrency = true;
                            SetNumberFormatElement( NumberMembers.Currency );
                        }
                        break;

                    // Parentheses count only in a later section, where they select the
                    // parenthesised negative styles.
                    case Token.LOpParen:
                        if( multiSections )
                        {
                            isNegParen = true;
                        }
                        break;

                    // The character after this token is consumed and read as literal text; the
                    // code reads it without a length check, so it must exist.
                    case Token.Literal:
                        ++i;
                        if( multiSections && str[i] == '(' )
                        {
                            isNegParen = true;
                        }
                        else
                        {
                            if( str[i] == '-' )
                            {
                                if( multiSections )
                                    SetNegNumberFormatElement( NumberMembers.Negative );
                                else
                                {
                                    List<char> literal = new List<char>();
                                    literal.Add( str[i] );
                                    literals.Add( literal );
                                }
                            }
                            else if( str[i] == ' ' )
                            {
                                if( multiSections )
                                    SetNegNumberFormatElement( NumberMembers.Space );
                                else
                                    SetNumberFormatElement( NumberMembers.Space );
                                // A literal space only records a Space part; it is neither stored
                                // in literals nor checked as a currency symbol.
                                break;
                            }
                            else
                            {
                                List<char> literal = new List<char>();
                                literal.Add( str[i] );
                                literals.Add( literal );
                            }
                            // A literal dollar, backslash or either yen sign marks currency, and
                            // currencyPos points at the literal just appended. A literal minus in
                            // a later section appends nothing, so this check fails for it.
                            if( str[i] == '$' || str[i] == '\\' || str[i] == '\xa5' || str[i] == '\xffe5' )
                            {
                                if( multiSections )
                                    SetNegNumberFormatElement( NumberMembers.Currency );
                                else
                                    SetNumberFormatElement( NumberMembers.Currency );
                                currencyPos = literals.Count - 1;
                                isCurrency = true;
                            }
                        }
                        break;

                    // Collects quoted text up to the closing quote or the end of the string; i is
                    // left on the closing quote, so the loop's ++i steps past it.
                    case Token.String:
                        ++i;
                        List<char> text = new List<char>();
                        for( ; i < len; ++i )
                        {
                            if( str[i] == '\"' )
                                break;

                            // Any currency character inside the quotes makes the whole quoted text
                            // the currency symbol, for example a quoted "US$".
                            if( str[i] == '$' || str[i] == '\\' || str[i] == '\xa5' || str[i] == '\xffe5' )
                            {
                                isSymbolText = true;
                            }
                            text.Add( str[i] );
                        }
                        // isSymbolText may also be set by an empty [$] bracket before the quotes,
                        // which makes the next quoted text the symbol even without a currency
                        // character. Either way the flag is consumed here.
                        if( isSymbolText )
                        {
                            if( multiSections )
                                SetNegNumberFormatElement( NumberMembers.Currency );
                            else
                                SetNumberFormatElement( NumberMembers.Currency );
                            // The text is appended just below, so literals.Count taken now becomes
                            // its index; a symbol-bearing text is never empty, so it is always
                            // appended.
                            currencyPos = literals.Count;
                            isCurrency = true;
                            isSymbolText = false;
                        }
                        else if( multiSections )
                        {
                            // a minus or a space in quotes stands as one written bare: "- "0.00
                            foreach( char c in text )
                            {
                                if( c == '-' )
                                    SetNegNumberFormatElement( NumberMembers.Negative );
                                else if( c == ' ' )
                                    SetNegNumberFormatElement( NumberMembers.Space );
                            }
                        }
                        // Empty quotes add no literal, so an empty string never becomes a
                        // separator or a symbol.
                        if( text.Count > 0 )
                            literals.Add( text );
                        break;

                    // E or e counts only when a sign follows it. A plus sets isPositive, and the
                    // sign is consumed. In the first section the type becomes Float for now, and
                    // the final pass reports it as Scientific.
                    case Token.Scientific1:
                    case Token.Scientific2:
                        if( str.Length > i + 1 )
                        {
                            if( str[i + 1] == '+' || str[i + 1] == '-' )
                            {
                                if( str[i + 1] == '+' )
                                    isPositive = true;
                                ++i;
                                if( !multiSections )
                                {
                                    type = FormatType.Float;
                                    // The forced right digits before the exponent become the
                                    // scientific decimals, capped at 13. Both forced counts are
                                    // then reset, so exponent zeros do not add to them: "0.00E+00"
                                    // gives sciDecimal 2.
                                    sciDecimal = System.Math.Min( digitsRightForce, 13 );
                                    digitsRightForce = digitsLeftForce = 0;
                                    isScientific = true;
                                }
                            }
                        }
                        break;
                    // The first semicolon switches recording to negNumberFormat; the second jumps
                    // i to len, so a third or fourth section is never read.
                    case Token.NewSection:
                        if( !multiSections )      
                            multiSections = true;
                        else
                            i = len;
                        break;

                    // Date-time, day-of-week and quarter tokens have no counterpart and make the
                    // format unsupported.
                    case Token.DateTime:
                        isNotSupported = true;
                        break;

                    // The first Day token appends 1 to order; later ones only raise the count.
                    case Token.Day:
                        if( day == 0 ) order = order * 10 + 1;
                        ++day;
                        break;

                    case Token.DayOfWeek:
                        isNotSupported = true;
                        break;

                    // Counts as minutes once an hour or a time separator has been seen, and
                    // otherwise as months. The first month appends 2 to order. "mm:ss" is read as
                    // month 2, and the Second case then corrects it.
                    case Token.MonthMinute:
                        if( hour != 0 || isTimeSep )
                            ++minute;
                        else
                        {
                            if( month == 0 ) order = order * 10 + 2;
                            ++month;
                        }
                        break;

                    case Token.Quarter:
                        isNotSupported = true;
                        break;

                    case Token.Year:
                        if( year == 0 ) order = order * 10 + 3;
                        ++year;
                        break;

                    // Hours are only counted; the count does not affect whether m means minute
                    // once a time separator or hour has been seen.
                    case Token.Hour:
                        ++hour;
                        break;

                    // Seconds with months but no minutes means the m tokens were minutes. For
                    // "mm:ss", month 2 moves to minute 2 and month becomes 0, so the date branch
                    // is skipped.
                    case Token.Second:
                        ++second;
                        if( month != 0 && minute == 0 )
                        {
                            minute = month;
                            month = 0;
                        }
                        break;

                    // Only the exact count of five matters, in the time branch of the final pass.
                    case Token.CompTime:
                        ++compTime;
                        break;

                    // Either AM/PM token turns off the 24-hour setting in the time branch.
                    case Token.AmPm1:
                        is12Hour = true;
                        break;

                    case Token.AmPm2:
                        is12Hour = true;
                        break;

                    // Handles a bracket: a locale or currency [$...], or a colour or condition
                    // such as [Red], [<0] or [h].
                    case Token.OpBracket: // [red] or [<>0]
                        {
                            int value = 0;
                            ContextFormatAction action = ContextFormatAction.UnSet;
                            double previous = 0;
                            int conditionLength = 0;
                            // Reads str[i + 1] and str[i + 2] without a length check, so at least
                            // two characters must follow the bracket, and the loops below need a
                            // closing ] or - to stop.
                            if( str[i + 1] == '$' ) // [$ru-ru]
                            {
                                // An empty [$] marks the next quoted text as the currency symbol,
                                // which the String case picks up.
                                isSymbolText = str[i + 2] == ']';
                                if( multiSections )
                                {
                                    // In a later section only the presence of a symbol matters:
                                    // [$EUR] adds a Currency part, while [$-409] adds nothing.
                                    // Everything up to ] is skipped.
                                    if( str[i + 2] != ']' && str[i + 2] != '-' )   // a symbol stands here: [$EUR], [$€-407]
                                        SetNegNumberFormatElement( NumberMembers.Currency );
                                    while( str[i] != ']' && str[i] != '-' )   //ingnore l-COUNTRY l-unicodeStr may be included
                                        ++i;
                                    while( str[i] != ']' )
                                        ++i;
                                }
                                else
                                {
                                    // In the first section the characters after $ up to a - or ]
                                    // are kept as the symbol, and any locale code after the - is
                                    // skipped.
                                    if( i != 0 )
                                        currencySymbolFirst = false;
                                    currencyPos = literals.Count;

                                    List<char> literal = new List<char>();
                                    i += 2;
                                    while( str[i] != ']' && str[i] != '-' )   //ingnore l-COUNTRY l-unicodeStr may be included
                                    {
                                        literal.Add( str[i++] );
                                    }
                                    while( str[i] != ']' )
                                        ++i;
                                    // currencyPos was set before the symbol was appended, so it
                                    // indexes this literal; a bare locale bracket stores nothing
                                    // and leaves the parts unchanged.
                                    if( literal.Count > 0 )   // a symbol; [$-409] alone names a locale
                                    {
                                        literals.Add( literal );
                                        SetNumberFormatElement( NumberMembers.Currency );
                                        isCurrency = true;
                                    }
                                }
                            }
                            else
                            {
                                // Passes the rest of the string from the bracket onward. value and
                                // conditionLength start at 0 and are built up by the helper.
                                ParseContextFormat( str.Substring( i ), ref value, ref action, ref conditionLength );
                                // previous stays 0, so each comparison asks how zero compares with
                                // the bracket's value: [<0] is not met, while [>=0] and [=0] are.
                                bool conditionMet = false;
                                switch( action )
                                {
                                    case ContextFormatAction.Equals:
                                        if( previous == value )
                                            conditionMet = true;
                                        break;

                                    case ContextFormatAction.LessThan:
                                        if( previous < value )
                                            conditionMet = true;
                                        break;

                                    case ContextFormatAction.Equals | ContextFormatAction.LessThan:
                                        if( previous <= value )
                                            conditionMet = true;
                                        break;

                                    case ContextFormatAction.GreaterThan:
                                        if( previous > value )
                                            conditionMet = true;
                                        break;

                                    case ContextFormatAction.Equals | ContextFormatAction.GreaterThan:
                                        if( previous >= value )
                                            conditionMet = true;
                                        break;

                                    // A red bracket sets fNegRed whichever section it appears in,
                                    // and always counts as met.
                                    case ContextFormatAction.NegRed:
                                        format.fNegRed = true;
                                        conditionMet = true;
                                        break;

                                    // An elapsed-time bracket such as [h] is met and skipped;
                                    // nothing counts it as an hour, so "[h]:mm" reaches the time
                                    // branch with hour 0 and minute 2.
                                    case ContextFormatAction.TimeSpanFormat:
                                        conditionMet = true;
                                        break;

                                    // Contradictory combinations are never met. A bracket with no
                                    // flag, such as a colour other than red, falls past every case
                                    // and is also not met.
                                    case ContextFormatAction.LessThan | ContextFormatAction.GreaterThan:
                                        break;

                                    case ContextFormatAction.Equals | ContextFormatAction.LessThan | ContextFormatAction.GreaterThan:
                                        break;
                                }
                                // An unmet bracket skips to the next semicolon. The loop's ++i
                                // then steps over that semicolon without treating it as a section
                                // break, so the next section is read as if it came first. With no
                                // semicolon left, the format is unsupported.
                                if( !conditionMet )
                                {
                                    while( i < len && str[i] != ';' ) { ++i; }
                                    if( i == len )
                                        isNotSupported = true;
                                }
                                else
                                    i += conditionLength - 1;
                            }
                            break;
                        }
                    // Handles the padding prefixes: the two listed sequences are read as a dollar
                    // symbol, stored as the literal "$", and skipped whole. IndexOf finds the
                    // first occurrence in the whole string, so only that one can match at i; a
                    // repeat later in the string falls to the branches below.
                    case Token.Ignore1:
                        {
                            if( str.IndexOf( "_-\\$* " ) == i )   // for separator
                            {
                                isCurrency = true;
                                List<char> literal = new List<char>();
                                literal.Add( '$' );
                                literals.Add( literal );
                                i += 6;
                            }
                            else if( str.IndexOf( "_-\"US$\"* " ) == i )   // for separator
                            {
                                isCurrency = true;
                                List<char> literal = new List<char>();
                                literal.Add( '$' );
                                literals.Add( literal );
                                i += 9;
                            }
                            else if( multiSections )
                            {
                                SetNegNumberFormatElement( NumberMembers.Space );
                            }
                            else
                            {
                                // In the first section a padding mark records a Space, is logged
                                // as ignored, and also consumes the character after it, whose
                                // width it stands for.
                                SetNumberFormatElement( NumberMembers.Space );

                                _owner.Context.AppendLog(
                                    null,
                                    null,
                                    Resources.LOG_IGNOREDTOKEN,
                                    str[i] );
                                i += 1;
                            }
                        }
                        break;

                    // These tokens are logged as ignored and change nothing else.
                    case Token.Ignore2:
                        _owner.Context.AppendLog(
                            null, null, Resources.LOG_IGNOREDTOKEN, str[i] );
                        break;

                    case Token.Ignore3:
                        _owner.Context.AppendLog(
                            null, null, Resources.LOG_IGNOREDTOKEN, str[i] );
                        break;

                    // A fraction starts as Number with 9 decimal places. It clears isDateSep so
                    // that only the slash that follows sets it, and a denominator of 1, 2, 4, 8,
                    // 10, 16 or 100 then narrows Right.
                    case Token.Fraction:
                        isFraction = true;
                        isDateSep = false;
                        type = FormatType.Number;
                        format.Right = 9;
                        break;

                    // Any Token value without a case here stops Parse with
                    // ArgumentOutOfRangeException.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // The loop body runs once; each break leaves the decision with type and format as set
            // so far. If the date or time branches set isNotSupported, type no longer changes,
            // because this check has already run.
            for( ; ; ) // never loop
            {
                if( isNotSupported )
                {
                    type = FormatType.Undef;
                    break;
                }

                // Any date part makes the result a Date. The part counts and order then choose
                // nFormat, and combinations that no branch accepts mark the format unsupported and
                // fall back to 102.
                if( year != 0 || month != 0 || day != 0 )
                {
                    type = FormatType.Date;
                    // One-letter day and month with a longer year map order to nFormat: 123 gives
                    // 101, 213 gives 102 and 321 gives 103. "m/d/yyyy" is month, then day, then
                    // year, so order 213 and nFormat 102.
                    if( month == 1 && day == 1 && year > 1 )
                    {
                        switch( order )
                        {
                            case 123:
                                format.Date.nFormat = 101;
                                break;
                            case 213:
                                format.Date.nFormat = 102;
                                break;
                            case 321:
                                format.Date.nFormat = 103;
                                break;
                            default:
                                isNotSupported = true;
                                format.Date.nFormat = 102;
                                break;
                        }
                    }
                    else if( ( month == 1 || month == 2 ) &&
                        (day == 1 || day == 2) && year > 1 )
                    {
                        // Same mapping for two-letter day or month: "dd/mm/yyyy" has order 123 and
                        // gives 101.
                        switch( order )
                        {
                            case 123:
                                format.Date.nFormat = 101;
                                break;
                            case 213:
                                format.Date.nFormat = 102;
                                break;
                            case 321:
                                format.Date.nFormat = 103;
                                break;
                            default:
                                isNotSupported = true;
                                format.Date.nFormat = 102;
                                break;
                        }
                    }
                    else if( month == 3 && day == 1 && year > 1 &&
                        order == 123 )
                    {
                        // Three month letters, with day first and then year, as in "d mmm yyyy",
                        // give 100.
                        format.Date.nFormat = 100;
                    }
                    else if( month == 3 && (day == 1 || day == 2) && year > 1 &&
                        order == 123 )
                    {
                        format.Date.nFormat = 100;
                    }
                    else if( month != 0 && day != 0 && year == 0 )
                    {
                        // Month and day without a year, as in "m/d", give 105.
                        format.Date.nFormat = 105;
                    }
                    else if( year != 0 && month != 0 && day == 0 )
                    {
                        // Year and month without a day, as in "mmm-yy", give 104; there the minus
                        // was stored as a literal and becomes the separator below.
                        format.Date.nFormat = 104;
                    }
                    else
                    {
                        isNotSupported = true;
                        format.Date.nFormat = 102;
                    }

                    // Only counts of exactly 2 or 4 set bCentury; other year counts leave it as
                    // passed in.
                    if( year == 2 )
                    {
                        format.Date.bCentury = false;
                    }
                    else if( year == 4 )
                    {
                        format.Date.bCentury = true;
                    }

                    // The first literal wins even if it was not written between date parts.
                    // Without one, a seen separator gives '/', and otherwise cSeparator stays as
                    // passed in.
                    if( literals.Count > 0 )
                    {
                        format.Date.cSeparator = literals[0][0];
                    }
                    else if( isDateSep )
                    {
                        format.Date.cSeparator = '/';
                    }
                }
                else if( hour != 0 || minute != 0 || second != 0 || compTime != 0 )
                {
                    // Accepts up to two hour tokens with one or two minute tokens. "hh:mm:ss"
                    // gives hour 2, minute 2 and second 2, so bSeconds is set and the separator is
                    // ':'.
                    type = FormatType.Time;
                    if( ( hour == 0 || hour == 1 || hour == 2 ) &&
                        ( minute == 1 || minute == 2 ) )
                    {
                        if( second != 0 )
                        {
                            format.Time.bSeconds = true;
                        }
                        if( literals.Count > 0 )
                        {
                            format.Time.cSeparator = literals[0][0];
                        }
                        else if( isTimeSep && !format.Time.cSeparator.HasValue )
                        {
                            // The ':' default applies only when no separator is already set on
                            // format and no literal was recorded.
                            format.Time.cSeparator = ':';
                        }
                        if( is12Hour )
                        {
                        }
                        else
                        {
                            // Without an AM/PM token the time is 24-hour; with one, b24Hour is
                            // left as passed in.
                            format.Time.b24Hour = true;
                        }
                    }
                    else if( compTime != 5 )
                    {
                        // Other time shapes, unless there are exactly five CompTime tokens, are
                        // unsupported and reported as Number.
                        isNotSupported = true;
                        type = FormatType.Number;
                    }
                }
                else
                {
                    // Currency is checked before percent, so a format with both a symbol and a
                    // percent sign becomes Currency.
                    if( isCurrency )
                    {
                        type = FormatType.Currency;
                        // Only the first section's digit counts decide Right and leading zeros:
                        // "$#,##0.00" has two forced right digits and gives Right 2. With no right
                        // digits, Right keeps its incoming value.
                        if( digitsRightForce != 0 && digitsRight == 0 )
                            format.Right = digitsRightForce;
                        else if( digitsRight != 0 )
                            format.Right = digitsRightForce + digitsRight;

                        if( digitsLeftForce != 0 )
                        {
                            format.bLeadingZero = LeadingZero.Available;
                        }
                        // Currency, percent and plain numbers share the range of
                        // ±9.9999999999999E+11.
                        format.Max = 9.9999999999999E+11;
                        format.Min = -9.9999999999999E+11;
                        format.fShowSeparator = isSeparator;

                        // When currencyPos indexes an existing literal, its characters become
                        // szCurrency; otherwise szCurrency keeps its incoming value.
                        if( currencyPos < literals.Count )
                        {
                            char[] cur = literals[currencyPos].ToArray();

                            if( multiSections )
                            {
                                format.Currency.szCurrency = new string( cur );
                            }
                            else
                            {
                                format.Currency.szCurrency = new string( cur );

                            }
                        }

                        {
                            // A leading Space is dropped by shifting the parts left one place, so
                            // the patterns below match on the first non-space part.
                            if( numberFormat[0] == NumberMembers.Space )
                            {
                                numberFormat[0] = numberFormat[1];
                                numberFormat[1] = numberFormat[2];
                                numberFormat[2] = numberFormat[3];
                            }
                            // Currency then Number gives bPosStyle 1, with a space between them 3;
                            // Number then Currency gives 2, with a space 4. "$#,##0.00" records
                            // Currency, Number and gives 1; other orders leave bPosStyle
                            // unchanged.
                            if( numberFormat[0] == NumberMembers.Currency )
                            {
                                if( numberFormat[1] == NumberMembers.Number )
                                {
                                    format.Currency.bPosStyle = 1;
                                }
                                else if( numberFormat[1] == NumberMembers.Space && numberFormat[2] == NumberMembers.Number )
                                {
                                    format.Currency.bPosStyle = 3;
                                }
                            }
                            else if( numberFormat[0] == NumberMembers.Number )
                            {
                                if( numberFormat[1] == NumberMembers.Currency )
                                {
                                    format.Currency.bPosStyle = 2;
                                }
                                else if( numberFormat[1] == NumberMembers.Space && numberFormat[2] == NumberMembers.Currency )
                                {
                                    format.Currency.bPosStyle = 4;
                                }
                            }
                        }
                        {
                            // Same leading-space shift for the negative section's parts.
                            if( negNumberFormat[0] == NumberMembers.Space )
                            {
                                negNumberFormat[0] = negNumberFormat[1];
                                negNumberFormat[1] = negNumberFormat[2];
                                negNumberFormat[2] = negNumberFormat[3];
                            }
                            // Maps the negative section's parts to bNegStyle. With C for Currency,
                            // N for Number, M for Negative, S for Space: NCM 8, NC 5 in
                            // parentheses else 6, NMC 7, NMSC 14, NSCM 11, NSC 16 or 9, CNM 4, CN
                            // 1 or 2, CMN 3, CSNM 12, CSN 15 or 10, CSMN 13, MNC 6, MNSC 9, MCN 2,
                            // MCSN 10. "($#,##0.00)" gives CN with parentheses, so 1. Other
                            // sequences starting with N, C or M leave bNegStyle unchanged.
                            switch( negNumberFormat[0] )
                            {
                                case NumberMembers.Number:
                                    switch( negNumberFormat[1] )
                                    {
                                        case NumberMembers.Currency:
                                            if( negNumberFormat[2] == NumberMembers.Negative )
                                            {
                                                format.bNegStyle = 8;
                                            }
                                            else
                                            {
                                                format.bNegStyle = isNegParen ? 5 : 6;
                                            }
                                            break;
                                        case NumberMembers.Negative:
                                            switch( negNumberFormat[2] )
                                            {
                                                case NumberMembers.Currency:
                                                    format.bNegStyle = 7;
                                                    break;
                                                case NumberMembers.Space:
                                                    if( negNumberFormat[3] == NumberMembers.Currency )
                                                    {
                                                        format.bNegStyle = 14;
                                                    }
                                                    break;
                                            }
                                            break;
                                        case NumberMembers.Space:
                                            if( negNumberFormat[2] == NumberMembers.Currency )
                                            {
                                                if( negNumberFormat[3] == NumberMembers.Negative )
                                                {
                                                    format.bNegStyle = 11;
                                                }
                                                else
                                                {
                                                    format.bNegStyle = isNegParen ? 16 : 9;
                                                }
                                            }
                                            break;
                                    }
                                    break;
                                case NumberMembers.Currency:
                                    switch( negNumberFormat[1] )
                                    {
                                        case NumberMembers.Number:
                                            if( negNumberFormat[2] == NumberMembers.Negative )
                                            {
                                                format.bNegStyle = 4;
                                            }
                                            else
                                            {
                                                format.bNegStyle = isNegParen ? 1 : 2;
                                            }
                                            break;
                                        case NumberMembers.Negative:
                                            if( negNumberFormat[2] == NumberMembers.Number )
                                            {
                                                format.bNegStyle = 3;
                                            }
                                            break;
                                        case NumberMembers.Space:
                                            switch( negNumberFormat[2] )
                                            {
                                                case NumberMembers.Number:
                                                    if( negNumberFormat[3] == NumberMembers.Negative )
                                                    {
                                                        format.bNegStyle = 12;
                                                    }
                                                    else
                                                    {
                                                        format.bNegStyle = isNegParen ? 15 : 10;
                                                    }
                                                    break;
                                                case NumberMembers.Negative:
                                                    if( negNumberFormat[3] == NumberMembers.Number )
                                                    {
                                                        format.bNegStyle = 13;
                                                    }
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                                case NumberMembers.Negative:
                                    switch( negNumberFormat[1] )
                                    {
                                        case NumberMembers.Number:
                                            switch( negNumberFormat[2] )
                                            {
                                                case NumberMembers.Currency:
                                                    format.bNegStyle = 6;
                                                    break;
                                                case NumberMembers.Space:
                                                    if( negNumberFormat[3] == NumberMembers.Currency )
                                                    {
                                                        format.bNegStyle = 9;
                                                    }
                                                    break;
                                            }
                                            break;
                                        case NumberMembers.Currency:
                                            switch( negNumberFormat[2] )
                                            {
                                                case NumberMembers.Number:
                                                    format.bNegStyle = 2;
                                                    break;
                                                case NumberMembers.Space:
                                                    if( negNumberFormat[3] == NumberMembers.Number )
                                                    {
                                                        format.bNegStyle = 10;
                                                    }
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                                // With no negative section, or one starting with another part, the
                                // style follows bPosStyle: 1 gives 2, 2 gives 6, 3 gives 10, 4
                                // gives 9. A single-section "$#,##0.00" therefore gets 2.
                                default:
                                    switch( format.Currency.bPosStyle )
                                    {
                                        case 1:
                                            format.bNegStyle = 2;
                                            break;
                                        case 2:
                                            format.bNegStyle = 6;
                                            break;
                                        case 3:
                                            format.bNegStyle = 10;
                                            break;
                                        case 4:
                                            format.bNegStyle = 9;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    else if( isPercent )
                    {
                        // Percent takes its decimals and leading-zero setting from the first
                        // section, as currency does: "0.00%" gives Right 2 and Available. This
                        // branch never sets fShowSeparator.
                        type = FormatType.Percent;
                        if( digitsRightForce != 0 && digitsRight == 0 )
                            format.Right = digitsRightForce;
                        else if( digitsRight != 0 )
                            format.Right = digitsRightForce + digitsRight;

                        if( digitsLeftForce != 0 )
                        {
                            format.bLeadingZero = LeadingZero.Available;
                        }
                        format.Max = 9.9999999999999E+11;
                        format.Min = -9.9999999999999E+11;

                        {
                            // Same leading-space shift as in the currency branch.
                            if( negNumberFormat[0] == NumberMembers.Space )
                            {
                                negNumberFormat[0] = negNumberFormat[1];
                                negNumberFormat[1] = negNumberFormat[2];
                                negNumberFormat[2] = negNumberFormat[3];
                            }
                            // With P for Percent and the letters used above: NPM 4, NP 1 in
                            // parentheses else 4, NMP 3, NMSP 7, NSPM 6, NSP 8 or 6, MNP 2, MNSP
                            // 5. "0%;(0%)" records NP with parentheses and gives 1.
                            switch( negNumberFormat[0] )
                            {
                                case NumberMembers.Number:
                                    switch( negNumberFormat[1] )
                                    {
                                        case NumberMembers.Percent:
                                            if( negNumberFormat[2] == NumberMembers.Negative )
                                            {
                                                format.bNegStyle = 4;
                                            }
                                            else
                                            {
                                                format.bNegStyle = isNegParen ? 1 : 4;
                                            }
                                            break;
                                        case NumberMembers.Negative:
                                            switch( negNumberFormat[2] )
                                            {
                                                case NumberMembers.Percent:
                                                    format.bNegStyle = 3;
                                                    break;
                                                case NumberMembers.Space:
                                                    if( negNumberFormat[3] == NumberMembers.Percent )
                                                    {
                                                        format.bNegStyle = 7;
                                                    }
                                                    break;
                                            }
                                            break;
                                        case NumberMembers.Space:
                                            if( negNumberFormat[2] == NumberMembers.Percent )
                                            {
                                                if( negNumberFormat[3] == NumberMembers.Negative )
                                                {
                                                    format.bNegStyle = 6;
                                                }
                                                else
                                                {
                                                    format.bNegStyle = isNegParen ? 8 : 6;
                                                }
                                            }
                                            break;
                                    }
                                    break;
                                case NumberMembers.Negative:
                                    if( negNumberFormat[1] == NumberMembers.Number )
                                    {
                                        switch( negNumberFormat[2] )
                                        {
                                            case NumberMembers.Percent:
                                                format.bNegStyle = 2;
                                                break;
                                            case NumberMembers.Space:
                                                if( negNumberFormat[3] == NumberMembers.Percent )
                                                {
                                                    format.bNegStyle = 5;
                                                }
                                                break;
                                        }
                                    }
                                    break;
                                // This branch does not set bPosStyle, so the value format already
                                // holds decides the fallback style.
                                default:
                                    switch( format.Currency.bPosStyle )
                                    {
                                        case 1:
                                            format.bNegStyle = 2;
                                            break;
                                        case 2:
                                            format.bNegStyle = 6;
                                            break;
                                        case 3:
                                            format.bNegStyle = 10;
                                            break;
                                        case 4:
                                            format.bNegStyle = 9;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    else if( digitsRight != 0 || digitsRightForce != 0 ||
                        digitsLeft != 0 || digitsLeftForce != 0 ||
                        isDecimal || isSeparator )
                    {
                        // Any digit, decimal point or thousands comma in the first section makes a
                        // number. The exponent makes it Scientific, with the full double range
                        // instead of the ±9.9999999999999E+11 limit.
                        if( isScientific )
                        {
                            type = FormatType.Scientific;
                            format.Min = -1.7E308;
                            format.Max = 1.7E308;
                        }
                        else
                        {
                            type = FormatType.Number;
                            format.Max = 9.9999999999999E+11;
                            format.Min = -9.9999999999999E+11;
                        }

                        // Scientific takes Right from sciDecimal alone and never sets the
                        // leading-zero option, since the exponent reset the forced counts.
                        if( isScientific )
                        {
                            format.Right = sciDecimal;
                        }
                        else
                        {
                            if( digitsRightForce != 0 && digitsRight == 0 )
                            {
                                format.Right = digitsRightForce;
                            }
                            else if( digitsRight != 0 )
                                format.Right = digitsRightForce + digitsRight;

                            if( digitsLeftForce != 0 )
                            {
                                format.bLeadingZero = LeadingZero.Available;
                            }
                        }
                        format.fShowSeparator = isSeparator;

                        // Parentheses in the negative section take priority over any sign
                        // position.
                        if( isNegParen )
                        {
                            format.bNegStyle = 1;
                        }
                        else
                        {
                            if( negNumberFormat[0] == NumberMembers.Space )
                            {
                                negNumberFormat[0] = negNumberFormat[1];
                                negNumberFormat[1] = negNumberFormat[2];
                                negNumberFormat[2] = negNumberFormat[3];
                            }
                            // M N gives 2, M S N gives 3, N M gives 4, N S M gives 5; "0.00;-0.00"
                            // records Negative, Number and gives 2. Any other order leaves
                            // bNegStyle as passed in.
                            if( negNumberFormat[0] == NumberMembers.Negative )
                            {
                                if( negNumberFormat[1] == NumberMembers.Number )
                                {
                                    format.bNegStyle = 2;
                                }
                                else if( negNumberFormat[1] == NumberMembers.Space && negNumberFormat[2] == NumberMembers.Number )
                                {
                                    format.bNegStyle = 3;
                                }
                            }
                            else if( negNumberFormat[0] == NumberMembers.Number )
                            {
                                if( negNumberFormat[1] == NumberMembers.Negative )
                                {
                                    format.bNegStyle = 4;
                                }
                                else if( negNumberFormat[1] == NumberMembers.Space && negNumberFormat[2] == NumberMembers.Negative )
                                {
                                    format.bNegStyle = 5;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no number parts, only the range is set, and type stays as the scan
                        // left it.
                        format.Max = 9.9999999999999E+11;
                        format.Min = -9.9999999999999E+11;
                    }
                }
                break;
            }

            // The fraction note is logged only when the result kept type Number; a /16 denominator
            // gives Float and is not logged.
            if( isFraction && type == FormatType.Number )
            {
                _owner.Context.AppendLog(
                    null, null, Resources.LOG_FORMATFRACTION, formatStr );
            }

            // Unsupported formats, and strings that set no type, are logged in full.
            if( type == FormatType.Undef )
            {
                _owner.Context.AppendLog(
                    null, null, Resources.LOG_FORMATNOTSUPPORTED, formatStr );
            }
            return re;
        }

        /// <summary>
        /// Records a part only the first time it appears, at the next free slot: Currency, Number,
        /// Number, Space gives [Currency, Number, Space, UnSet]. The later patterns therefore see
        /// first-appearance order, not a full token list.
        /// </summary>
        void SetNumberFormatElement( NumberMembers member )
        {
            if( numberFormat[0] != member &&
                numberFormat[1] != member &&
                numberFormat[2] != member &&
                numberFormat[3] != member )
            {
                numberFormat[numberFormatPos++] = member;
            }
        }

        /// <summary>
        /// Same first-appearance rule for the negative section's parts.
        /// </summary>
        void SetNegNumberFormatElement( NumberMembers member )
        {
            if( negNumberFormat[0] != member &&
                negNumberFormat[1] != member &&
                negNumberFormat[2] != member &&
                negNumberFormat[3] != member )
            {
                negNumberFormat[negNumberFormatPos++] = member;
            }
        }

        /// <summary>
        /// Reads a bracket that starts at str[0]. It sets action to the comparison flags, adds the
        /// condition's digits to value, and adds to length the number of characters up to and
        /// including the closing ]. It returns true on every path.
        /// </summary>
        private static bool ParseContextFormat( string str, ref int value, ref ContextFormatAction action, ref int length )
        {
            action = ContextFormatAction.UnSet;
            // "Red", in any case, must start right after the bracket; IndexOf finds the first
            // occurrence in the whole remaining string. Its length of 5 covers "[Red]".
            if( str.IndexOf( "Red", StringComparison.OrdinalIgnoreCase ) == 1 )
            {
                action = ContextFormatAction.NegRed;
                length += 5;
                return true;
            }

            // Starts after the bracket and walks to the first ]: "[<=100]" sets LessThan and
            // Equals, reads 100, and stops with i at 7, so length 7.
            int i = 1;
            while( i < str.Length )
            {
                while( char.IsDigit( str[i] ) )
                {
                    // Builds the number digit by digit from its character codes: "50" gives 0 * 10
                    // + 5 = 5, then 5 * 10 + 0 = 50. Only digits count, so a decimal point just
                    // splits nothing and the digits run on.
                    value = value * 10 + str[i] - '0';
                    ++i;
                }

                switch( str[i] )
                {
                    case '=': action |= ContextFormatAction.Equals; break;
                    case '<': action |= ContextFormatAction.LessThan; break;
                    case '>': action |= ContextFormatAction.GreaterThan; break;
                    case 'h': action |= ContextFormatAction.TimeSpanFormat; break;
                }

                // Stepping past the ] before breaking makes i the bracket's full length, counted
                // from the bracket itself.
                if( str[i] == ']' )
                {
                    ++i;
                    break;
                }
                ++i;
            }
            // Added rather than assigned, so the caller's starting value, 0 in Parse, is kept.
            length += i;
            return true;
        }
    }

    #endregion

}
