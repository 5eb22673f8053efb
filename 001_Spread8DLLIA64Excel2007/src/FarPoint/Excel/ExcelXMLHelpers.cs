/*
 * Converts between the SpreadsheetML and DrawingML entity objects of a workbook package and the
 * System.Drawing values, index pairs and strings the rest of the library works with. All methods
 * are static, and the only state is read-only: two compiled regexes, a letter table and a few
 * constants. Colour resolution has two layers: GetColorListFromTheme turns a theme's colour scheme
 * into the list that the SpreadsheetML CT_Color overloads index by theme number, and
 * GetColorByDrawingColor applies DrawingML alpha, shade, tint and hue, saturation and luminance
 * modifiers. Differential formats go both ways: GetExcelXFByCT_Dxf builds an ExcelXFormat from a
 * CT_Dxf with the colour and border helpers, and GetCT_DxfByExcelXF writes one back. Other helpers
 * parse and build A1 references, escape and unescape "_xHHHH_" sequences, strip camera pictures or
 * notes from drawing XML, splice two XML streams, read VML lengths, opacities and colours, and
 * serialize entity objects through XmlSerializerCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace FarPoint.Excel
{
    /// <summary>
    /// A helper class to provide some global static functions
    /// </summary>
    [CLSCompliant(false)]
    public class ExcelXMLHelpers
    {
        /// <summary>
        /// Removes invalid XML character such as low surrogate, high surrogate.
        /// </summary>
        /// <param name="name">
        /// The string that may contain the invalid characters.
        /// </param>
        /// <returns>
        /// The valid string with all invalid characters removed.
        /// </returns>
        internal static string RemoveInvalidXMLCharacter(string name)
        {
            return REGEX_INVALID_XML_CHARS.Replace(name, new MatchEvaluator(RemoveInvalidXMLCharacterRegexMatch));
        }
        /// <summary>
        /// Undoes the escaping above: every "_xHHHH_" with four uppercase hex digits becomes the
        /// one character it encodes. Matches are found left to right without overlap. So in
        /// "_x005F_x0041_" the leading "_x005F_" turns into '_' and the rest, "x0041_", stays as it
        /// is, which gives back the literal "_x0041_" that existed before escaping. Lowercase hex
        /// such as "_x00af_" is not matched and is left alone.
        /// </summary>
        internal static string RemoveEscapedUnicodeChar(string name)
        {
            // A null name returns string.Empty, because Regex.Replace would throw on a null input.
            if (name != null)
            {
                return REGEX_ESC_UNICODE.Replace(name, new MatchEvaluator(RemoveEscapedUnicodeCharRegexMatch));
            }
            return string.Empty;
        }

        #region Read/Write support ST in Sparkline
        internal static short GetSparklineTypeByST_SparklineType(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineType st)
        {
            switch (st)
            {
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineType.column:
                    return 0;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineType.line:
                    return 1;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineType.stacked:
                    return 2;
            }
            // Any other value, such as an integer cast to the enum outside its three members, ends
            // in a plain Exception whose message names the enum type.
            throw new Exception("ST_SparklineType");
        }

        /// <summary>
        /// Maps how blank cells are shown to a short code: gap 0, span 1, zero 2.
        /// </summary>
        internal static short GetShowEmptyCellsByST_DispBlanksAs(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_DispBlanksAs st)
        {
            switch (st)
            {
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_DispBlanksAs.gap:
                    return 0;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_DispBlanksAs.span:
                    return 1;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_DispBlanksAs.zero:
                    return 2;
            }
            // Any value other than the three members throws a plain Exception.
            throw new Exception("ST_DispBlankAs");
        }

        /// <summary>
        /// Maps the axis minimum/maximum mode to a short code: custom 0, group 1, individual 2.
        /// </summary>
        internal static short GetSparklineAxisMinMaxByST_SparklineAxisMinMax(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineAxisMinMax st)
        {
            switch (st)
            {
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineAxisMinMax.custom:
                    return 0;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineAxisMinMax.group:
                    return 1;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_SparklineAxisMinMax.individual:
                    return 2;
            }
            // Any value other than the three members throws a plain Exception.
            throw new Exception("ST_SparklineAxisMinMax");
        }
        #endregion Read/Write support ST in Sparkline

        /// <summary>
        /// Match evaluator for REGEX_INVALID_XML_CHARS. The pattern is a two-way alternation, so
        /// each match sets exactly one of its two groups.
        /// </summary>
        private static string RemoveInvalidXMLCharacterRegexMatch(System.Text.RegularExpressions.Match match)
        {
            if (match.Groups[1].Success)
            {
                int v = match.Groups[1].Value[0];
                return string.Format("_x{0:X4}_", v);
            }
            else if (match.Groups[2].Success)
            {
                // Group 2 is text that already looks like an escape. Adding "_x005F" (the escape
                // for '_') in front lets the reverse pass turn that prefix and the underscore
                // after it back into one '_' and keep the rest as text.
                return "_x005F" + match.Groups[2].Value;
            }

            // Fallback that returns the match unchanged. The current pattern never reaches it.
            return match.Groups[0].Value;
        }

        /// <summary>
        /// Match evaluator for REGEX_ESC_UNICODE. Group 1 is always four hex digits, so the parse
        /// cannot fail and the value, at most 0xFFFF, fits in one char. For example, "_x000D_"
        /// gives '\r'.
        /// </summary>
        private static string RemoveEscapedUnicodeCharRegexMatch(System.Text.RegularExpressions.Match match)
        {
            string hex_value = match.Groups[1].Value;

            char value = (char)int.Parse(hex_value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            return new string(value, 1);
        }

        /// <summary>
        /// Group 1 catches control characters below U+0020 other than tab and line feed. Group 2
        /// catches text shaped like an escape, and only uppercase hex is recognised. Both regexes
        /// are built once, compiled, and shared by all calls.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex REGEX_INVALID_XML_CHARS = new System.Text.RegularExpressions.Regex("([\\u0000-\\u0008\\u000B-\\u001F])|(_x[0-9A-F]{4}_)", System.Text.RegularExpressions.RegexOptions.Compiled);
        /// <summary>
        /// The unescape pattern also needs uppercase hex digits, so the escape and unescape passes
        /// recognise the same sequences.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex REGEX_ESC_UNICODE = new System.Text.RegularExpressions.Regex("_x([0-9A-F]{4})_", System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Gets the coordinate for every column.
        /// </summary>
        /// <param name="value">
        /// The cell's name.
        /// </param>
        /// <param name="column">
        /// The column index.
        /// </param>
        public static void GetColumnCoords(string value, ref int column)
        {
            // A null or empty value leaves column as the caller passed it, because it is a ref
            // parameter and the reset below is skipped.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            int i = 0;
            int length = value.Length;
            // Reading stops at the first character below 'A' (code 65), so digits end the column
            // part. Letters count as bijective base 26, with A=1 up to Z=26. Example "AB12": A
            // gives 1, B gives 1*26+2=28, and '1' stops the loop. Only uppercase letters give
            // these values, and an absolute marker '$' (code 36) stops the loop at once.
            column = 0;

            for (; i < length; i++)
            {
                int n = value[i];
                if (n < 65)
                {
                    break;
                }
                n -= 64;
                column = column * 26;
                column += n;
            }

            // Shifts to zero-based: "AB12" ends as 27 and "A1" as 0. A string with no leading
            // letters leaves -1.
            column--;
        }

        /// <summary>
        /// Gets the coordinates of the specified cell for every column and row.
        /// </summary>
        /// <param name="value">
        /// The cell's name.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="column">
        /// The column.
        /// </param>
        public static void GetCellCoords(string value, ref int row, ref int column)
        {
            // A null or empty value leaves both row and column as the caller passed them.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            int i = 0;
            int length = value.Length;
            // Both outputs are reset before parsing, so the caller's old values never mix with
            // partial results.
            row = 0;
            column = 0;

            // parse the columns
            for (; i < length; i++)
            {
                // This is the same bijective base-26 column reading as GetColumnCoords. It leaves
                // i at the first non-letter, where the row digits begin.
                int n = value[i];
                if (n < 65)
                {
                    break;
                }
                n -= 64;
                column = column * 26;
                column += n;
            }

            // Zero-based column.
            column--;

            // parse the rows
            row = int.Parse(value.Substring(i));
            // The digits after the letters go through int.Parse with the current culture. A
            // reference with no row part, such as "AB", makes int.Parse throw FormatException. The
            // decrement makes the row zero-based, so "AB12" gives row 11 and column 27.
            row--;
        }

        /// <summary>
        /// Gets cell coordinates by row index and column index;
        /// </summary>
        /// <param name="row">
        /// The row index
        /// </param>
        /// <param name="column">
        /// The column index.
        /// </param>
        /// <returns>
        /// The cell coordinates.
        /// </returns>
        public static string GetCellCoords(int row, int column)
        {
            // Negative indexes give an empty string, which GetCellRange treats as failure.
            if (row < 0 || column < 0)
            {
                return string.Empty;
            }
            // Indexes past the 1,048,576-row by 16,384-column grid are clamped to the last row or
            // column instead of failing. So row index 2,000,000 comes out as row 1048576.
            if(row>EXCEL12_ROW_COUNT-1)
            {
                row = EXCEL12_ROW_COUNT-1;
            }
            if(column>EXCEL12_COLUMN_COUNT-1)
            {
                column = EXCEL12_COLUMN_COUNT-1;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // One-based row for the text.
            row++;
            // Letters are built right to left in bijective base 26. The remainder picks a letter,
            // then the quotient minus one carries on, because the scheme has no zero digit. Column
            // 27: 27%26=1 gives 'B', then 27/26-1=0; 0%26=0 gives 'A', then 0/26-1=-1 stops,
            // giving "AB". Column 25 gives "Z" and column 26 gives "AA".
            do
            {
                sb.Insert(0, cell_letters[column % 26]);
                column = (column / 26);
                column--;// there is no 0 column.
            }
            while (column >= 0);

            // Row 11 and column 27 end as "AB12".
            return sb.ToString() + row.ToString();
        }

        /// <summary>
        /// Parse a value and get cell range.
        /// </summary>
        /// <param name="value">
        /// The string contains the cell range.
        /// </param>
        /// <param name="startRowIndex">
        /// The start row's index of range.
        /// </param>
        /// <param name="startColumnIndex">
        /// The start column's index of range.
        /// </param>
        /// <param name="endRowIndex">
        /// The end row's index of range.
        /// </param>
        /// <param name="endColumnIndex">
        /// The end column's index of range.
        /// </param>
        public static void GetCellRange(string value, ref int startRowIndex, ref int startColumnIndex, ref int endRowIndex, ref int endColumnIndex)
        {
            // Splits at the first colon. A colon in first position (index 0) is not taken as a
            // separator. "B2:D5" gives start (row 1, column 1) and end (row 4, column 3). Nothing
            // checks that the end lies after the start.
            int index = value.IndexOf(':');
            if (index > 0)
            {
                string start = value.Substring(0, index);
                string end = value.Substring(index + 1, value.Length - index - 1);
                GetCellCoords(start, ref startRowIndex, ref startColumnIndex);
                GetCellCoords(end, ref endRowIndex, ref endColumnIndex);

            }
            else
            {
                // A single reference such as "C3" gives a one-cell range with both corners at (2,
                // 2).
                GetCellCoords(value, ref startRowIndex, ref startColumnIndex);
                endRowIndex = startRowIndex;
                endColumnIndex = startColumnIndex;
            }
        }

        /// <summary>
        /// Gets cell range by row and column indexes.
        /// </summary>
        /// <param name="startRowIndex">
        /// The start row index of cell range.
        /// </param>
        /// <param name="startColumnIndex">
        /// The start column index of cell range.
        /// </param>
        /// <param name="endRowIndex">
        /// The end row index of cell range.
        /// </param>
        /// <param name="endColumnIndex">
        /// The end column index of cell range.
        /// </param>
        /// <returns>
        /// The cell range in string format.
        /// </returns>
        public static string GetCellRange(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex)
        {
            // Only the start corner is range-checked here. An end corner past the grid is clamped
            // by GetCellCoords, so (0, 0, 2000000, 0) gives "A1:A1048576".
            if(startRowIndex>EXCEL12_ROW_COUNT-1 || startColumnIndex>EXCEL12_COLUMN_COUNT-1)
            {
                return string.Empty;
            }

            string value1 = GetCellCoords(startRowIndex, startColumnIndex);
            string value2 = GetCellCoords(endRowIndex, endColumnIndex);

            // A negative index on either corner comes back empty from GetCellCoords and empties
            // the whole result. Valid input such as (0, 0, 9, 2) gives "A1:C10".
            if (value1 == string.Empty || value2 == string.Empty)
            {
                return string.Empty;
            }

            return value1 + ":" + value2;
        }

        /// <summary>
        /// Letter table indexed by column % 26 in GetCellCoords.
        /// </summary>
        private static readonly char[] cell_letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

        /// <summary>
        /// The excel 2003 row count.
        /// </summary>
        public static readonly int EXCEL11_ROW_COUNT = 65536;
        /// <summary>
        /// The excel 2003 column count.
        /// </summary>
        public static readonly int EXCEL11_COLUMN_COUNT = 256;
        /// <summary>
        /// The excel 2007 row count.
        /// </summary>
        public static readonly int EXCEL12_ROW_COUNT = 1048576;
        /// <summary>
        /// The excel 2007 column count.
        /// </summary>
        public static readonly int EXCEL12_COLUMN_COUNT = 16384;

        /// <summary>
        /// Gets the patterned color.
        /// </summary>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <param name="pattern">
        /// The pattern.
        /// </param>
        /// <returns>
        /// The patterned color.
        /// </returns>
        public static Color GetPatternedColor (Color color, FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType pattern)
        {
            Color patternedColor = color;

            // Each fill pattern maps to an alpha value while the colour's RGB is kept: gray0625
            // gives 63, gray125 125, lightGray 200, mediumGray 240 and darkGray 255. Any other
            // pattern keeps the colour's own alpha. Example: red with lightGray becomes ARGB (200,
            // 255, 0, 0).
            int alpha = 255;
            switch( pattern )
            {
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.gray0625:
                    alpha = 63;
                    break;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.gray125:
                    alpha = 125;
                    break;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.lightGray:
                    alpha = 200;
                    break;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.mediumGray:
                    alpha = 240;
                    break;
                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.darkGray:
                    alpha = 255;
                    break;
                default:
                    alpha = color.A;
                    break;
            }

            // Color.FromArgb(int, Color) keeps R, G and B and replaces only the alpha.
            patternedColor = Color.FromArgb(alpha, color);

            return patternedColor;
        }

        /// <summary>
        /// Reads one entry of the workbook's indexed colour table as opaque RGB from bytes 1 to 3.
        /// Byte 0 is skipped, so the result is always fully opaque. For example, {FF, 00, 80, FF}
        /// gives RGB (0, 128, 255). Arrays shorter than four bytes give Color.Empty. The index is
        /// not range-checked here; the caller checks it against the array length first.
        /// </summary>
        private static Color GetCT_RgbColor(int index, FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors)
        {
            Color r = Color.Empty;
            byte[] rgb = indexedRgbColors[index].rgb;
            if (rgb != null && rgb.Length > 3)
            {
                r = Color.FromArgb(rgb[1], rgb[2], rgb[3]);
            }
            return r;
        }

        /// <summary>
        /// Gets color by CT_Color.The result may be empty color.
        /// </summary>
        /// <param name="ctColor">
        /// CT color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors maybe empty.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor, 
            ArrayList themeColors)
        {
            // Shorthand with no indexed colour table and no product. The call chain ends in the
            // five-argument overload with autoColor Color.Black and a null product.
            return GetColorByCT_Color(ctColor, themeColors, (FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[])null);
        }

        /// <summary>
        /// Gets color by CT_Color.The result may be empty color.
        /// </summary>
        /// <param name="ctColor">
        /// CT color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors, maybe empty.
        /// </param>
        /// <param name="product">
        /// The product.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor,
            ArrayList themeColors,
            object product)
        {
            // The product argument is not passed on. The call goes through the three-argument
            // overload, which supplies a null product, so an auto colour resolves to Color.Empty
            // here whatever product is given.
            return GetColorByCT_Color(ctColor, themeColors, (FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[])null);
        }

        /// <summary>
        /// Gets color by CT_Color.The result may be empty color.
        /// </summary>
        /// <param name="ctColor">
        /// CT color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors, maybe empty.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors, maybe empty.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor,
            ArrayList themeColors,
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors)
        {
            // Forwards with a null product, so any auto colour comes back as Color.Empty.
            return GetColorByCT_Color(ctColor, themeColors, indexedRgbColors, (object)null);
        }

        /// <summary>
        /// Gets color by CT_Color.The result may be empty color.
        /// </summary>
        /// <param name="ctColor">
        /// CT color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors, maybe empty.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors, maybe empty.
        /// </param>
        /// <param name="product">
        /// The product.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor,
            ArrayList themeColors, 
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors, 
            object product)
        {
            // Supplies Color.Black as the auto colour. It is returned only when product is the
            // SpreadWin product.
            return GetColorByCT_Color(ctColor, themeColors, indexedRgbColors, Color.Black, product);
        }

        /// <summary>
        /// Gets color by CT_Color.The result may be empty color.
        /// </summary>
        /// <param name="ctColor">
        /// CT color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors, maybe empty.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors, maybe empty.
        /// </param>
        /// <param name="autoColor">
        /// The auto color.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor,
            ArrayList themeColors, 
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors,
            Color autoColor)
        {
            // Lets the caller choose the auto colour but passes no product, so on this route
            // autoColor itself is never returned.
            return GetColorByCT_Color(ctColor, themeColors, indexedRgbColors, autoColor, null);
        }

        /// <summary>
        /// Gets the color by C T_ color.
        /// </summary>
        /// <param name="ctColor">
        /// The ct color.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors.
        /// </param>
        /// <param name="autoColor">
        /// The auto color.
        /// </param>
        /// <param name="product">
        /// The product.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor,
            ArrayList themeColors,
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors,
            Color autoColor,
            object product)
        {
            // Sources are tried in a fixed order, and each later one overwrites the earlier:
            // indexed, then theme, then rgb, with tint applied last to whatever was found. An auto
            // colour returns at once. So an element carrying both theme and rgb ends with the rgb
            // value. Color.Empty is the result when nothing usable is present, and callers take it
            // as no colour.
            Color r = Color.Empty;

            // A null element gives Color.Empty.
            if (ctColor == null) return r;

            // auto counts only when autoSpecified is also set. For SpreadWin the caller's
            // autoColor is returned; any other or missing product gets Color.Empty. Tint is not
            // applied in either case.
            if (ctColor.autoSpecified && ctColor.auto)
            {
                if (product is ISupportedProduct && ((ISupportedProduct)product).Product ==
                    SupportedProduct.SpreadWin)
                {
                    return autoColor;
                }
                return Color.Empty;
            }
            if (ctColor.indexedSpecified)
            {
                // The uint index is cast to int for the comparisons and lookups below.
                int index = (int)ctColor.indexed;

                // Indexes below 64 use the workbook's own table when it has that entry. For
                // example, indexed 10 with a 64-entry table reads entry 10 through GetCT_RgbColor;
                // with no table it falls through to Biff8Palette.
                if ((index < 64) && (indexedRgbColors != null) && (index < indexedRgbColors.Length))
                {
                    r = GetCT_RgbColor(index, indexedRgbColors);
                }
                // the system color.
                else if (ctColor.indexed == 64)
                {
                    // Index 64 gives SystemColors.WindowText and 65 gives SystemColors.Window.
                    // Both are read at call time, so the result follows the machine's current
                    // colour settings.
                    r = SystemColors.WindowText;
                }
                else if (ctColor.indexed == 65)
                {
                    r = SystemColors.Window;
                }
                else
                {
                    // Every other index goes to Biff8Palette. That covers indexes below 64 that a
                    // short or missing table does not reach, and every index above 65.
                    r = Biff8Palette.GetColor((int)ctColor.indexed);
                }
            }

            // A theme index overrides an indexed result. An index outside the list is ignored and
            // keeps the earlier value. The list comes from GetColorListFromTheme, so with a
            // complete scheme theme 4 picks accent1, in the order lt1, dk1, lt2, dk2, accent1 to
            // accent6, hlink, folHlink.
            if (ctColor.themeSpecified && themeColors != null)
            {
                if (ctColor.theme >= 0 && ctColor.theme < themeColors.Count)
                {
                    r = (Color)themeColors[(int)ctColor.theme];
                }
            }

            // rgb wins over everything above. Three bytes are read as opaque RGB. Four or more are
            // read as ARGB with alpha in byte 0, the layout GetCT_ColorByColor writes. Example:
            // {FF, 12, 34, 56} gives alpha 255 with RGB 12-34-56 hex, while {00, 12, 34, 56} gives
            // a fully transparent colour.
            if (ctColor.rgb != null && ctColor.rgb.Length >= 3)
            {
                int palpha = ctColor.rgb.Length == 3 ? 0 : 1;
                Color rgbColor = Color.FromArgb(palpha == 1 ? ctColor.rgb[0] : 255, ctColor.rgb[palpha],
                    ctColor.rgb[palpha + 1], ctColor.rgb[palpha + 2]);
                r = rgbColor;
            }

            // Tint is applied last, through HSLColor.ApplyTint, to the colour chosen above. An
            // empty colour stays empty, so a tint never turns "no colour" into a real one.
            if (ctColor.tint != 0)
            {
                if(!r.IsEmpty)
                {
                    HSLColor cc = new HSLColor(r);
                    r = cc.ApplyTint((float)ctColor.tint);
                }
            }

            return r;
        }

        /// <summary>
        /// Gets the color list from theme.
        /// </summary>
        /// <param name="themes">The theme object.</param>
        /// <returns>
        /// The color list.
        /// </returns>
        public static ArrayList GetColorListFromTheme(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet themes)
        {
            // Builds the list that the SpreadsheetML colour overloads index by theme number. The
            // order is lt1, dk1, lt2, dk2, accent1 to accent6, hlink, folHlink, which is 12
            // entries for a full scheme. A null entry is skipped, not padded, so every later index
            // shifts down by one. Null themes, theme elements or colour scheme return null, which
            // those overloads read as no theme colours.
            ArrayList list = null;
            if (themes != null)
            {
                if (themes.themeElements != null)
                {
                    if (themes.themeElements.clrScheme != null)
                    {
                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ColorScheme clrScheme = themes.themeElements.clrScheme;
                        list = new ArrayList();
                        if (clrScheme.lt1 != null)
                        {
                            // Entries are resolved with no stylesheet. A scheme entry defined
                            // through a schemeClr therefore has nothing to resolve against and
                            // comes out as Color.Empty.
                            list.Add(GetColorByCT_Color(clrScheme.lt1));
                        }
                        if (clrScheme.dk1 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.dk1));
                        }
                        if (clrScheme.lt2 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.lt2));
                        }
                        if (clrScheme.dk2 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.dk2));
                        }
                        if (clrScheme.accent1 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent1));
                        }
                        if (clrScheme.accent2 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent2));
                        }
                        if (clrScheme.accent3 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent3));
                        }
                        if (clrScheme.accent4 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent4));
                        }
                        if (clrScheme.accent5 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent5));
                        }
                        if (clrScheme.accent6 != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.accent6));
                        }
                        if (clrScheme.hlink != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.hlink));
                        }
                        if (clrScheme.folHlink != null)
                        {
                            list.Add(GetColorByCT_Color(clrScheme.folHlink));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Gets the color by C T_ color.
        /// </summary>
        /// <param name="ctColor">The CT color.</param>
        /// <returns>The color.</returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Color ctColor)
        {
            // With no stylesheet, scheme colours resolve to Color.Empty.
            return GetColorByCT_Color(ctColor, null);
        }

        /// <summary>
        /// Gets the color by C T_ color.
        /// </summary>
        /// <param name="ctColor">The CT color.</param>
        /// <param name="themes">The theme object.</param>
        /// <returns>The color.</returns>
        public static Color GetColorByCT_Color(
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Color ctColor, 
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet themes)
        {
            // Takes the first non-null colour choice in the order hsl, preset, scheme, scRGB,
            // sRGB, system, and hands it to GetColorByDrawingColor. If none is set the result is
            // Color.Empty. ctColor itself must not be null, because its members are read without a
            // check.
            if (ctColor.hslClr != null)
            {
                return GetColorByDrawingColor(ctColor.hslClr, themes);
            }
            if (ctColor.prstClr != null)
            {
                return GetColorByDrawingColor(ctColor.prstClr, themes);
            }
            if (ctColor.schemeClr != null)
            {
                return GetColorByDrawingColor(ctColor.schemeClr, themes);
            }
            if (ctColor.scrgbClr != null)
            {
                return GetColorByDrawingColor(ctColor.scrgbClr, themes);
            }
            if (ctColor.srgbClr != null)
            {
                return GetColorByDrawingColor(ctColor.srgbClr, themes);
            }
            if (ctColor.sysClr != null)
            {
                return GetColorByDrawingColor(ctColor.sysClr, themes);
            }
            return Color.Empty;
        }

        /// <summary>
        /// Gets the color by drawing color.
        /// </summary>
        /// <param name="drawingColor">The drawing color.</param>
        /// <param name="themes">The theme object.</param>
        /// <returns>The color.</returns>
        public static Color GetColorByDrawingColor(object drawingColor,
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet themes)
        {
            // Works in two stages. First, the branch for the colour's type sets a base colour and
            // copies the modifier arrays that type carries. Then the modifiers are applied in a
            // fixed order: alpha, shade, tint, then the hue, saturation and luminance group. Only
            // schemeClr copies the HSL modifiers, and sysClr copies only lumMod. From each
            // modifier array only element 0 is used.
            Color color = Color.Empty;            
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedPercentage[] alpha = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedPercentage[] shade = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedPercentage[] tint = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedAngle[] hue = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Angle[] hueOff = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositivePercentage[] hueMod = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] sat = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] satOff = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] satMod = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] lum = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] lumOff = null;
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Percentage[] lumMod = null;

            if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_HslColor)
            {
                // Values are rescaled to HSLColor's 0..255 range. The products are taken in long
                // because 21600000 * 255 exceeds int.MaxValue. Example: hue 7200000 gives 85, and
                // luminance 50000 gives 127. FromHSL takes luminance before saturation.
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_HslColor hslColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_HslColor)drawingColor;
                // hue in 60000ths of a degree, saturation and luminance in 1000ths of a percent (ECMA-376 20.1.2.3.13)
                color = HSLColor.FromHSL((int)((long)hslColor.hue1 * 255 / 21600000), (int)((long)hslColor.lum1 * 255 / 100000), (int)((long)hslColor.sat1 * 255 / 100000));
                alpha = hslColor.alpha;
                shade = hslColor.shade;
                tint = hslColor.tint;
            }
            else if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PresetColor)
            {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PresetColor presetColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PresetColor)drawingColor;
                // Each preset name maps to a fixed RGB value. A name with no table entry gives
                // Color.Empty, and the alpha, shade and tint below still act on it.
                color = GetColorByST_PresetColorVal(presetColor.val);
                alpha = presetColor.alpha;
                shade = presetColor.shade;
                tint = presetColor.tint;
            }
            else if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SchemeColor
                && themes != null && themes.themeElements != null && themes.themeElements.clrScheme != null)
            {
                // This branch is taken only with a stylesheet that has a colour scheme. Without
                // one, a scheme colour matches no branch and the result stays Color.Empty with no
                // modifiers applied.
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SchemeColor schemeColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SchemeColor)drawingColor;
                // bg1 and lt1, tx1 and dk1, bg2 and lt2, and tx2 and dk2 each share a target. A
                // value with no case leaves Color.Empty. Each target is resolved recursively with
                // the same stylesheet, so a scheme entry may itself be any DrawingML colour type.
                switch (schemeColor.val)
                {
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.bg1:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.lt1, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.tx1:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.dk1, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.bg2:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.lt2, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.tx2:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.dk2, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent1:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent1, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent2:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent2, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent3:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent3, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent4:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent4, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent5:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent5, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.accent6:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.accent6, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.hlink:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.hlink, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.folHlink:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.folHlink, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.dk1:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.dk1, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.lt1:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.lt1, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.dk2:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.dk2, themes);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_SchemeColorVal.lt2:
                        color = GetColorByCT_Color(themes.themeElements.clrScheme.lt2, themes);
                        break;
                }
                // Scheme colours carry the full modifier set, including the hue, saturation and
                // luminance adjustments applied below.
                alpha = schemeColor.alpha;
                shade = schemeColor.shade;
                tint = schemeColor.tint;
                hue = schemeColor.hue;
                hueOff = schemeColor.hueOff;
                hueMod = schemeColor.hueMod;
                sat = schemeColor.sat;
                satOff = schemeColor.satOff;
                satMod = schemeColor.satMod;
                lum = schemeColor.lum;
                lumOff = schemeColor.lumOff;
                lumMod = schemeColor.lumMod;
            }
            else if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScRgbColor)
            {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScRgbColor scRgbColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScRgbColor)drawingColor;
                // scRGB components run from 0 to 100000 and are scaled linearly to 0..255 with
                // truncation: 50000 gives 127.5, stored as 127. Alpha starts at 255.
                byte red = (byte)((float)scRgbColor.r / 100000 * 255);
                byte green = (byte)((float)scRgbColor.g / 100000 * 255);
                byte blue = (byte)((float)scRgbColor.b / 100000 * 255);
                color = Color.FromArgb(255, red, green, blue);
                alpha = scRgbColor.alpha;
                shade = scRgbColor.shade;
                tint = scRgbColor.tint;
            }
            else if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor)
            {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor srgbColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor)drawingColor;
                // val holds the RGB bytes. Null, or fewer than three bytes, leaves Color.Empty.
                if (srgbColor.val != null)
                {
                    if (srgbColor.val.Length >= 3)
                    {
                        color = Color.FromArgb(255, (int)srgbColor.val[0], (int)srgbColor.val[1], (int)srgbColor.val[2]);
                    }
                }
                alpha = srgbColor.alpha;
                shade = srgbColor.shade;
                tint = srgbColor.tint;
            }
            else if (drawingColor is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SystemColor)
            {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SystemColor systemColor = (FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SystemColor)drawingColor;
                // The system colour's enum name goes to Color.FromName, which matches KnownColor
                // names ignoring case. A name that matches gives the machine's current system
                // colour; any other name gives a colour whose components are all zero.
                color = Color.FromName(systemColor.val.ToString());
                alpha = systemColor.alpha;
                shade = systemColor.shade;
                tint = systemColor.tint;
                // lumMod is the only HSL modifier carried for system colours.
                lumMod = systemColor.lumMod;
            }

            // Alpha is a fraction of 100000, and values above 1 are ignored. 50000 gives 0.5 and
            // alpha 127. It also applies to Color.Empty, which then becomes a transparent black
            // rather than an empty colour.
            if (alpha != null)
            {
                if (alpha.Length > 0)
                {
                    float a = alpha[0].val / 100000f;
                    if (a <= 1)
                    {
                        color = Color.FromArgb((byte)(a * 255), color.R, color.G, color.B);
                    }
                }
            }

            // Shade darkens by scaling each channel. For example, 75000 turns (200, 100, 40) into
            // (150, 75, 30). Alpha is kept.
            if (shade != null)
            {
                if (shade.Length > 0)
                {
                    float s = shade[0].val / 100000f; 
                    byte r = (byte)(s * color.R);
                    byte g = (byte)(s * color.G);
                    byte b = (byte)(s * color.B);
                    color = Color.FromArgb(color.A, r, g, b);
                }
            }

            // Tint moves each channel toward white by t*c + (1-t)*255. For example, t = 0.4 on a
            // channel of 100 gives 40 + 153 = 193. Alpha is kept.
            if (tint != null)
            {
                if (tint.Length > 0)
                {
                    float t = tint[0].val / 100000f;
                    byte r = (byte)(t * color.R + (1 - t) * 255);
                    byte g = (byte)(t * color.G + (1 - t) * 255);
                    byte b = (byte)(t * color.B + (1 - t) * 255);
                    color = Color.FromArgb(color.A, r, g, b);
                }
            }

            // The HSL group runs only when at least one HSL modifier is present. All three
            // components are worked in HSLColor's 0..255 scale, held in max.
            if (hue != null || hueOff != null || hueMod != null || sat != null || satOff != null || satMod != null ||
                lum != null || lumOff != null || lumMod != null)
            {
                HSLColor hsl = new HSLColor(color);

                int h = hsl.GetHue();
                int s = hsl.GetSaturation();
                int l = hsl.GetLuminance();
                int max = 255;

                if (hue != null)
                {
                    // An absolute hue replaces the current one, rescaled from 60000ths of a degree
                    // as in the hsl branch.
                    h = (int)((long)hue[0].val * max / 21600000);
                }
                if (hueMod != null)
                {
                    // hueMod multiplies by val/100000 in integer arithmetic. The result is clamped
                    // at 255 on the upper side only.
                    h = h * hueMod[0].val / 100000;
                    if (h > max)
                    {
                        h = max;
                    }
                }
                if (hueOff != null)
                {
                    // hueOff adds an angle rescaled to 0..255. The sum is clamped to 0..255, not
                    // wrapped around the colour circle.
                    h = h + (int)((long)hueOff[0].val * max / 21600000);
                    if (h > max)
                    {
                        h = max;
                    }
                    else if (h < 0)
                    {
                        h = 0;
                    }
                }

                if (sat != null)
                {
                    // An absolute saturation is rescaled from 0..100000 to 0..255.
                    s = (int)((long)sat[0].val * max / 100000);
                }
                if (satMod != null)
                {
                    // satMod scales the current value. For example, s = 200 with 50000 gives 100.
                    s = s * satMod[0].val / 100000;
                    if (s > max)
                    {
                        s = max;
                    }
                }
                if (satOff != null)
                {
                    // satOff adds a share of 255 and is then clamped. For example, 20000 adds 51.
                    s = s + satOff[0].val * max / 100000;
                    if (s > max)
                    {
                        s = max;
                    }
                    else if (s < 0)
                    {
                        s = 0;
                    }
                }

                if (lum != null)
                {
                    // An absolute luminance is rescaled from 0..100000 to 0..255.
                    l = (int)((long)lum[0].val * max / 100000);
                }
                if (lumMod != null)
                {
                    // lumMod runs before lumOff. For example, l = 100 with lumMod 60000 gives 60,
                    // and lumOff 40000 then adds 102 for 162.
                    l = l * lumMod[0].val / 100000;
                    if (l > max)
                    {
                        l = max;
                    }
                }
                if (lumOff != null)
                {
                    // The offset result is clamped to 0..255.
                    l = l + lumOff[0].val * max / 100000;
                    if (l > max)
                    {
                        l = max;
                    }
                    else if (l < 0)
                    {
                        l = 0;
                    }
                }

                // The colour is rebuilt from the adjusted values while keeping the alpha found
                // earlier. FromHSL takes luminance before saturation.
                color = Color.FromArgb(color.A, HSLColor.FromHSL(h, l, s));
            }

            return color;
        }

        /// <summary>
        /// Each preset name maps to a fixed opaque RGB. A value with no case returns Color.Empty.
        /// </summary>
        private static Color GetColorByST_PresetColorVal(FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal val)
        {
            Color color = Color.Empty;
            switch (val)
            {
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.aliceBlue:
                    color = Color.FromArgb(255, 240, 248, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.antiqueWhite:
                    color = Color.FromArgb(255, 250, 235, 215);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.aqua:
                    color = Color.FromArgb(255, 0, 255, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.aquamarine:
                    color = Color.FromArgb(255, 127, 255, 212);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.azure:
                    color = Color.FromArgb(255, 240, 255, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.beige:
                    color = Color.FromArgb(255, 245, 245, 220);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.bisque:
                    color = Color.FromArgb(255, 255, 228, 196);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.black:
                    color = Color.FromArgb(255, 0, 0, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.blanchedAlmond:
                    color = Color.FromArgb(255, 255, 235, 205);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.blue:
                    color = Color.FromArgb(255, 0, 0, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.blueViolet:
                    color = Color.FromArgb(255, 138, 43, 226);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.brown:
                    color = Color.FromArgb(255, 165, 42, 42);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.burlyWood:
                    color = Color.FromArgb(255, 222, 184, 135);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.cadetBlue:
                    color = Color.FromArgb(255, 95, 158, 160);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.chartreuse:
                    color = Color.FromArgb(255, 127, 255, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.chocolate:
                    color = Color.FromArgb(255, 210, 105, 30);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.coral:
                    color = Color.FromArgb(255, 255, 127, 80);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.cornflowerBlue:
                    color = Color.FromArgb(255, 100, 149, 237);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.cornsilk:
                    color = Color.FromArgb(255, 255, 248, 220);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.crimson:
                    color = Color.FromArgb(255, 220, 20, 60);
                    break;
                // Same value as aqua.
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.cyan:
                    color = Color.FromArgb(255, 0, 255, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.deepPink:
                    color = Color.FromArgb(255, 255, 20, 147);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.deepSkyBlue:
                    color = Color.FromArgb(255, 0, 191, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dimGray:
                    color = Color.FromArgb(255, 105, 105, 105);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkBlue:
                    color = Color.FromArgb(255, 0, 0, 139);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkCyan:
                    color = Color.FromArgb(255, 0, 139, 139);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkGoldenrod:
                    color = Color.FromArgb(255, 184, 134, 11);
                    break;
                // In this table dkGray (169) is lighter than gray (128).
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkGray:
                    color = Color.FromArgb(255, 169, 169, 169);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkGreen:
                    color = Color.FromArgb(255, 0, 100, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkKhaki:
                    color = Color.FromArgb(255, 189, 183, 107);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkMagenta:
                    color = Color.FromArgb(255, 139, 0, 139);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkOliveGreen:
                    color = Color.FromArgb(255, 85, 107, 47);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkOrange:
                    color = Color.FromArgb(255, 255, 140, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkOrchid:
                    color = Color.FromArgb(255, 153, 50, 204);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkRed:
                    color = Color.FromArgb(255, 139, 0, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkSalmon:
                    color = Color.FromArgb(255, 233, 150, 122);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkSeaGreen:
                    color = Color.FromArgb(255, 143, 188, 139);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkSlateBlue:
                    color = Color.FromArgb(255, 72, 61, 139);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkSlateGray:
                    color = Color.FromArgb(255, 47, 79, 79);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkTurquoise:
                    color = Color.FromArgb(255, 0, 206, 209);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dkViolet:
                    color = Color.FromArgb(255, 148, 0, 211);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.dodgerBlue:
                    color = Color.FromArgb(255, 30, 144, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.firebrick:
                    color = Color.FromArgb(255, 178, 34, 34);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.floralWhite:
                    color = Color.FromArgb(255, 255, 250, 240);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.forestGreen:
                    color = Color.FromArgb(255, 34, 139, 34);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.fuchsia:
                    color = Color.FromArgb(255, 255, 0, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.gainsboro:
                    color = Color.FromArgb(255, 220, 220, 220);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ghostWhite:
                    color = Color.FromArgb(255, 248, 248, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.gold:
                    color = Color.FromArgb(255, 255, 215, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.goldenrod:
                    color = Color.FromArgb(255, 218, 165, 32);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.gray:
                    color = Color.FromArgb(255, 128, 128, 128);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.green:
                    color = Color.FromArgb(255, 0, 128, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.greenYellow:
                    color = Color.FromArgb(255, 173, 255, 47);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.honeydew:
                    color = Color.FromArgb(255, 240, 255, 240);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.hotPink:
                    color = Color.FromArgb(255, 255, 105, 180);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.indianRed:
                    color = Color.FromArgb(255, 205, 92, 92);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.indigo:
                    color = Color.FromArgb(255, 75, 0, 130);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ivory:
                    color = Color.FromArgb(255, 255, 255, 240);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.khaki:
                    color = Color.FromArgb(255, 240, 230, 140);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.lavender:
                    color = Color.FromArgb(255, 230, 230, 250);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.lavenderBlush:
                    color = Color.FromArgb(255, 255, 240, 245);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.lawnGreen:
                    color = Color.FromArgb(255, 124, 252, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.lemonChiffon:
                    color = Color.FromArgb(255, 255, 250, 205);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.lime:
                    color = Color.FromArgb(255, 0, 255, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.limeGreen:
                    color = Color.FromArgb(255, 50, 205, 50);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.linen:
                    color = Color.FromArgb(255, 250, 240, 230);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltBlue:
                    color = Color.FromArgb(255, 173, 216, 230);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltCoral:
                    color = Color.FromArgb(255, 240, 128, 128);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltCyan:
                    color = Color.FromArgb(255, 224, 255, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltGoldenrodYellow:
                    color = Color.FromArgb(255, 250, 250, 120);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltGray:
                    color = Color.FromArgb(255, 211, 211, 211);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltGreen:
                    color = Color.FromArgb(255, 144, 238, 144);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltPink:
                    color = Color.FromArgb(255, 255, 182, 193);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltSalmon:
                    color = Color.FromArgb(255, 255, 160, 122);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltSeaGreen:
                    color = Color.FromArgb(255, 32, 178, 170);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltSkyBlue:
                    color = Color.FromArgb(255, 135, 206, 250);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltSlateGray:
                    color = Color.FromArgb(255, 119, 136, 153);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltSteelBlue:
                    color = Color.FromArgb(255, 176, 196, 222);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.ltYellow:
                    color = Color.FromArgb(255, 255, 255, 224);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.magenta:
                    // Same value as fuchsia.
                    color = Color.FromArgb(255, 255, 0, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.maroon:
                    color = Color.FromArgb(255, 128, 0, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medAquamarine:
                    color = Color.FromArgb(255, 102, 205, 170);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medBlue:
                    color = Color.FromArgb(255, 0, 0, 205);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medOrchid:
                    color = Color.FromArgb(255, 186, 85, 211);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medPurple:
                    color = Color.FromArgb(255, 147, 112, 219);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medSeaGreen:
                    color = Color.FromArgb(255, 60, 179, 113);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medSlateBlue:
                    color = Color.FromArgb(255, 123, 104, 238);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medSpringGreen:
                    color = Color.FromArgb(255, 0, 250, 154);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medTurquoise:
                    color = Color.FromArgb(255, 72, 209, 204);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.medVioletRed:
                    color = Color.FromArgb(255, 199, 21, 133);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.midnightBlue:
                    color = Color.FromArgb(255, 25, 25, 112);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.mintCream:
                    color = Color.FromArgb(255, 245, 255, 250);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.mistyRose:
                    color = Color.FromArgb(255, 255, 228, 225);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.moccasin:
                    color = Color.FromArgb(255, 255, 228, 181);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.navajoWhite:
                    color = Color.FromArgb(255, 255, 222, 173);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.navy:
                    color = Color.FromArgb(255, 0, 0, 128);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.oldLace:
                    color = Color.FromArgb(255, 253, 245, 230);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.olive:
                    color = Color.FromArgb(255, 128, 128, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.oliveDrab:
                    color = Color.FromArgb(255, 107, 142, 35);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.orange:
                    color = Color.FromArgb(255, 255, 165, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.orangeRed:
                    color = Color.FromArgb(255, 255, 69, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.orchid:
                    color = Color.FromArgb(255, 218, 112, 214);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.paleGoldenrod:
                    color = Color.FromArgb(255, 238, 232, 170);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.paleGreen:
                    color = Color.FromArgb(255, 152, 251, 152);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.paleTurquoise:
                    color = Color.FromArgb(255, 175, 238, 238);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.paleVioletRed:
                    color = Color.FromArgb(255, 219, 112, 147);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.papayaWhip:
                    color = Color.FromArgb(255, 255, 239, 213);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.peachPuff:
                    color = Color.FromArgb(255, 255, 218, 185);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.peru:
                    color = Color.FromArgb(255, 205, 133, 63);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.pink:
                    color = Color.FromArgb(255, 255, 192, 203);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.plum:
                    color = Color.FromArgb(255, 221, 160, 221);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.powderBlue:
                    color = Color.FromArgb(255, 176, 224, 230);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.purple:
                    color = Color.FromArgb(255, 128, 0, 128);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.red:
                    color = Color.FromArgb(255, 255, 0, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.rosyBrown:
                    color = Color.FromArgb(255, 188, 143, 143);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.royalBlue:
                    color = Color.FromArgb(255, 65, 105, 225);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.saddleBrown:
                    color = Color.FromArgb(255, 139, 69, 19);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.salmon:
                    color = Color.FromArgb(255, 250, 128, 114);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.sandyBrown:
                    color = Color.FromArgb(255, 244, 164, 96);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.seaGreen:
                    color = Color.FromArgb(255, 46, 139, 87);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.seaShell:
                    color = Color.FromArgb(255, 255, 245, 238);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.sienna:
                    color = Color.FromArgb(255, 160, 82, 45);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.silver:
                    color = Color.FromArgb(255, 192, 192, 192);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.skyBlue:
                    color = Color.FromArgb(255, 135, 206, 235);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.slateBlue:
                    color = Color.FromArgb(255, 106, 90, 205);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.slateGray:
                    color = Color.FromArgb(255, 112, 128, 144);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.snow:
                    color = Color.FromArgb(255, 255, 250, 250);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.springGreen:
                    color = Color.FromArgb(255, 0, 255, 127);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.steelBlue:
                    color = Color.FromArgb(255, 70, 130, 180);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.tan:
                    color = Color.FromArgb(255, 210, 180, 140);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.teal:
                    color = Color.FromArgb(255, 0, 128, 128);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.thistle:
                    color = Color.FromArgb(255, 216, 191, 216);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.tomato:
                    color = Color.FromArgb(255, 255, 99, 71);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.turquoise:
                    color = Color.FromArgb(255, 64, 224, 208);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.violet:
                    color = Color.FromArgb(255, 238, 130, 238);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.wheat:
                    color = Color.FromArgb(255, 245, 222, 179);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.white:
                    color = Color.FromArgb(255, 255, 255, 255);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.whiteSmoke:
                    color = Color.FromArgb(255, 245, 245, 245);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.yellow:
                    color = Color.FromArgb(255, 255, 255, 0);
                    break;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_PresetColorVal.yellowGreen:
                    color = Color.FromArgb(255, 154, 205, 50);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Gets SRGBColor by color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>The SRGBColor object.</returns>
        public static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor GetDrawingColorByColor(Color color)
        {
            // Writes three RGB bytes. The alpha child follows only for a colour that is not fully
            // opaque.
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor srgbColor = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SRgbColor();
            srgbColor.val = new byte[3];
            srgbColor.val[0] = color.R;
            srgbColor.val[1] = color.G;
            srgbColor.val[2] = color.B;
            // Alpha is stored as a fraction of 100000, so alpha 128 gives 100000 * 128/255 =
            // 50196. GetColorByDrawingColor reads it back as 0.50196 * 255 = 127.99, truncated to
            // 127. So alpha can drop by one on a round trip.
            if (color.A != 255)
            {
                srgbColor.alpha = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedPercentage[1];
                srgbColor.alpha[0] = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PositiveFixedPercentage();
                srgbColor.alpha[0].val = (int)(100000f * ((float)color.A / 255));
            }
            return srgbColor;
        }

        /// <summary>
        /// Gets the C T_ color by color.
        /// </summary>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <returns>
        /// The color.
        /// </returns>
        public static FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color GetCT_ColorByColor(Color color)
        {
            // Writes four ARGB bytes, the layout GetColorByCT_Color reads with alpha in byte 0.
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ctColor = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color();
            // Every fully transparent colour is replaced by Color.Empty, whose ToArgb is 0, so any
            // alpha-0 colour is written as four zero bytes.
            if (color.A == 0)
            {
                color = Color.Empty;
            }
            // ToArgb packs 0xAARRGGBB. BitConverter gives the bytes in machine order, which is BB
            // GG RR AA on a little-endian machine, and the reverse turns that into AA RR GG BB.
            // Example: ARGB (255, 0x12, 0x34, 0x56) becomes {FF, 12, 34, 56}.
            byte[] rgb = BitConverter.GetBytes(color.ToArgb());
            Array.Reverse(rgb);
            ctColor.rgb = rgb;
            return ctColor;
        }

        /// <summary>
        /// Gets a CT_Dxf and converts it to an excel xf.
        /// </summary>
        /// <param name="ctDxf">
        /// The CT_Dxf.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors.
        /// </param>
        /// <returns>
        /// The IExcelXF.
        /// </returns>
        public static IExcelXF GetExcelXFByCT_Dxf(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf ctDxf,
            ArrayList themeColors)
        {
            // Converts with no indexed colour table and no product.
            return GetExcelXFByCT_Dxf(ctDxf, themeColors, null);
        }

        /// <summary>
        /// Gets a CT_Dxf and converts it to an excel xf.
        /// </summary>
        /// <param name="ctDxf">
        /// The CT_Dxf.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors.
        /// </param>
        /// <returns>
        /// The IExcelXF.
        /// </returns>
        public static IExcelXF GetExcelXFByCT_Dxf(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf ctDxf,
            ArrayList themeColors,
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors)
        {
            // Converts with no product, so the SpreadWin-only handling below is skipped: the range
            // check on the number format id, the font size and the explicit no-strikeout flag.
            return GetExcelXFByCT_Dxf(ctDxf, themeColors, indexedRgbColors, null);
        }

        /// <summary>
        /// Gets a CT_Dxf and converts it to an excel xf.
        /// </summary>
        /// <param name="ctDxf">
        /// The CT_Dxf.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors.
        /// </param>
        /// <param name="indexedRgbColors">
        /// The indexed RGB colors.
        /// </param>
        /// <param name="product">
        /// The product.
        /// </param>
        /// <returns>
        /// The IExcelXF.
        /// </returns>
        public static IExcelXF GetExcelXFByCT_Dxf(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf ctDxf,
            ArrayList themeColors,
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors,
            object product)
        {
            // A null differential format gives null, not an empty format.
            if (ctDxf == null)
            {
                return null;
            }
            ExcelXFormat xf = new ExcelXFormat();
            // SpreadWin gets extra handling below. It covers the format id range check, the font
            // size and the no-strikeout flag, and auto colours that resolve to a colour instead of
            // Color.Empty.
            bool isResult2IS = product is ISupportedProduct && ((ISupportedProduct)product).Product ==
                SupportedProduct.SpreadWin;
            if (ctDxf.numFmt != null)
            {
                if (isResult2IS)
                {
                    // For SpreadWin an id above short.MaxValue is not stored, and FormatID keeps
                    // its default. Other products cast numFmtId to short without this check.
                    if (ctDxf.numFmt.numFmtId <= short.MaxValue)
                    {
                        xf.FormatID = (short)ctDxf.numFmt.numFmtId;
                    }
                }
                else
                {
                    xf.FormatID = (short)ctDxf.numFmt.numFmtId;
                }
                // The format code is copied whether or not the id was stored.
                xf.Format = ctDxf.numFmt.formatCode;
            }
            if (ctDxf.font != null)
            {
                // Items and ItemsElementName are parallel arrays: element i names what Items[i]
                // holds. The loop is driven by ItemsElementName, so both arrays must be present
                // and of equal length.
                if (ctDxf.font.Items != null)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Font ctFont = ctDxf.font;
                    if (ctFont != null)
                    {
                        FontStyle style = FontStyle.Regular;
                        double fontSize = 1;
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType[] choices = ctFont.ItemsElementName;
                        object[] objs = ctFont.Items;
                        for (int i = 0; i < choices.Length; i++)
                        {
                            switch (choices[i])
                            {
                                // Bold true sets the bold flag and clears the regular flag. Bold
                                // false only marks regular as set, so a later italic true clears
                                // it again.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.b:
                                    if (((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)objs[i]).val)
                                    {
                                        style |= FontStyle.Bold;
                                        xf.IsBoldFontStyleSet = true;
                                        xf.IsRegularFontStyleSet = false;
                                    }
                                    else
                                    {
                                        xf.IsRegularFontStyleSet = true;
                                    }

                                    break;
                                // Underline may arrive as a boolean or as an underline kind. Every
                                // kind except none counts as underlined, and an explicit none or
                                // false is kept as a no-underline flag.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.u:
                                    if (objs[i] is FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)
                                    {
                                        if (((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)objs[i]).val)
                                        {
                                            style |= FontStyle.Underline;
                                        xf.IsUnderlineFontStyleSet = true;
                                        }
                                        else
                                        {
                                            xf.IsNoUnderlineFontStyleSet = true;
                                        }
                                    }
                                    else
                                    {
                                        if (objs[i] is FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty)
                                        {
                                            if (((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty)objs[i]).val !=
                                                FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.none)
                                            {
                                                style |= FontStyle.Underline;
                                                xf.IsUnderlineFontStyleSet = true;
                                            }
                                            else
                                            {
                                                xf.IsNoUnderlineFontStyleSet = true;
                                            }
                                        }
                                    }
                                    break;
                                // Italic follows the same flag rules as bold.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.i:
                                    if (((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)objs[i]).val)
                                    {
                                        style |= FontStyle.Italic;
                                        xf.IsItalicFontStyleSet = true;
                                        xf.IsRegularFontStyleSet = false;
                                    }
                                    else
                                    {
                                        xf.IsRegularFontStyleSet = true;
                                    }

                                    break;
                                // Strike true sets the strikeout flag. For SpreadWin, strike false
                                // is kept as an explicit no-strikeout flag.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.strike:
                                    if (((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)objs[i]).val)
                                    {
                                        style |= FontStyle.Strikeout;
                                        xf.IsStrikeoutFontStyleSet = true;
                                    }
                                    else if (isResult2IS)
                                    {
                                        xf.IsNoStrikeoutFontStyle = true;
                                    }
                                    else
                                    {
                                        xf.IsNoUnderlineFontStyleSet = true;
                                    }
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.name:
                                    {
                                        string val = ((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_FontName)objs[i]).val;
                                        break;
                                    }
                                // The size is copied into the format only for SpreadWin.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.sz:
                                    {
                                        fontSize = ((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_FontSize)objs[i]).val;
                                        if (isResult2IS)
                                        {
                                            xf.FontSize = (float)fontSize;
                                        }
                                        break;
                                    }
                                // The colour is resolved with the product, so an auto font colour
                                // becomes Color.Black for SpreadWin and Color.Empty otherwise.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.color:
                                    xf.ForeColor = GetColorByCT_Color((FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color)objs[i],
                                        themeColors, indexedRgbColors, product);
                                    break;
                                // charset, outline, scheme and shadow are not carried into the
                                // format.
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.charset:
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.outline:
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.scheme:
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.shadow:
                                    break;
                            }
                        }
                    }
                }
            }

            if (ctDxf.fill != null)
            {
                // In a differential format the pattern fill colour is taken from bgColor and
                // stored as BackForeColor. Of the pattern types only none is mapped, to
                // FillPattern.NoFill; any other type leaves FillPattern as it was.
                if (ctDxf.fill.Item is FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill patternFill =
                        (FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill)ctDxf.fill.Item;
                    if (patternFill.patternTypeSpecified)
                    {
                        switch (patternFill.patternType)
                        {
                            case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.none:
                                xf.FillPattern = FillPattern.NoFill;
                                break;
                        }
                    }
                    // Both branches give Color.Empty for an auto bgColor. SpreadWin gets the
                    // Color.Empty passed as autoColor, and other products get Color.Empty from the
                    // auto rule.
                    if (product is ISupportedProduct && ((ISupportedProduct)product).Product == SupportedProduct.SpreadWin)
                    {
                        xf.BackForeColor = GetColorByCT_Color(patternFill.bgColor, themeColors, indexedRgbColors,
                            Color.Empty, product);
                    }
                    else
                    {
                        xf.BackForeColor = GetColorByCT_Color(patternFill.bgColor, themeColors, indexedRgbColors,
                            product);
                    }
                }
                else
                {
                    // The first stop whose resolved colour has non-zero alpha becomes the
                    // background. Color.Empty has alpha 0, so stops with no usable colour are
                    // skipped. The stop array must not be null.
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_GradientFill gradientFill =
                        ctDxf.fill.Item as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_GradientFill;
                    if (gradientFill != null)
                    {
                        // because spread does not support gradient fill, so will apply the background color.
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_GradientStop[] stops = gradientFill.stop;
                        for (int k = 0; k < stops.Length; k++)
                        {
                            Color ct_color = GetColorByCT_Color(stops[k].color, themeColors, indexedRgbColors, product);
                            if (ct_color.A > 0)
                            {
                                xf.BackForeColor = ct_color;
                                break;
                            }
                        }
                    }
                }
            }

            // GetBorder fills five-slot colour and style arrays. BorderSet becomes true as soon as
            // a border element exists, even if it has no sides.
            if (ctDxf.border != null)
            {
                FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Border border = ctDxf.border;

                Color[] colors;
                int[] styles;

                GetBorder(border, themeColors, out colors, out styles, indexedRgbColors, product);
                xf.BorderSet = true;

                xf.SetBorderColor(colors);
                xf.SetBorderStyle(styles);
            }

            return xf;
        }

        // Converts a length in pt or mm to EMUs; anything else gives 25400.
        internal static int ConvertTimeToInt(string target)
        {
            // Lengths are converted to EMUs at 12700 per point. Millimetres go through points at
            // 12700 * 72 / 25.4 = 36000 per mm, so "1.5pt" gives 19050 and "2mm" gives 72000.
            // double.Parse uses the current culture. A parse failure, and a null target, both end
            // in the catch.
            try
            {
                if (target.EndsWith("pt"))
                {
                    return (int)(double.Parse(target.Replace("pt", string.Empty)) * 12700);
                }
                else if (target.EndsWith("mm"))
                {
                    return (int)(double.Parse(target.Replace("mm", string.Empty)) * 12700 * 72 / 25.4);
                }
                else
                {
                    return 25400;
                }
            }
            catch
            {
                return 25400;
            }
        }

        internal static int ConvertPixelsToInt(string target)
        {
            // 65535 is the result for anything that cannot be read. A trailing 'f' marks an
            // integer fixed-point value that is taken as it is: "32768f" gives 32768, while "1.5f"
            // fails and gives 65535. Otherwise the text is a fraction, parsed in the current
            // culture and scaled by 65535, so "0.5" gives 32767.
            int iRst = 65535;
            try
            {
                if (target.EndsWith("f"))
                {
                    iRst = int.Parse(target.Replace("f", string.Empty));
                }
                else
                {
                    //如果小数，按比例转换为65535
                    float fRst = 0f;
                    if (float.TryParse(target, out fRst))
                    {
                        iRst = (int)(fRst * (float)65535);
                    }

                }
                return iRst;
            }
            catch
            {
                return 65535;
            }
        }

        /// <summary>
        /// Gets color by string.
        /// </summary>
        /// <param name="target">The target color string.</param>
        /// <param name="filter">The filter string.</param>
        /// <returns>The result color.</returns>
        internal static Color ConvertStringValueToColor(string target,
            string filter)
        {
            Color resColor = Color.Empty;
            if (!string.IsNullOrEmpty(target))
            {
                try
                {
                    // For the colour part, everything from '[' on is dropped and "#RGB" is widened
                    // to "#RRGGBB" ("#f80" becomes "#ff8800"). ColorConverter then parses the rest
                    // invariantly as hex or a colour name. A parse failure is swallowed, and the
                    // colour stays Color.Empty, which ends as black below.
                    ColorConverter converter = new ColorConverter();
                    int i = target.IndexOf("[");
                    string colorValue = target;
                    if (i > -1)
                    {
                        colorValue = colorValue.Substring(0, i);
                    }

                    colorValue = colorValue.Trim();
                    if (colorValue.Length == 4 && colorValue[0] == '#')
                    {
                        colorValue = "#" + colorValue[1] + colorValue[1] + colorValue[2] +
                            colorValue[2] + colorValue[3] + colorValue[3];
                    }
                    resColor = (Color)converter.ConvertFromInvariantString(colorValue);
                }
                catch
                {
                }
            }
            // The opacity comes from filter; without one the colour is fully opaque.
            int alpa = 255;

            if (!string.IsNullOrEmpty(filter))
            {
                // something like 65535f, 60% or 0.6
                char s = filter[filter.Length - 1];
                // A trailing 'f' marks a 16.16 fixed value, divided by 258 in integer arithmetic:
                // "32768f" gives 127 and "65535f" gives 254, so a higher value is more opaque. A
                // failed TryParse still writes 0 to alpa, so an unreadable value gives alpha 0.
                if (s.ToString().ToLower() == "f")
                {
                    if (int.TryParse(filter.Substring(0, filter.Length - 1), out alpa))
                    {
                        alpa = (int)Math.Round((double)(alpa / 258));
                    }
                }
                else if (filter[filter.Length - 1].ToString().ToLower() == "%")
                {
                    // A trailing '%' gives alpha = 255 - 2.55 * p, so "60%" gives 102. A higher
                    // percentage is more transparent, the reverse of the 'f' form. A failed
                    // TryParse here also leaves alpa at 0.
                    if (int.TryParse(filter.Substring(0, filter.Length - 1), out alpa))
                    {
                        alpa = (int)((double)255 - ((double)2.55 * alpa));
                    }
                }
                else
                {
                    // Plain decimals from 0 to 1 follow the percentage rule: "0.6" gives 255 - 153
                    // = 102. Values outside 0..1, or text that cannot be read in the current
                    // culture, keep 255.
                    float a = 1;
                    // decimal.
                    if (float.TryParse(filter, out a)
                        && a >= 0 && a <= 1)
                    {
                        alpa = (int)(255 - 255 * a);
                    }
                }
            }

            // The alpha must end in 0..255, because Color.FromArgb throws ArgumentException
            // otherwise. For example, "70000f" gives 271 and "120%" gives -51.
            resColor = Color.FromArgb(alpa, resColor.R, resColor.G, resColor.B);

            return resColor;
        }

        /// <summary>
        /// Writes a VML dash style: Dot becomes the numeric pattern "1 1", DashDotDot becomes
        /// "longDashDotDot", and Solid, Custom and anything else become "solid". Each output reads
        /// back to the same DashStyle through GetDashStyleByLineDashStyle. For example, "1 1"
        /// becomes "11", two digits, and '1' maps to "dot".
        /// </summary>
        internal static string GetLineDashStyleByDashStyle(System.Drawing.Drawing2D.DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    return "dash";
                case System.Drawing.Drawing2D.DashStyle.Dot:
                    return "1 1";
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    return "dashDot";
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    return "longDashDotDot";
                default:
                    return "solid";
            }
        }

        internal static System.Drawing.Drawing2D.DashStyle GetDashStyleByLineDashStyle(string lineStyle)
        {
            // A missing style is solid.
            if (string.IsNullOrEmpty(lineStyle))
            {
                return System.Drawing.Drawing2D.DashStyle.Solid;
            }

            // try to get int value.

            int iLine = 0;
            string line = lineStyle;
            // Numeric patterns list dash and gap lengths. With spaces removed, a 2-, 4- or 6-digit
            // string is read at positions 0, 2 and 4 only, which are the dash lengths, and each
            // becomes "dot" or "dash". So "4 3" gives "dash", "4 3 1 3" gives "dashdot", and "4 3
            // 1 3 1 3" gives "dashdotdot". A digit with no mapping adds nothing, and if nothing is
            // left the original text falls to the default case, Solid.
            string temp2dor4 = line.Replace(" ", string.Empty);
            string newline = string.Empty;
            if (int.TryParse(temp2dor4, out iLine))
            {
                if (temp2dor4.Length == 2)
                {
                    newline = LineStyleForChar(temp2dor4[0]);
                }
                else if (temp2dor4.Length == 4)
                {
                    newline = LineStyleForChar(temp2dor4[0]) + LineStyleForChar(temp2dor4[2]);
                }
                else if (temp2dor4.Length == 6)
                {
                    newline = LineStyleForChar(temp2dor4[0]) + LineStyleForChar(temp2dor4[2])
                        + LineStyleForChar(temp2dor4[4]);

                }
            }

            if (!string.IsNullOrEmpty(newline))
            {
                line = newline;
            }

            // Names are compared case-insensitively. Short and long variants collapse onto the
            // four GDI+ dash styles, and unknown names are Solid.
            switch (line.ToLower())
            {
                case "solid":
                    return System.Drawing.Drawing2D.DashStyle.Solid;
                case "dot":

                case "shortdot":
                    return System.Drawing.Drawing2D.DashStyle.Dot;
                case "dash":
                case "shortdash":
                case "longdash":
                    return System.Drawing.Drawing2D.DashStyle.Dash;
                case "dashdot":
                case "shortdashdot":
                case "longdashdot":
                    return System.Drawing.Drawing2D.DashStyle.DashDot;
                case "dashdotdot":
                case "shortdashdotdot":
                case "longdashdotdot":
                    return System.Drawing.Drawing2D.DashStyle.DashDotDot;
                default:
                    return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }

        /// <summary>
        /// 0 and 1 are dot-length dashes, and 2, 3, 4 and 8 are dash-length ones. Other digits give
        /// an empty string, which drops out of the combined name.
        /// </summary>
        private static string LineStyleForChar(char ch)
        {
            switch (char.ToLower(ch))
            {
                case '0':
                case '1':
                    return "dot";
                case '2':
                case '3':
                case '4':
                case '8':
                    return "dash";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the picture value by the picture stream.If the picture is actually a chart, which is a 
        /// problem in the tempate file of Microsoft Store, will remove the handle of chart and gets the 
        /// other bytes as picture stream.
        /// </summary>
        /// <param name="stream">The picture stream.</param>
        /// <returns>The picture stream.</returns>
        internal static System.IO.Stream FilterPictureFromDrawingStream(System.IO.Stream stream)
        {
            if (stream == null)
            {
                return null;
            }

            // Loads the drawing XML with XmlResolver null, so no external resources are fetched.
            // It looks for AlternateContent blocks whose Choice holds a picture whose extension
            // list has a cameraTool with a cellRange. Those blocks are removed from the wsDr root,
            // and the result is saved to a new MemoryStream at position 0. If nothing is removed,
            // the input is rewound and returned itself, so it must be seekable.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(stream);

            string name = null;
            
            System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(doc);

            // Finds the prefixed name of the first AlternateContent element, such as
            // "mc:AlternateContent", because GetElementsByTagName below matches qualified names.
            // If there is no such element, nothing is searched.
            while (reader.Read())
            {
                switch (reader.LocalName)
                {
                    case "AlternateContent":
                        name = reader.Name;
                        break;
                }
                
                if(!string.IsNullOrEmpty(name))
                {
                    break;
                }
            }

            System.Xml.XmlNodeList ListNodeList = null;
            List<System.Xml.XmlNode> needRemoveList = new List<System.Xml.XmlNode>();
            bool found = false;

            if (!string.IsNullOrEmpty(name))
            {
               ListNodeList = doc.GetElementsByTagName(name);
            }
            
            if (ListNodeList != null && ListNodeList.Count > 0)
            {
                // AlternateContent
                foreach (System.Xml.XmlNode nodewithchoice in ListNodeList)
                {
                    // found is reset for each block. Once a cameraTool with a cellRange is seen,
                    // the checks after each nested loop break out level by level up to the Choice
                    // loop.
                    found = false;
                    foreach (System.Xml.XmlNode choice in nodewithchoice.ChildNodes)
                    {
                        if (choice.LocalName == "Choice")
                        {
                            foreach (System.Xml.XmlNode anchor in choice.ChildNodes)
                            {
                                if (anchor.LocalName == "twoCellAnchor")
                                {
                                    foreach (System.Xml.XmlNode picNode in anchor.ChildNodes)
                                    {
                                        if (picNode.LocalName == "pic")
                                        {
                                            foreach (System.Xml.XmlNode nvPicPr in picNode.ChildNodes)
                                            {
                                                if (nvPicPr.LocalName == "nvPicPr")
                                                {
                                                    foreach (System.Xml.XmlNode cNvPicPr in nvPicPr.ChildNodes)
                                                    {
                                                        if (cNvPicPr.LocalName == "cNvPicPr")
                                                        {
                                                            foreach (System.Xml.XmlNode extLst in cNvPicPr.ChildNodes)
                                                            {
                                                                if (extLst.LocalName == "extLst")
                                                                {
                                                                    // excel chart.
                                                                    foreach (System.Xml.XmlNode ext in extLst.ChildNodes)
                                                                    {
                                                                        if (ext.LocalName == "ext")
                                                                        {
                                                                            foreach (System.Xml.XmlNode cameraTool in ext.ChildNodes)
                                                                            {
                                                                                if (cameraTool.LocalName == "cameraTool" && !string.IsNullOrEmpty(cameraTool.Attributes["cellRange"].Value))
                                                                                {
                                                                                    // Blocks are only collected here and removed after
                                                                                    // the walk, so the node list being enumerated is not
                                                                                    // changed inside the loops.
                                                                                    needRemoveList.Add(nodewithchoice);
                                                                                    found = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                if (found)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (found)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (found)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        if (found)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (found)
                                {
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
            }

            if (needRemoveList.Count > 0)
            {
                // The root defaults to the first child, but an XML declaration would come first,
                // so the loop looks for the wsDr element. RemoveChild accepts only direct
                // children, so each AlternateContent must sit directly under that root, or it
                // throws ArgumentException.
                System.Xml.XmlNode rootNode = doc.ChildNodes[0];
                foreach (System.Xml.XmlNode node in doc.ChildNodes)
                {
                    if (node.LocalName == "wsDr")
                    {
                        rootNode = node;
                        break;
                    }
                }
                for (int m = 0; m < needRemoveList.Count; m++)
                {
                    rootNode.RemoveChild(needRemoveList[m]);
                }
                // Only the filtered path returns a different stream. The caller gets the
                // MemoryStream, and the input is not rewound on this path.
                doc.Save(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return ms;
            }

            // When the drawing is unchanged, the caller reads the original bytes again from the
            // start.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Gets the picture stream by the stream.If the picture is actually a chart, which is a 
        /// problem in the tempate file of excel 2003, will remove the handle of chart and gets the 
        /// other bytes that is picture stream.
        /// </summary>
        /// <param name="stream">
        /// The picture stream.
        /// </param>
        /// <returns>
        /// The picture stream.
        /// </returns>
        internal static System.IO.Stream FilterPictureFromDrawingStreamFor2003(System.IO.Stream stream)
        {
            if (stream == null)
            {
                return null;
            }

            // This is the VML counterpart. It finds the prefixed name of the first element with
            // local name "shape", such as "v:shape". It then removes each such shape whose
            // ClientData has ObjectType "Pict" with a Camera child, or ObjectType "Note". Shapes
            // are removed from doc.ChildNodes[0], so they must be its direct children.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            string name = null;

            doc.Load(stream);
            System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(doc);
            while (reader.Read())
            {
                switch (reader.LocalName)
                {
                    case "shape":
                        name = reader.Name;
                        break;
                }

                if (!string.IsNullOrEmpty(name))
                {
                    break;
                }
            }

            System.Xml.XmlNodeList ListNodeList = doc.GetElementsByTagName(name);
            List<System.Xml.XmlNode> needRemoveList = new List<System.Xml.XmlNode>();

            foreach (System.Xml.XmlNode node in ListNodeList)
            {
                if (node.ChildNodes != null && node.ChildNodes.Count > 0)
                {
                    foreach (System.Xml.XmlNode clientDataNode in node.ChildNodes)
                    {
                        // ClientData must carry an ObjectType attribute. Shapes of any other
                        // object type are kept.
                        if (clientDataNode.LocalName == "ClientData")
                        {
                            if (clientDataNode.Attributes["ObjectType"].Value.ToString() == "Pict")
                            {
                                foreach (System.Xml.XmlNode camera in clientDataNode.ChildNodes)
                                {
                                    if (camera.LocalName == "Camera")
                                    {
                                        needRemoveList.Add(node);
                                    }
                                }
                            }
                            else if (clientDataNode.Attributes["ObjectType"].Value.ToString() == "Note")
                            {
                                // Note shapes are collected too, and the break ends the scan of
                                // this shape's children.
                                needRemoveList.Add(node);
                                break;
                            }
                        }
                    }
                }
            }

            if (needRemoveList.Count > 0)
            {
                System.Xml.XmlNode xn = doc.ChildNodes[0];

                for (int m = 0; m < needRemoveList.Count; m++)
                {
                    xn.RemoveChild(needRemoveList[m]);
                }
                doc.Save(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                // Unlike the DrawingML variant, this path also rewinds the input, so both streams
                // come back at position 0.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return ms;
            }

            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Merges the two streams.
        /// The function is mainly supporting the scenario on the issue where Excel can't open 
        /// the table that we save since a table length restriction in EXCEL.
        /// If you save a workbook which contains a table(name as list in 2003) that has more than 33XXXX characters
        /// then Excel can't open the file.Save the workbook can only need two streams to 
        /// represent a workbook instance.
        /// </summary>
        /// <param name="stream1">
        /// The first stream.
        /// </param>
        /// <param name="stream2">
        /// The second stream.
        /// </param>
        /// <returns>
        /// The merged one.
        /// </returns>
        internal static System.IO.Stream MergeStream(System.IO.Stream stream1, System.IO.Stream stream2)
        {
            // If either stream is null, the other is returned as it is, not copied; if both are
            // null the result is null.
            if (stream1 == null || stream2 == null)
            {
                if (stream1 != null)
                {
                    return stream1;
                }
                if (stream2 != null)
                {
                    return stream2;
                }
                return null;
            }

            // Splices two XML documents into one. stream1 is copied up to, but not including, its
            // last '<', which drops its final closing tag. stream2 is copied from just after its
            // first '>', which drops its first tag. Example: "<a><b/></a>" and "<a><c/></a>" give
            // "<a><b/>" + "<c/></a>" = "<a><b/><c/></a>" in a new MemoryStream.
            System.IO.Stream result = new System.IO.MemoryStream();
            // BinaryReader and BinaryWriter default to UTF-8. Both inputs must be seekable,
            // because Length and Seek are used. The readers and the writer are not disposed, which
            // leaves all three streams open.
            System.IO.BinaryReader reader1 = new System.IO.BinaryReader(stream1);
            System.IO.BinaryReader reader2 = new System.IO.BinaryReader(stream2);
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(result);

            // count stays 0 when stream1 has no '<', and then nothing of stream1 is copied.
            long count = 0;
            // find the last '<'
            for (long index = stream1.Length - 1; index >= 0; index--)
            {
                // Scans backwards one byte offset at a time, seeking before each ReadChar. For
                // "<a><b/></a>" the last '<' is at offset 7.
                stream1.Seek(index, System.IO.SeekOrigin.Begin);
                char ch = reader1.ReadChar();
                // find out the idx
                if (ch == '<')
                {
                    count = index;
                    break;
                }
            }
            // Back to the start to copy the kept prefix.
            stream1.Seek(0, System.IO.SeekOrigin.Begin);

            for (long index = 0; index < count; index++)
            {
                // skip the last element.
                // at this time, we can skip '>'
                writer.Write(reader1.ReadChar());
            }
            // Stream.CanRead stays true at the end of a stream, so these loops end on other
            // grounds. The first ends at the first '>'. The second ends when ReadChar throws at
            // the end and the catch breaks out. stream2 must contain a '>', or
            // EndOfStreamException escapes from the first loop.
            while (stream2.CanRead)
            {
                char ch = reader2.ReadChar();
                if (ch == '>')
                {
                    break;
                }
            }
            while (stream2.CanRead)
            {
                try
                {
                    char ch = reader2.ReadChar();
                    writer.Write(ch);
                }
                catch
                {
                    break;
                }

            }
            // All three streams are rewound, so the inputs can be read again and the result is
            // ready to read.
            result.Seek(0, System.IO.SeekOrigin.Begin);
            stream1.Seek(0, System.IO.SeekOrigin.Begin);
            stream2.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Gets excel way's shape id by gemini's id.
        /// </summary>
        /// <param name="id">
        /// The gemini's id.
        /// </param>
        /// <returns>
        /// The excel way's id.
        /// </returns>
        public static string GetNameFromShapeID(string id)
        {
            // Turns a stored shape id back into a display name. Escapes of byte-range characters
            // become the characters themselves, and escapes marked with a "_x005f" prefix lose the
            // marker and stay literal. GetShapeIDFromName does the reverse. A null id gives null.
            if (id == null)
            {
                return null;
            }

            string originalString = id;
            // An id made of "_x0000_s" once, followed by a number, becomes "Picture " plus the
            // number modulo 1024: "_x0000_s1025" gives "Picture 1". Ids with the marker repeated,
            // or a tail that is not a number, are left to the loop below.
            if (originalString.StartsWith("_x0000_s") && originalString.IndexOf("_x0000_s") == originalString.LastIndexOf("_x0000_s"))
            {
                // fix up some name that end with _x0000_s_x0000_s_x0000_s
                string temp = originalString.Replace("_x0000_s", string.Empty);
                int test = 0;
                if (int.TryParse(temp, out test))
                {
                    originalString = "Picture " + (test % 1024).ToString();
                }
            }

            // Each byte-range character except '_' (95) is tried in turn. Its escape is "_x" plus
            // four lowercase hex digits from GetEscapeString, such as "_x0020_" for a space, and
            // matching ignores case.
            for (ushort index = 0; index < 256; index++)
            {
                // remove _x005f which is "_" by excel.
                if (index == 95)
                {
                    continue;
                }

                char ch = (char)index;
                // get the escape string.
                string invalidCharacter = GetEscapeString(ch);
                if (!originalString.ToLower().Contains(invalidCharacter.ToLower()))
                {
                    continue;
                }

                int prevIndex = originalString.ToLower().IndexOf(invalidCharacter.ToLower());
                int idx = prevIndex;
                string subStr = null;
                string temp = originalString;
                while (true)
                {
                    // An escape directly after "_x005f" (lowercase f, compared exactly) is a
                    // literal, so only the marker is removed. Example: "A_x005f_x0020_B" becomes
                    // "A_x0020_B".
                    if (idx > 5 && originalString.Substring(idx - 6, 6) == "_x005f")
                    {
                        originalString = originalString.Remove(idx - 6, 6);
                    }
                    else
                    {

                        // check if the left characters are _xXXXX_xXXXX or _xXXXX_.
                        // if so, then this characters are valid, we should not replace it.
                        // we may need to check the _x005f_ at first.
                        subStr = originalString.Substring(idx, 7);

                        // Otherwise the 7-character escape becomes its character, and
                        // string.Replace changes every copy of it in the name at once:
                        // "My_x0020_Pic" gives "My Pic". An escape written with an uppercase X
                        // contains no 'x' and is stepped over.
                        if (subStr.Contains("x"))
                        {
                            originalString = originalString.Replace(subStr, ch.ToString());
                            idx++;
                        }
                        else
                        {
                            idx++;
                        }
                    }
                    // The walk continues from idx on the current string. It stops at the end of
                    // the string or when no further escape for this character turns up.
                    if (idx > originalString.Length - 1)
                    {
                        break;
                    }
                    temp = originalString.Substring(idx);
                    prevIndex = temp.ToLower().IndexOf(invalidCharacter.ToLower());
                    idx += prevIndex;
                    // Note here: temp.IndexOf may find another pattern of invalidCharacter.
                    // At this time, we need to add up the idx.
                    if (prevIndex == -1)
                    {
                        break;
                    }
                }
            }
            // remove _x005f to _x005f.
            if (originalString.Contains("_x005f_x005f"))
            {
                originalString = originalString.Replace("_x005f_x005f", "_x005f");
            }
            if (originalString.Contains("_x005f_x005F"))
            {
                originalString = originalString.Replace("_x005f_x005F", "_x005F");
            }
            return originalString;
        }

        internal static string GetShapeIDFromName(
            string name)
        {
            string originalString = name;

            // firstly, escape the existing _x005f sequences.
            if (originalString.Contains("_x005f"))
            {
                // First protects markers already in the name by doubling them, for example
                // "_x005f" to "_x005f_x005f"; GetNameFromShapeID collapses them again.
                originalString = originalString.Replace("_x005f", "_x005f_x005f");
            }
            if (originalString.Contains("_x005F"))
            {
                originalString = originalString.Replace("_x005F", "_x005f_x005F");
            }

            // Every escape-shaped run for a byte-range character other than '_' gets an "_x005f"
            // marker in front, so the read side keeps it literal: "A_x0020_B" becomes
            // "A_x005f_x0020_B", and GetNameFromShapeID turns that back into "A_x0020_B".
            for (ushort index = 0; index < 256; index++)
            {
                if (index == 95)
                {
                    continue;
                }

                char ch = (char)index;
                // get the escape string.
                string invalidCharacter = GetEscapeString(ch);
                if (!originalString.ToLower().Contains(invalidCharacter.ToLower()))
                {
                    continue;
                }

                int prevIndex = originalString.ToLower().IndexOf(invalidCharacter.ToLower());
                int idx = prevIndex;
                while (prevIndex != -1)
                {
                    string subStr = originalString.Substring(idx, 7);
                    if (!subStr.Contains("x"))
                    {
                        break;
                    }
                    originalString = originalString.Replace(subStr, "_x005f" + subStr);
                    // Skips the 7-character escape and the 6-character marker just inserted before
                    // searching again. A miss makes prevIndex -1 and ends the loop.
                    idx = idx + 7 + 6;
                    string temp = originalString.Substring(idx);
                    prevIndex = temp.ToLower().IndexOf(invalidCharacter.ToLower());
                    idx += prevIndex;
                }
            }
            return originalString;
        }

        internal static string GetEscapeString(char ch)
        {
            // Only the low 8 bits of ch are used, through the byte cast, written as lowercase hex.
            // For example, '\n' gives "a", which is padded to "000a" and becomes "_x000a_".
            string result = Convert.ToString((byte)ch, 16);
            for (int i = result.Length; i < 4; i++)
            {
                result = "0" + result;
            }
            result = "_x" + result + "_";
            return result;
        }

        /// <summary>
        /// Gets the border information by the cttype.
        /// </summary>
        /// <param name="ctborder">
        /// The ctborder.
        /// </param>
        /// <param name="themeColors">
        /// The theme colors.
        /// </param>
        /// <param name="colors">
        /// The colors.
        /// </param>
        /// <param name="styles">
        /// The styles.
        /// </param>
        internal static void GetBorder(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Border ctborder, 
            ArrayList themeColors, out Color[] colors, out int[] styles,
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RgbColor[] indexedRgbColors,
            object product)
        {
            // Each array has five slots: left goes to 0, top to 1, right to 2 and bottom to 3,
            // each from ExcelXMLIO.GetXLSIOBorder with the same colour context. Slot 4, and any
            // side missing from the element, keep their defaults, Color.Empty and style 0. All
            // slots keep them when ctborder is null.
            colors = new Color[5];
            styles = new int[5];

            Border border = new Border();
            if (ctborder != null)
            {
                if (ctborder.right != null)
                {
                    border.Right = ExcelXMLIO.GetXLSIOBorder(ctborder.right, themeColors, indexedRgbColors, product);
                    colors[2] = border.Right.Color;
                    styles[2] = border.Right.Style;
                }
                if (ctborder.left != null)
                {
                    border.Left = ExcelXMLIO.GetXLSIOBorder(ctborder.left, themeColors, indexedRgbColors, product);
                    colors[0] = border.Left.Color;
                    styles[0] = border.Left.Style;
                }
                if (ctborder.top != null)
                {
                    border.Top = ExcelXMLIO.GetXLSIOBorder(ctborder.top, themeColors, indexedRgbColors, product);
                    colors[1] = border.Top.Color;
                    styles[1] = border.Top.Style;
                }
                if (ctborder.bottom != null)
                {
                    border.Bottom = ExcelXMLIO.GetXLSIOBorder(ctborder.bottom, themeColors, indexedRgbColors, product);
                    colors[3] = border.Bottom.Color;
                    styles[3] = border.Bottom.Style;
                }
            }
        }

        /// <summary>
        /// Gets font style based on conditional formating's font style.
        /// </summary>
        /// <param name="ctDxf">The CT_Dxf.</param>
        /// <returns>The excel font style.</returns>
        public static FontStyle GetExcelFontStyleByCT_Dxf(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf ctDxf)
        {
            // Sets flags only for true values: bold, italic and strikeout from boolean properties,
            // and underline from an underline kind other than none or from a true boolean. It
            // walks only as far as the shorter of Items and ItemsElementName and skips items of an
            // unexpected type. A null format or font gives FontStyle.Regular.
            FontStyle style = FontStyle.Regular;
            if (ctDxf != null)
            {
                if (ctDxf.font != null)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Font ctFont = ctDxf.font;
                    if (ctFont.Items != null && ctFont.ItemsElementName != null)
                    {
                        for (int k = 0; k < ctFont.Items.Length && k < ctFont.ItemsElementName.Length; k++)
                        {
                            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType choicetype = ctFont.ItemsElementName[k];
                            switch (choicetype)
                            {
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.b:
                                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty bp = ctFont.Items[k] as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty;
                                    if (bp != null)
                                    {
                                        if (bp.val)
                                        {
                                            style |= FontStyle.Bold;
                                        }
                                    }
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.u:
                                    if (ctFont.Items[k] is FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty)
                                    {
                                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty up = ctFont.Items[k] as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty;
                                        if (up.val != FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.none)
                                        {
                                            style |= FontStyle.Underline;
                                        }
                                    }
                                    else if (ctFont.Items[k] is FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty)
                                    {
                                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty bp1 = ctFont.Items[k] as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty;
                                        if (bp1.val)
                                        {
                                            style |= FontStyle.Underline;
                                        }
                                    }
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.i:

                                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty bi = ctFont.Items[k] as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty;
                                    if (bi != null)
                                    {
                                        if (bi.val)
                                        {
                                            style |= FontStyle.Italic;
                                        }
                                    }
                                    break;
                                case FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.strike:
                                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty bs = ctFont.Items[k] as FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty;
                                    if (bs != null)
                                    {
                                        if (bs.val)
                                        {
                                            style |= FontStyle.Strikeout;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            return style;
        }

        /// <summary>
        /// Gets excel xf by cd diff format.
        /// </summary>
        /// <param name="xf">The xf.</param>
        /// <returns>The cd diff format.</returns>
        public static FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf GetCT_DxfByExcelXF(IExcelXF xf)
        {
            // Writes the form used outside Windows Forms, where only styles that are on are
            // written.
            return GetCT_DxfByExcelXF(xf, false);
        }

        /// <summary>
        /// Gets excel xf by cd diff format.
        /// </summary>
        /// <param name="xf">The xf.</param>
        /// <param name="isWinform">if set to <c>true</c> the result is for the Windows Forms product.</param>
        /// <returns>The cd diff format.</returns>
        public static FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf GetCT_DxfByExcelXF(IExcelXF xf, 
            bool isWinform)
        {
            if (xf == null)
            {
                return null;
            }

            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf dxf = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Dxf();
            ExcelXFormat format = xf as ExcelXFormat;

            // A colour without an explicit NoFill gives a pattern fill with that bgColor and no
            // pattern type. No colour with NoFill, or no colour from something other than an
            // ExcelXFormat, gives an explicit none fill with an auto bgColor. NoFill with a
            // colour, or an ExcelXFormat with another pattern and no colour, writes no fill.
            if (xf.BackForeColor != Color.Empty && (format == null || format.FillPattern != FillPattern.NoFill))
            {
                dxf.fill = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Fill();
                FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill patternFill = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill();
                dxf.fill.Item = patternFill;
                // GetCT_ColorByColor writes four ARGB bytes, and a transparent colour becomes four
                // zero bytes.
                patternFill.bgColor = GetCT_ColorByColor(xf.BackForeColor);
            }
            else if (format == null || (format.FillPattern == FillPattern.NoFill && xf.BackForeColor == Color.Empty))
            {
                dxf.fill = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Fill();
                FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill patternFill = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PatternFill();
                patternFill.patternType = FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.none;
                patternFill.patternTypeSpecified = true;
                FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color ct_Color = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Color();
                ct_Color.auto = true;
                ct_Color.autoSpecified = true;
                patternFill.bgColor = ct_Color;
                dxf.fill.Item = patternFill;
            }
            // A font element holding a single colour item is started; the style items below are
            // appended after it.
            if (xf.ForeColor != Color.Empty)
            {
                dxf.font = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Font();
                dxf.font.ItemsElementName = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType[] {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.color
                };
                dxf.font.Items = new object[] {
                    GetCT_ColorByColor(xf.ForeColor)
                };
            }

            IExcelSupportFontStyle supportFontStyle = xf as IExcelSupportFontStyle;
            // With UseFontStyle set, the explicit flags decide what is written. Otherwise the
            // styles come from xf.Font.
            if (supportFontStyle != null && supportFontStyle.UseFontStyle)
            {
                List<FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType> choices =
                    new List<FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType>();
                List<object> valueList = new List<object>();

                if (dxf.font == null)
                {
                    dxf.font = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Font();
                }
                else
                {
                    choices.AddRange(dxf.font.ItemsElementName);
                    valueList.AddRange(dxf.font.Items);
                }

                // For Windows Forms, b is written whenever bold or italic is set and carries the
                // bold flag, so italic alone also writes b=false. For other products b=true is
                // written only when bold is set.
                if( supportFontStyle.IsBoldFontStyleSet || 
                    (isWinform ? supportFontStyle.IsItalicFontStyleSet : false))
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty boldValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    boldValue.val = true;
                    if (isWinform)
                    {
                        boldValue.val = supportFontStyle.IsBoldFontStyleSet;
                    }
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.b);
                    valueList.Add(boldValue);
                }
                // The same pairing applies to i: Windows Forms writes it whenever either flag is
                // set, with the italic flag as its value.
                if (supportFontStyle.IsItalicFontStyleSet ||
                    (isWinform ? supportFontStyle.IsBoldFontStyleSet : false))
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty italicValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    if (isWinform)
                    {
                        italicValue.val = supportFontStyle.IsItalicFontStyleSet;
                    }
                    else
                    {
                        italicValue.val = true;
                    }
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.i);
                    valueList.Add(italicValue);
                }
                // An explicit regular style with neither bold nor italic writes both b and i as
                // false.
                if (supportFontStyle.IsRegularFontStyleSet && 
                    !supportFontStyle.IsBoldFontStyleSet && !supportFontStyle.IsItalicFontStyleSet)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty normalBold =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    normalBold.val = false;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.b);
                    valueList.Add(normalBold);

                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty normalItalic =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    normalItalic.val = false;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.i);
                    valueList.Add(normalItalic);
                }

                // Strike is written, true or false, whenever either strike flag is set.
                if( supportFontStyle.IsStrikeoutFontStyleSet || supportFontStyle.IsNoStrikeoutFontStyle)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty strikeValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    strikeValue.val = supportFontStyle.IsStrikeoutFontStyleSet;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.strike);
                    valueList.Add(strikeValue);
                }

                // Underline is written as single or none on the same rule.
                if (supportFontStyle.IsUnderlineFontStyleSet || supportFontStyle.IsNoUnderlineFontStyleSet)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty underlineValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty();
                    underlineValue.val = supportFontStyle.IsUnderlineFontStyleSet ?
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.single :
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.none;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.u);
                    valueList.Add(underlineValue);
                }

                // The arrays are replaced only when something was collected, so a colour-only font
                // keeps its arrays.
                if (choices.Count > 0 && valueList.Count > 0)
                {
                    dxf.font.ItemsElementName = choices.ToArray();
                    dxf.font.Items = valueList.ToArray();
                }
            }
            else if (xf.Font != null)
            {
                List<FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType> choices =
                    new List<FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType>();
                List<object> valueList = new List<object>();
                if (dxf.font == null)
                {
                    dxf.font = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Font();
                }
                else
                {
                    choices.AddRange(dxf.font.ItemsElementName);
                    valueList.AddRange(dxf.font.Items);
                }

                // Windows Forms always writes b and i with the font's values; other products write
                // only true ones. Strike and underline are written only when on.
                if (xf.Font.Bold || isWinform)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty boldValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    boldValue.val = xf.Font.Bold;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.b);
                    valueList.Add(boldValue);
                }
                if (xf.Font.Italic || isWinform)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty italicValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    italicValue.val = xf.Font.Italic;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.i);
                    valueList.Add(italicValue);
                }
                if (xf.Font.Strikeout)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty strikeValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_BooleanProperty();
                    strikeValue.val = xf.Font.Strikeout;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.strike);
                    valueList.Add(strikeValue);
                }
                if (xf.Font.Underline)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty underlineValue =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_UnderlineProperty();
                    underlineValue.val = xf.Font.Underline ? 
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.single :
                        FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_UnderlineValues.none;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.u);
                    valueList.Add(underlineValue);
                }
                // The size is written only when it is positive.
                if( xf.Font.Size > float.Epsilon)
                {
                    FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_FontSize fontSize =
                        new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_FontSize();
                    fontSize.val = xf.Font.Size;
                    choices.Add(FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ItemsChoiceType.sz);
                    valueList.Add(fontSize);
                }

                if (choices.Count > 0 && valueList.Count > 0)
                {
                    dxf.font.ItemsElementName = choices.ToArray();
                    dxf.font.Items = valueList.ToArray();
                }
            }


            // Borders are written through ExcelXMLIO.GetCT_BorderFromStyle only when BorderSet is
            // true.
            if (xf.BorderSet)
            {
               FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Border ctborder = ExcelXMLIO.GetCT_BorderFromStyle(xf);
                dxf.border = ctborder;
            }

            // A format code is written together with its id. An id alone is written only when it
            // is above 0, so a format with neither gets no numFmt.
            if (!string.IsNullOrEmpty(xf.Format))
            {
                dxf.numFmt = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_NumFmt();
                dxf.numFmt.formatCode = xf.Format;
                dxf.numFmt.numFmtId = (uint)xf.FormatID;
            }
            else if (xf.FormatID > 0)
            {
                dxf.numFmt = new FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_NumFmt();
                dxf.numFmt.numFmtId = (uint)xf.FormatID;
            }
            return dxf;
        }

        /// <summary>
        /// Gets string from CT_Rst.
        /// </summary>
        /// <param name="ctRst">The CT_Rst.</param>
        /// <returns>The string.</returns>
        public static string GetStringByCT_Rst(
            FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_Rst ctRst)
        {
            if (ctRst == null)
            {
                return string.Empty;
            }
            // result holds the CRLF placed before each phonetic run that follows other text.
            string result = "\r\n";
            string cellValue = string.Empty;
            // Text is built in this order: the plain t, then every rich-text run, then the
            // phonetic runs. With t absent, runs "ab" and "cd", and phonetic "x", the result is
            // "abcd\r\nx". A phonetic run at the very start gets no separator.
            if (ctRst.t != null && !string.IsNullOrEmpty(ctRst.t.Value))
            {
                cellValue += ctRst.t.Value;
            }
            if (ctRst.r != null)
            {
                foreach (FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_RElt elt in ctRst.r)
                {
                    if (elt != null && !string.IsNullOrEmpty(elt.t))
                    {
                        cellValue += elt.t;
                    }
                }
            }
            if (ctRst.rPh != null)
            {
                foreach (FarPoint.Excel.EntityClassLibrary.SpreadsheetML.CT_PhoneticRun phonetic in ctRst.rPh)
                {
                    if (phonetic != null)
                    {
                        if (!string.IsNullOrEmpty(phonetic.t))
                        {
                            cellValue += (string.IsNullOrEmpty(cellValue) ? string.Empty : result) + phonetic.t;
                        }
                    }
                }
            }
            return cellValue;
        }

        /// <summary>
        /// Create an object from file directly.
        /// </summary>
        /// <param name="filename">
        /// The file's name.
        /// </param>
        /// <param name="type">
        /// The object's type that want to create.
        /// </param>
        /// <returns>
        /// The object that want to create from file.
        /// </returns>
        public static object CreateObjectFromFile(string filename, Type type)
        {
            object obj = null;
            // Only a serializer of type XmlSerializerExt2 can read from a file name. Any other
            // kind, or no serializer at all, returns null.
            XmlSerializerExt2 xsa = (XmlSerializerCollection.GetXmlSerializer(type) as
                 XmlSerializerExt2);
            if (xsa != null)
            {
                obj = xsa.Deserialize(filename);
            }
            return obj;
        }

        /// <summary>
        /// Creates an object from stream.
        /// </summary>
        /// <param name="stream">The strem.</param>
        /// <param name="type">The type.</param>
        /// <returns>The object.</returns>
        public static object CreateObjectFromStream(System.IO.Stream stream, Type type)
        {
            return CreateObjectFromStream(stream, type, false);
        }

        internal static object CreateObjectFromStream(System.IO.Stream stream, Type type, bool isTest)
        {
            // The loop runs at most once and works as an if. A null or unreadable stream, or no
            // serializer for the type, gives null. isTest is passed on to
            // XmlSerializerCollection.GetXmlSerializer.
            while (stream != null)
            {
                if(stream.CanRead)
                {
                    object obj = null;
                    ISerializerExt xsa = XmlSerializerCollection.GetXmlSerializer(type, isTest);
                    if (xsa != null)
                    {
                        obj = xsa.Deserialize(stream);
                    }
                    return obj;
                }
                else
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a stream from object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="type">The object's type.</param>
        /// <returns>The stream.</returns>
        public static System.IO.Stream CreateStreamFromObject(object obj, Type type)
        {
            if (obj != null)
            {
                // The result is a new MemoryStream rewound to 0. A null obj, or no serializer,
                // gives null.
                System.IO.Stream sa = null;
                ISerializerExt xsa = XmlSerializerCollection.GetXmlSerializer(type);
                if (xsa != null)
                {
                    sa = new System.IO.MemoryStream();
                    xsa.Serialize(sa, obj);
                    sa.Seek(0, System.IO.SeekOrigin.Begin);
                }
                return sa;
            }
            return null;
        }

        /// <summary>
        /// Writes an object to stream.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="type">The object's type.</param>
        /// <param name="stream">The result stream.</param>
        public static void WriteObjectToStream(object obj, Type type, System.IO.Stream stream)
        {
            // Writes at the stream's current position and leaves it there. A null obj writes
            // nothing.
            if (obj == null) return;
            ISerializerExt xsa = XmlSerializerCollection.GetXmlSerializer(type);
            if (xsa != null)
            {
                xsa.Serialize(stream, obj);
            }
        }

        #region ST_TextVertcialType
        /// <summary>
        /// One-to-one enum mapping; any unlisted value becomes horz.
        /// </summary>
        internal static FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType ConvertTextVerticalTypeToST_TextVerticalType(
            TextVerticalType type)
        {
            switch (type)
            {
                case TextVerticalType.eaVert:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.eaVert;
                case TextVerticalType.horz:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.horz;
                case TextVerticalType.vert:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert;
                case TextVerticalType.vert270:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert270;
                case TextVerticalType.wordArtVert:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.wordArtVert;
                case TextVerticalType.mongolianVert:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.mongolianVert;
                case TextVerticalType.wordArtVertRtl:
                    return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.wordArtVertRtl;
            }
            return FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.horz;
        }

        /// <summary>
        /// The inverse mapping; any unlisted value becomes horz.
        /// </summary>
        internal static TextVerticalType ConvertST_TextVerticalTypeToTextVerticalType(
            FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType type)
        {
            switch (type)
            {
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.eaVert:
                    return TextVerticalType.eaVert;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.horz:
                    return TextVerticalType.horz;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert:
                    return TextVerticalType.vert;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert270:
                    return TextVerticalType.vert270;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.wordArtVert:
                    return TextVerticalType.wordArtVert;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.mongolianVert:
                    return TextVerticalType.mongolianVert;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.wordArtVertRtl:
                    return TextVerticalType.wordArtVertRtl;
            }
            return TextVerticalType.horz;
        }

        internal static void ConvertST_TextVerticalTypeToRot(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBodyProperties textbody)
        {
            // vert and vert270 become horizontal text rotated by +90 or -90 degrees, given in
            // 60000ths of a degree, so rot is 5400000 or -5400000. Other vertical types keep vert
            // and rot as they are.
            if (textbody.vert == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert)
            {
                textbody.vert = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.horz;
                textbody.rot = (int)90 * EXCEL_ANGLE_MULTIPLE;
            }
                // Microsoft Excel's vert270 has wrong behaviour, we must figure it out.
            else if (textbody.vert == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.vert270)
            {
                textbody.vert = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextVerticalType.horz;
                textbody.rot = -(int)90 * EXCEL_ANGLE_MULTIPLE;
            }
        }
        #endregion ST_TextVerticalType

        /// <summary>
        /// The excel angle multiple.
        /// </summary>
        internal static readonly int EXCEL_ANGLE_MULTIPLE = 60000;
            #region VML values

        /// <summary>A copy of a stream, from its start, positioned at 0.</summary>
        internal static System.IO.Stream CopyStream(System.IO.Stream stream)
        {
            // Null gives null. A seekable input is copied from its start and rewound afterwards. A
            // non-seekable input is copied from its current position and left at its end. The copy
            // is a new MemoryStream at position 0.
            if (stream == null)
            {
                return null;
            }
            System.IO.MemoryStream copy = new System.IO.MemoryStream();
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            stream.CopyTo(copy);
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            copy.Position = 0;
            return copy;
        }

        /// <summary>
        /// A VML colour ("#RRGGBB", "#RGB" or a colour name, optionally followed by " [index]") with a VML opacity;
        /// an empty colour is black.
        /// </summary>
        internal static Color GetColor(string vmlColor, string opacity)
        {
            // Black is the fallback for any colour text that cannot be read.
            Color color = Color.Black;
            if (!string.IsNullOrEmpty(vmlColor))
            {
                string value = vmlColor.Trim();
                int bracket = value.IndexOf('[');
                // Only a bracket after the first character is cut, so "#ff0000 [10]" keeps
                // "#ff0000".
                if (bracket > 0)
                {
                    value = value.Substring(0, bracket).Trim();
                }
                if (value.StartsWith("#", StringComparison.Ordinal))
                {
                    string hex = value.Substring(1);
                    // "#RGB" doubles each digit, so "#f80" becomes "ff8800". A hex part of any
                    // other length, or one that does not parse, leaves black.
                    if (hex.Length == 3)
                    {
                        hex = new string(new char[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                    }
                    int rgb;
                    if (hex.Length == 6 && int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out rgb))
                    {
                        // Unpacks 0xRRGGBB: "ff8800" gives (255, 136, 0).
                        color = Color.FromArgb(255, (rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff);
                    }
                }
                else
                {
                    // Color.FromName matches known names ignoring case, and the colour is copied
                    // as opaque RGB. An unknown name keeps black.
                    Color named = Color.FromName(value);
                    if (named.IsKnownColor)
                    {
                        color = Color.FromArgb(255, named.R, named.G, named.B);
                    }
                }
            }
            if (!string.IsNullOrEmpty(opacity))
            {
                // The opacity goes through GetShadowOpacity's 16.16 fraction and is clamped. For
                // example, "50%" gives 32768, and 32768*255/65536 = 127.5, which Math.Round (to
                // even) makes 128.
                int alpha = (int)Math.Round(GetShadowOpacity(opacity) * 255.0 / 65536.0);
                color = Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color);
            }
            return color;
        }

        /// <summary>A VML opacity ("50%", "0.5" or "32768f") as a 16.16 fixed-point fraction (65536 = opaque).</summary>
        internal static int GetShadowOpacity(string opacity)
        {
            // A missing opacity is fully opaque.
            if (string.IsNullOrEmpty(opacity))
            {
                return 65536;
            }
            string value = opacity.Trim();
            double number;
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            // A trailing 'f' means the number is already a 16.16 fraction; it is truncated, so
            // "32768f" gives 32768.
            if (value.EndsWith("f", StringComparison.OrdinalIgnoreCase)
                && double.TryParse(value.Substring(0, value.Length - 1), System.Globalization.NumberStyles.Float, invariant, out number))
            {
                return (int)number;
            }
            // A percentage is scaled to 65536, so "50%" gives 32768.
            if (value.EndsWith("%", StringComparison.Ordinal)
                && double.TryParse(value.Substring(0, value.Length - 1), System.Globalization.NumberStyles.Float, invariant, out number))
            {
                return (int)Math.Round(number / 100.0 * 65536.0);
            }
            // A plain fraction is also scaled: "0.5" gives 32768 and "1" gives 65536. Values are
            // not clamped here, and anything unreadable counts as opaque.
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, invariant, out number))
            {
                return (int)Math.Round(number * 65536.0);
            }
            return 65536;
        }

        /// <summary>A VML length ("6pt", "-14pt", "0.1in", "2mm", "3px"; no unit: pixels) in EMUs.</summary>
        internal static int GetEMU(string length)
        {
            if (string.IsNullOrEmpty(length))
            {
                return 0;
            }
            string value = length.Trim();
            // Unitless lengths are pixels at 9525 EMUs each. The first matching suffix, ignoring
            // case, sets the factor: pt 12700, in 914400, cm 360000, mm 36000, pc 152400, px 9525,
            // emu 1. Examples: "6pt" gives 76200, "-14pt" -177800, "0.1in" 91440, "2mm" 72000,
            // "3px" 28575 and "6" 57150.
            double emusPerUnit = 9525.0;
            string[] units = new string[] { "pt", "in", "cm", "mm", "pc", "px", "emu" };
            double[] emus = new double[] { 12700.0, 914400.0, 360000.0, 36000.0, 152400.0, 9525.0, 1.0 };
            for (int i = 0; i < units.Length; i++)
            {
                if (value.EndsWith(units[i], StringComparison.OrdinalIgnoreCase))
                {
                    emusPerUnit = emus[i];
                    value = value.Substring(0, value.Length - units[i].Length);
                    break;
                }
            }
            double number;
            // A number that cannot be read gives 0. Parsing is invariant, so the decimal separator
            // is always '.', and the result is rounded to the nearest EMU.
            if (!double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return 0;
            }
            return (int)Math.Round(number * emusPerUnit);
        }

        #endregion
    }
}
