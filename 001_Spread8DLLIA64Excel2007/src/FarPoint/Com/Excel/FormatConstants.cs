namespace FarPoint.Com.Excel
{
    internal class CellTypeCommonStyle
    {
        // common style
        public const int ES_LEFT = 0x00000000;  // Left-aligns text.
        public const int ES_CENTER = 0x00000001;  // Centers text.
        public const int ES_RIGHT = 0x00000002;  // Right-aligns text.

        public const int SSS_ALIGN_TOP = 0x00010000;
        public const int SSS_ALIGN_VCENTER = 0x00020000;
        public const int SSS_ALIGN_BOTTOM = 0x00040000;
        public const int SSS_ALIGN_LEFT = 0x00100000;
        public const int SSS_ALIGN_CENTER = 0x00200000;
        public const int SSS_ALIGN_RIGHT = 0x00400000;

        public const int SSS_ELLIPSES = 0x00800000; //Insert "..." when overflow

        public const int SSS_TEXTORIENT_VERT_LTR = 0x01000000;
        public const int SSS_TEXTORIENT_DOWN = 0x02000000;
        public const int SSS_TEXTORIENT_UP = 0x03000000;
        public const int SSS_TEXTORIENT_INVERT = 0x04000000;
        public const int SSS_TEXTORIENT_VERT_RTL = 0x05000000;
        public const int SSS_TEXTORIENT_MASK = 0x0f000000;

        // for float,number, currency
        public const int SSS_NEGRED = 0x10000000;

        // for text
        public const int SS_CHRSET_CHR = 0;    // All Characters(Same as SS_CHRSET_ALLCHR_IME_AUTO)*
        public const int SS_CHRSET_ALPHA = 1;  // Only Alphabetic
        public const int SS_CHRSET_ALPHANUM = 2;  // Only Alphanumeric
        public const int SS_CHRSET_NUM = 3;  // Only numeric characters(Same as SS_CHRSET_NUM_IME_OFF)*
        public const int SS_CHRSET_KNJONLY = 4;  // Only Kanji(JAPANESE II)
        public const int SS_CHRSET_KNJONLY_IME = 5;  // Only Kanji(IME's mode must be "Zenkaku Hiragana")
        public const int SS_CHRSET_ALLCHR_IME = 6;  // All chatacters(IME's mode must be appointed later and regarded
        // as SS_CHRSET_CHR when there is no specification.)
        public const int SS_CASE_LCASE = 0;  // Force to Lowercase
        public const int SS_CASE_NOCASE = 1;  // Not Converted
        public const int SS_CASE_UCASE = 2;  // Force to Uppercase

        // for number, currency, float
        public const int SS_LEADINGZERO_INTL = 0;  // Same as international setting
        public const int SS_LEADINGZERO_NO = 1;  // Always remains nonzero digit
        public const int SS_LEADINGZERO_YES = 2;  // Always displyaed zero

    }

    internal class DateCellTypeStyle
    {
        // for Int and Date
        public const int DS_SPIN = 0x00000040;

        // style for date
        public const int DS_DEFCENTURY = 0x00000004;  // Century style is default format
        public const int DS_CENTURY = 0x00001000;  // Century style

        public const int DS_DDMONYY = 0x00002000;  // DD Mon YY
        public const int DS_DDMMYY = 0x00004000;  // DD/MM/YY
        public const int DS_MMDDYY = 0x00006000;  // MM/DD/YY
        public const int DS_YYMMDD = 0x00008000;  // YY/MM/DD
        public const int DS_DEFAULT = 0x0000A000;

        // for serialization
        public const int IDF_DDMONYY = 100;       //dd-mmm-yy
        public const int IDF_DDMMYY = 101;        //dd/mm/yy
        public const int IDF_MMDDYY = 102;        //mm/dd/yy
        public const int IDF_YYMMDD = 103;        //yy/mm/dd
        public const int IDF_YYMM = 104;        //yy/mm
        public const int IDF_MMDD = 105;      //mm/dd
        public const int IDF_NYYMMDD = 106;    //gee/mmp/dd
        public const int IDF_NNYYMMDD = 107;   //ggee/mmp/dd
        public const int IDF_NNNNYYMMDD = 108; //gggee/mmp/dd
    }
}
