/*
 * Writes BIFF8 sheet-level and workbook-level records. Most methods read one setting from the
 * source through a ref or StringBuilder argument, then write a record header and its payload.
 * Output goes into a sheet MemoryStream through BiffMemoryWriter, or to recordWriter when there is
 * no stream. The dispatchers choose a writer by record type and skip types they do not handle.
 * WriteConditionalFormats builds CONDFMT/CF records and registers their colors in the shared
 * palette. WriteFont writes a FONT record and, while charWidth is still -1, measures the
 * zero-digit width that WriteDefColWidth later divides by.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using FarPoint.Excel;

    internal partial class BiffWriter
    {
        /// <summary>
        /// The source returns parallel arrays. rowRanges and columnRanges hold a first and a last
        /// value per format group. formats, firstFormulas, secondFormulas and operators each hold
        /// one ArrayList of rules per group. The method always returns true.
        /// </summary>
        internal bool WriteConditionalFormats(short sheet, MemoryStream stream)
        {
            BiffRecordHeader record = new BiffRecordHeader();
            int[] rowRanges = null;
            int[] columnRanges = null;
            ArrayList[] formats = null;
            ArrayList[] firstFormulas = null;
            ArrayList[] secondFormulas = null;
            ArrayList[] operators = null;
            int formatCount = 0;
            source.ExcelGetConditionalFormats(sheet, ref rowRanges, ref columnRanges, ref formats, ref firstFormulas, ref secondFormulas, ref operators);
            // Ranges are expanded and merged only when the source lacks IExcelBiffWrite3, or when
            // it reports an old-style conditional format on this sheet.
            if (formats != null && (!(source is IExcelBiffWrite3) || ((IExcelBiffWrite3)source).IsExistOldConditionalFormat(sheet)))
            {
                this.ExpandRanges(ref rowRanges, ref columnRanges, ref formats, ref firstFormulas, ref secondFormulas, ref operators);
                this.MergeDuplicateRanges(ref rowRanges, ref columnRanges, ref formats, ref firstFormulas, ref secondFormulas, ref operators);
            }
            if (formats != null)
            {
                formatCount = formats.Length;
            }
            int index = 0;
            // Each group becomes one CONDFMT record with a fixed length of 22. The payload is the
            // rule count, the short 1, the four range bounds, another 1, and the same four bounds
            // again.
            for (; index < formatCount; index++)
            {
                ArrayList formatList = formats[index];
                ArrayList firstFormulaList = firstFormulas[index];
                ArrayList secondFormulaList = secondFormulas[index];
                ArrayList operatorList = operators[index];
                int ruleCount = formatList.Count;
                record.Type = BiffRec.CONDFMT;
                record.Length = 22;
                BiffMemoryWriter.Write(record, stream);
                BiffMemoryWriter.Write((short)ruleCount, stream);
                BiffMemoryWriter.Write((short)1, stream);
                // isSpreadWin changes how a -1 last row or column is clamped, and how font weight
                // is written.
                bool isSpreadWin = (source is ISupportedProduct) && ((ISupportedProduct)source).Product == SupportedProduct.SpreadWin;
                int maxRow = 65535;
                // Bounds are clamped to the sheet limits. For example, a row of 70000 becomes
                // 65535 and a column of 300 becomes 255. Otherwise a -1 last bound is written as
                // 65535 for rows (cast to ushort) and as -1 for columns.
                int firstRowValue = rowRanges[index * 2];
                int firstRow = firstRowValue > maxRow ? maxRow : firstRowValue;
                int lastRowValue = rowRanges[index * 2 + 1];
                // && binds tighter than ||, so this reads (isSpreadWin && lastRowValue == -1) ||
                // lastRowValue > maxRow.
                int lastRow = isSpreadWin && lastRowValue == -1 || lastRowValue > maxRow ? maxRow : lastRowValue;
                int maxColumn = 255;
                int firstColumnValue = columnRanges[index * 2];
                int firstColumn = firstColumnValue > maxColumn ? maxColumn : firstColumnValue;
                int lastColumnValue = columnRanges[index * 2 + 1];
                int lastColumn = (isSpreadWin && lastColumnValue == -1) || lastColumnValue > maxColumn ? maxColumn : lastColumnValue;
                BiffMemoryWriter.Write((ushort)firstRow, stream);
                BiffMemoryWriter.Write((ushort)lastRow, stream);
                BiffMemoryWriter.Write((short)firstColumn, stream);
                BiffMemoryWriter.Write((short)lastColumn, stream);
                BiffMemoryWriter.Write((short)1, stream);
                BiffMemoryWriter.Write((ushort)firstRow, stream);
                BiffMemoryWriter.Write((ushort)lastRow, stream);
                BiffMemoryWriter.Write((short)firstColumn, stream);
                BiffMemoryWriter.Write((short)lastColumn, stream);
                for (int rule = 0; rule < ruleCount; rule++)
                {
                    // recordLength starts at 12 and grows with each optional block: 118 for font,
                    // 8 for border, 4 for pattern, plus the formula bytes.
                    short recordLength = 12;
                    // flags starts from a fixed base value. The blocks below OR in a bit when they
                    // are present and AND out bits using the masks shown.
                    uint flags = 4194303U;
                    short firstFormulaLength = 0;
                    short secondFormulaLength = 0;
                    ExcelXFormat format = (ExcelXFormat)formatList[rule];
                    ArrayList firstFormula = (ArrayList)firstFormulaList[rule];
                    ArrayList secondFormula = (ArrayList)secondFormulaList[rule];
                    int op = (int)operatorList[rule];
                    Color[] borderColors = null;
                    int[] borderStyles = null;
                    bool hasFont = false;
                    bool hasBorder = false;
                    short pattern = 0;

                    // A font block is written when a font is set, when ForeColor is not empty, or
                    // when font-style flags are used.
                    if ((format.IsFontSet && format.Font != null) || (format.ForeColor != Color.Empty || format.UseFontStyle))
                    {
                        hasFont = true;
                        recordLength += 118;
                        flags |= 0x4000000;
                    }
                    if (format.BorderSet)
                    {
                        flags |= 0x10000000;
                        hasBorder = true;
                        recordLength += 8;
                        borderColors = format.GetBorderColor();
                        borderStyles = format.GetBorderStyle();
                        // Each of the four sides that has a color or a style clears one more bit
                        // of flags. borderColors and borderStyles use the same side order and need
                        // at least four entries.
                        if (borderColors[0] != Color.Empty || borderStyles[0] != 0)
                        {
                            flags &= 4294966271U;
                        }
                        if (borderColors[1] != Color.Empty || borderStyles[1] != 0)
                        {
                            flags &= 4294965247U;
                        }
                        if (borderColors[2] != Color.Empty || borderStyles[2] != 0)
                        {
                            flags &= 4294963199U;
                        }
                        if (borderColors[3] != Color.Empty || borderStyles[3] != 0)
                        {
                            flags &= 4294959103U;
                        }
                    }
                    bool hasPattern = true;

                    // The alpha of BackForeColor chooses the pattern. For example, alpha 10 gives
                    // 18, alpha 20 gives 17, alpha 120 gives 2 and alpha 255 gives 0.
                    if (format.BackForeColor != Color.Empty)
                    {
                        Color backColor = format.BackForeColor;
                        int alpha = backColor.A;
                        if (alpha >= 0 && alpha < 15)
                        {
                            pattern = 18;
                        }
                        else if (alpha >= 15 && alpha < 35)
                        {
                            pattern = 17;
                        }
                        else if (alpha >= 35 && alpha < 95)
                        {
                            pattern = 4;
                        }
                        else if (alpha >= 95 && alpha < 150)
                        {
                            pattern = 2;
                        }
                        else if (alpha >= 150 && alpha < 200)
                        {
                            pattern = 3;
                        }
                        else
                        {
                            pattern = 0;
                        }
                        // A non-zero pattern clears three bits. Pattern 0 clears only the last of
                        // the three.
                        if (pattern != 0)
                        {
                            flags &= 4294901759U;
                            flags &= 4294836223U;
                            flags &= 4294705151U;
                        }
                        else
                        {
                            flags &= 4294705151U;
                        }
                        flags |= 0x20000000;
                        recordLength += 4;
                    }
                    else if (format.FillPattern == 0)
                    {
                        flags &= 4294901759U;
                        flags &= 4294836223U;
                        flags &= 4294705151U;
                        flags |= 0x20000000;
                        recordLength += 4;
                    }
                    else
                    {
                        hasPattern = false;
                    }
                    // A rule with no first-formula bytes writes no CF record at all.
                    if (firstFormula == null || firstFormula[0] == null || ((byte[])firstFormula[0]).Length <= 0)
                    {
                        continue;
                    }
                    // Each formula's length is the sum of up to two byte arrays. For example,
                    // parts of 5 and 3 bytes give 8.
                    firstFormulaLength = (short)((byte[])firstFormula[0]).Length;
                    if (firstFormula.Count == 2 && firstFormula[1] != null && ((byte[])firstFormula[1]).Length > 0)
                    {
                        firstFormulaLength += (short)((byte[])firstFormula[1]).Length;
                    }
                    if (secondFormula != null && secondFormula[0] != null && ((byte[])secondFormula[0]).Length > 0)
                    {
                        secondFormulaLength = (short)((byte[])secondFormula[0]).Length;
                        if (secondFormula.Count == 2 && secondFormula[1] != null && ((byte[])secondFormula[1]).Length > 0)
                        {
                            secondFormulaLength += (short)((byte[])secondFormula[1]).Length;
                        }
                    }
                    recordLength += (short)((int)firstFormulaLength + (int)secondFormulaLength);
                    record.Type = BiffRec.CF;
                    record.Length = recordLength;
                    BiffMemoryWriter.Write(record, stream);
                    // The first byte is 2 when op is 0 and 1 otherwise. The second byte is op
                    // itself.
                    BiffMemoryWriter.Write((byte)(op == 0 ? 2 : 1), stream);
                    BiffMemoryWriter.Write((byte)op, stream);
                    BiffMemoryWriter.Write(firstFormulaLength, stream);
                    BiffMemoryWriter.Write(secondFormulaLength, stream);
                    BiffMemoryWriter.Write(flags, stream);
                    BiffMemoryWriter.Write((short)2, stream);
                    if (hasFont)
                    {
                        // The font block totals 118 bytes, which matches the length added above.
                        // The common part is 100 bytes. SpreadWin then adds an extra int and 12
                        // padding bytes; other products add 16 padding bytes. Both end with the
                        // short 1.
                        byte[] buffer = new byte[64];
                        int fontOptions = 0;
                        // modifiedFlags starts at 154. Bit 1 is cleared when the style is given
                        // explicitly, and bit 7 when strikeout is given explicitly.
                        int modifiedFlags = 154;
                        float fontSize = 0f;
                        int fontHeight = 0;
                        bool isRegular = false;
                        bool isBold = false;
                        bool underlineSet = false;
                        bool isUnderline = false;
                        // On the style-flags path fontSize stays 0, so the height written below is
                        // -1.
                        if (format.UseFontStyle)
                        {
                            isRegular = format.IsRegularFontStyleSet;
                            isBold = format.IsBoldFontStyleSet;
                            underlineSet = format.IsUnderlineFontStyleSet || format.IsNoUnderlineFontStyleSet;
                            isUnderline = format.IsUnderlineFontStyleSet;
                            // Bit 1 of modifiedFlags is cleared for italic, for bold, or, with
                            // SpreadWin only, for regular. Italic also sets option bit 1.
                            if (format.IsItalicFontStyleSet || isBold || (isRegular && isSpreadWin != false))
                            {
                                modifiedFlags &= ~(1 << 1);
                                if (format.IsItalicFontStyleSet)
                                {
                                    fontOptions |= 1 << 1;
                                }
                            }
                            if (format.IsStrikeoutFontStyleSet || format.IsNoStrikeoutFontStyle)
                            {
                                modifiedFlags &= ~(1 << 7);
                                if (format.IsStrikeoutFontStyleSet)
                                {
                                    fontOptions |= 1 << 7;
                                }
                                else
                                {
                                    fontOptions &= ~(1 << 7);
                                }
                            }
                        }
                        else
                        {
                            // A null Font is replaced with a default font chosen the same way
                            // WriteFont does, and the new font is stored back into format.Font.
                            if (format.Font == null)
                            {
                                bool useDefaultFont = false;
                                source.ExcelGetFontInfo(ref useDefaultFont);
                                byte charSet = 1;
                                bool verticalFont = false;
                                string fontName;
                                if (useDefaultFont)
                                {
                                    int lcid = CultureInfo.CurrentCulture.LCID;
                                    // The low byte of the culture LCID chooses the font. 9 gives
                                    // the US resource name at 8.5 pt, 17 gives the Japan resource
                                    // name at 10.5 pt, and anything else falls back to the US name
                                    // at 8.5 pt.
                                    if ((lcid & 0xFF) == 9)
                                    {
                                        fontName = resources.GetString("DefaultFontNameUS");
                                        fontSize = 8.5f;
                                    }
                                    else if ((lcid & 0xFF) == 17)
                                    {
                                        fontName = resources.GetString("DefaultFontNameJapan");
                                        fontSize = 10.5f;
                                    }
                                    else
                                    {
                                        fontSize = 8.5f;
                                        fontName = resources.GetString("DefaultFontNameUS");
                                    }
                                }
                                else
                                {
                                    Font defaultFont = Control.DefaultFont;
                                    fontName = defaultFont.FontFamily.GetName(CultureInfo.CurrentCulture.LCID);
                                    fontSize = defaultFont.SizeInPoints;
                                    charSet = defaultFont.GdiCharSet;
                                    verticalFont = defaultFont.GdiVerticalFont;
                                }
                                format.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, charSet, verticalFont);
                            }
                            if (format.Font.Italic)
                            {
                                fontOptions |= 1 << 1;
                                modifiedFlags &= ~(1 << 1);
                            }
                            if (format.Font.Bold)
                            {
                                modifiedFlags &= ~(1 << 1);
                                isBold = true;
                                isRegular = false;
                            }
                            else
                            {
                                isBold = false;
                                isRegular = true;
                            }
                            underlineSet = true;
                            if (format.Font.Underline)
                            {
                                isUnderline = true;
                            }
                            else
                            {
                                isUnderline = false;
                            }
                            if (format.Font.Strikeout)
                            {
                                fontOptions |= 1 << 7;
                                modifiedFlags &= ~(1 << 7);
                            }
                            // The cast applies before the multiplication, so the size is truncated
                            // first. For example, 10.5 pt gives 10 * 20 = 200.
                            fontSize = format.Font.Size;
                            fontHeight = (int)format.Font.SizeInPoints * 20;
                        }
                        BiffMemoryWriter.Write(buffer, stream);
                        // A size of zero or less writes -1 in place of the height.
                        if (fontSize <= float.Epsilon)
                        {
                            BiffMemoryWriter.Write(-1, stream);
                        }
                        else
                        {
                            BiffMemoryWriter.Write(fontHeight, stream);
                        }
                        BiffMemoryWriter.Write(fontOptions, stream);
                        // Bold writes 700 and regular writes 400. SpreadWin also writes 400 for
                        // italic only, and 65535 (as a short) when no style is set. Other products
                        // write 0 when no style is set.
                        if (isSpreadWin)
                        {
                            BiffMemoryWriter.Write((short)(isBold ? 700 : isRegular || format.IsItalicFontStyleSet ? 400 : 65535), stream);
                        }
                        else
                        {
                            BiffMemoryWriter.Write((short)(isBold ? 700 : isRegular ? 400 : 0), stream);
                        }
                        BiffMemoryWriter.Write((short)0, stream);
                        BiffMemoryWriter.Write((byte)(isUnderline ? 1 : 0), stream);
                        buffer = new byte[3];
                        BiffMemoryWriter.Write(buffer, stream);
                        // FindOrAdd finds or registers ForeColor in the shared palette and may
                        // update paletteAdded and paletteChanged. The last argument is -1 here, 0
                        // for borders and fills, and 32767 in WriteFont.
                        int colorIndex = Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, format.ForeColor, -1);
                        BiffMemoryWriter.Write(colorIndex, stream);
                        BiffMemoryWriter.Write(0, stream);
                        BiffMemoryWriter.Write(modifiedFlags, stream);
                        BiffMemoryWriter.Write(1, stream);
                        // Writes 0 when an underline choice was given and 1 when none was given.
                        BiffMemoryWriter.Write(underlineSet ? 0 : 1, stream);
                        if (isSpreadWin)
                        {
                            BiffMemoryWriter.Write(isBold || isRegular || format.IsItalicFontStyleSet ? 0 : 1, stream);
                            buffer = new byte[12];
                        }
                        else
                        {
                            buffer = new byte[16];
                        }
                        BiffMemoryWriter.Write(buffer, stream);
                        BiffMemoryWriter.Write((short)1, stream);
                    }
                    if (hasBorder)
                    {
                        // Border styles are packed 4 bits per side in the side order 0, 2, 1, 3.
                        // For example, styles {1, 2, 0, 0} give 1 + (2 << 8) = 513. Palette
                        // indices are packed at shifts 0, 7, 16 and 23, in the same side order.
                        int borderStyleBits = borderStyles[0] + (borderStyles[2] << 4) + (borderStyles[1] << 8) + (borderStyles[3] << 12);
                        int borderColorBits = Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, borderColors[0], 0) + (Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, borderColors[2], 0) << 7) + (Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, borderColors[1], 0) << 16) + (Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, borderColors[3], 0) << 23);
                        BiffMemoryWriter.Write((ushort)borderStyleBits, stream);
                        BiffMemoryWriter.Write(borderColorBits, stream);
                        // The border block is 2 + 4 + 2 = 8 bytes, which matches the 8 added to
                        // recordLength.
                        BiffMemoryWriter.Write((short)0, stream);
                    }
                    if (hasPattern)
                    {
                        // The pattern sits at bit 10 and above, followed by a color short: 4 bytes
                        // in all. Pattern 0 writes 0x4000 OR the palette index shifted left by 7;
                        // any other pattern writes the bare index.
                        BiffMemoryWriter.Write((ushort)(pattern << 10), stream);
                        if (pattern == 0)
                        {
                            BiffMemoryWriter.Write((ushort)(0x4000 | (Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, format.BackForeColor, 0) << 7)), stream);
                        }
                        else
                        {
                            BiffMemoryWriter.Write((short)Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, format.BackForeColor, 0), stream);
                        }
                    }
                    // Formula bytes are appended in the same order, and under the same checks, as
                    // when their lengths were counted.
                    if (firstFormula != null && firstFormula[0] != null && ((byte[])firstFormula[0]).Length > 0)
                    {
                        BiffMemoryWriter.Write((byte[])firstFormula[0], stream);
                        if (firstFormula.Count == 2 && firstFormula[1] != null && ((byte[])firstFormula[1]).Length > 0)
                        {
                            BiffMemoryWriter.Write((byte[])firstFormula[1], stream);
                        }
                        if (secondFormula != null && secondFormula[0] != null && ((byte[])secondFormula[0]).Length > 0)
                        {
                            BiffMemoryWriter.Write((byte[])secondFormula[0], stream);
                            if (secondFormula.Count == 2 && secondFormula[1] != null && ((byte[])secondFormula[1]).Length > 0)
                            {
                                BiffMemoryWriter.Write((byte[])secondFormula[1], stream);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The header always goes to recordWriter. WriteWindow1 is then called only for WINDOW1,
        /// and every other type gets only the header. The method always returns true.
        /// </summary>
        internal bool WriteGlobalsRecord(BiffRecordHeader record)
        {
            recordWriter.Write(record);
            BiffRec recordType = record.Type;

            if (recordType == BiffRec.WINDOW1)
            {
                WriteWindow1(record);
            }
            return true;
        }

        /// <summary>
        /// Writes the header to recordWriter, followed by the short 0 when value is true or 2 when
        /// it is false.
        /// </summary>
        internal void a(BiffRecordHeader record, bool value)
        {
            recordWriter.Write(record);
            if (value)
            {
                recordWriter.Write((short)0);
            }
            else
            {
                recordWriter.Write((short)2);
            }
        }

        /// <summary>
        /// EOF goes to the given stream, or to recordWriter when the stream is null. BOF is passed
        /// to WriteBof. Any other type writes nothing. A non-null stream must be a MemoryStream, or
        /// the cast throws.
        /// </summary>
        internal bool WriteBofOrEof(BiffRecordHeader record, object stream)
        {
            BiffRec recordType = record.Type;

            if (recordType == BiffRec.EOF)
            {
                if (stream != null)
                {
                    BiffMemoryWriter.Write(record, (MemoryStream)stream);
                }
                else
                {
                    recordWriter.Write(record);
                }
            }
            else if (recordType == BiffRec.BOF)
            {
                WriteBof(record, (MemoryStream)stream);
            }
            return true;
        }

        /// <summary>
        /// Only a FONT header causes a write. font must be a Font or null, and color must be a
        /// boxed Color.
        /// </summary>
        internal bool WriteFont(BiffRecordHeader record, object font, object color)
        {
            BiffRec recordType = record.Type;

            if (recordType == BiffRec.FONT)
            {
                WriteFont(record, (Font)font, (Color)color);
            }
            return true;
        }

        /// <summary>
        /// The three arguments are unboxed differently for each record type, and a wrong type
        /// throws InvalidCastException. Types other than the three listed write nothing and still
        /// return true.
        /// </summary>
        internal bool WriteSizedRecord(BiffRecordHeader record, object first, object second, object third)
        {
            BiffRec recordType = record.Type;
            if (recordType == BiffRec.BUNDLESHEET)
            {
                WriteBoundSheet(record, (int)first, (MemoryStream)second, (bool)third);
            }
            else if (recordType == BiffRec.DIMENSIONS)
            {
                WriteDimensions(record, (MemoryStream)first, (short)second, (int)third);
            }
            else if (recordType == BiffRec.DEFAULTROWHEIGHT)
            {
                WriteDefaultRowHeight(record, (MemoryStream)first, (short)second, (ExcelSaveFlags)third);
            }
            return true;
        }

        /// <summary>
        /// Routes one sheet-level record to its writer by type. The writers' return values are
        /// ignored, the method always returns true, and unlisted types write nothing.
        /// </summary>
        internal bool WriteSheetRecord(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            BiffRec recordType = record.Type;
            if (recordType == BiffRec.CALCCOUNT)
            {
                WriteCalcCount(record, stream, sheet);
            }
            else if (recordType == BiffRec.CALCMODE)
            {
                WriteCalcMode(record, stream, sheet);
            }
            else if (recordType == BiffRec.REFMODE)
            {
                WriteRefMode(record, stream, sheet);
            }
            else if (recordType == BiffRec.DELTA)
            {
                WriteDelta(record, stream, sheet);
            }
            else if (recordType == BiffRec.ITERATION)
            {
                WriteIteration(record, stream, sheet);
            }
            else if (recordType == BiffRec.PROTECT)
            {
                WriteProtect(record, stream, sheet);
            }
            else if (recordType == BiffRec.HEADER)
            {
                WriteHeader(record, stream, sheet);
            }
            else if (recordType == BiffRec.FOOTER)
            {
                WriteFooter(record, stream, sheet);
            }
            else if (recordType == BiffRec.VERTICALPAGEBREAKS)
            {
                WriteVerticalPageBreaks(record, stream, sheet);
            }
            else if (recordType == BiffRec.HORIZONTALPAGEBREAKS)
            {
                WriteHorizontalPageBreaks(record, stream, sheet);
            }
            else if (recordType == BiffRec.LEFTMARGIN)
            {
                WriteLeftMargin(record, stream, sheet);
            }
            else if (recordType == BiffRec.RIGHTMARGIN)
            {
                WriteRightMargin(record, stream, sheet);
            }
            else if (recordType == BiffRec.TOPMARGIN)
            {
                WriteTopMargin(record, stream, sheet);
            }
            else if (recordType == BiffRec.BOTTOMMARGIN)
            {
                WriteBottomMargin(record, stream, sheet);
            }
            else if (recordType == BiffRec.PRINTHEADERS)
            {
                WritePrintHeaders(record, stream, sheet);
            }
            else if (recordType == BiffRec.PRINTGRIDLINES)
            {
                WritePrintGridlines(record, stream, sheet);
            }
            else if (recordType == BiffRec.PANE)
            {
                WritePane(record, stream, sheet);
            }
            else if (recordType == BiffRec.DEFCOLWIDTH)
            {
                WriteDefColWidth(record, stream, sheet);
            }
            else if (recordType == BiffRec.SAVERECALC)
            {
                WriteSaveRecalc(record, stream, sheet);
            }
            else if (recordType == BiffRec.OBJPROTECT)
            {
                WriteObjProtect(record, stream, sheet);
            }
            else if (recordType == BiffRec.GUTS)
            {
                WriteGuts(record, stream, sheet);
            }
            else if (recordType == BiffRec.WSBOOL)
            {
                WriteWsBool(record, stream, sheet);
            }
            else if (recordType == BiffRec.HCENTER)
            {
                WriteHCenter(record, stream, sheet);
            }
            else if (recordType == BiffRec.VCENTER)
            {
                WriteVCenter(record, stream, sheet);
            }
            else if (recordType == BiffRec.SCL)
            {
                WriteScl(record, stream, sheet);
            }
            else if (recordType == BiffRec.SETUP)
            {
                WriteSetup(record, stream, sheet);
            }
            else if (recordType == BiffRec.INDEX)
            {
                WriteIndex(record, stream, sheet);
            }
            else if (recordType == BiffRec.MERGECELLS)
            {
                WriteMergeCells(record, stream, sheet);
            }
            else if (recordType == BiffRec.WINDOW2)
            {
                WriteWindow2(record, stream, sheet);
            }
            return true;
        }

        /// <summary>
        /// Type and Length are overwritten, so whatever header values the caller set are ignored.
        /// The payload is four ushorts and two ints, 16 bytes in all. The second ushort is 5 when
        /// writing to recordWriter and 16 when writing to a stream.
        /// </summary>
        internal bool WriteBof(BiffRecordHeader record, MemoryStream stream)
        {
            record.Type = BiffRec.BOF;
            record.Length = 16;
            if (stream == null)
            {
                recordWriter.Write(record);
                recordWriter.Write((ushort)1536);
                recordWriter.Write((ushort)5);
                recordWriter.Write((ushort)8124);
                recordWriter.Write((ushort)1997);
                recordWriter.Write(32961);
                recordWriter.Write(518);
            }
            else
            {
                BiffMemoryWriter.Write(record, stream);
                BiffMemoryWriter.Write((ushort)1536, stream);
                BiffMemoryWriter.Write((ushort)16, stream);
                BiffMemoryWriter.Write((ushort)8124, stream);
                BiffMemoryWriter.Write((ushort)1997, stream);
                BiffMemoryWriter.Write(32961, stream);
                BiffMemoryWriter.Write(518, stream);
            }
            return true;
        }

        /// <summary>
        /// The payload is three ushort values of 1 followed by 48 zero bytes, 54 bytes in all. The
        /// header is written with the Length the caller set.
        /// </summary>
        internal bool WriteFilePass(BiffRecordHeader record)
        {
            recordWriter.Write(record);
            recordWriter.Write((ushort)1);
            recordWriter.Write((ushort)1);
            recordWriter.Write((ushort)1);
            recordWriter.Write(new byte[48]);
            return true;
        }

        /// <summary>
        /// If the source leaves calcCount untouched, 0 is written. The same holds for the calc
        /// mode, delta and iteration writers.
        /// </summary>
        internal bool WriteCalcCount(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            short calcCount = 0;
            source.ExcelGetCalcCount(sheet, ref calcCount);
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(calcCount, stream);
            return true;
        }

        internal bool WriteCalcMode(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            short calcMode = 0;
            source.ExcelGetCalcMode(sheet, ref calcMode);
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(calcMode, stream);
            return true;
        }

        internal bool WriteDelta(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            double delta = 0;
            source.ExcelGetDelta(sheet, ref delta);
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(delta, stream);
            return true;
        }

        /// <summary>
        /// Writes one FONT record to recordWriter. If charWidth is still -1, it first measures the
        /// width of the zero digit into charWidth, which WriteDefColWidth later divides by.
        /// </summary>
        internal bool WriteFont(BiffRecordHeader record, Font font, Color color)
        {
            Font baseFont;
            string fontName;
            float pointSize;
            byte charSet;
            ushort options;
            bool isBold;
            bool isUnderline;
            bool useDefaultFont = false;
            source.ExcelGetFontInfo(ref useDefaultFont);
            if (font != null)
            {
                // The options start with italic as 2 and strikeout as 8. For example, an italic
                // strikeout font gives 10.
                options = (ushort)((font.Italic ? 2 : 0) | (font.Strikeout ? 8 : 0));
                isBold = font.Bold;
                isUnderline = font.Underline;
                pointSize = font.SizeInPoints;
                fontName = font.FontFamily.GetName(CultureInfo.CurrentCulture.LCID);
                charSet = font.GdiCharSet;
                baseFont = font;
            }
            else
            {
                // A null font gets a default font, chosen by the same culture rule used for
                // conditional formats, and is always written as not bold and not underlined.
                charSet = 1;
                bool verticalFont = false;
                if (useDefaultFont)
                {
                    int lcid = CultureInfo.CurrentCulture.LCID;
                    if ((lcid & 0xFF) == 9)
                    {
                        fontName = resources.GetString("DefaultFontNameUS");
                        pointSize = 8.5f;
                    }
                    else if ((lcid & 0xFF) == 17)
                    {
                        fontName = resources.GetString("DefaultFontNameJapan");
                        pointSize = 10.5f;
                    }
                    else
                    {
                        pointSize = 8.5f;
                        fontName = resources.GetString("DefaultFontNameUS");
                    }
                }
                else
                {
                    Font defaultFont = Control.DefaultFont;
                    fontName = defaultFont.FontFamily.GetName(CultureInfo.CurrentCulture.LCID);
                    pointSize = defaultFont.SizeInPoints;
                    charSet = defaultFont.GdiCharSet;
                    verticalFont = defaultFont.GdiVerticalFont;
                }
                options = 0;
                isBold = false;
                isUnderline = false;
                baseFont = new Font(fontName, pointSize, FontStyle.Regular, GraphicsUnit.Point, charSet, verticalFont);
            }
            if (charWidth == -1)
            {
                if (!useDefaultFont)
                {
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    FontStyle style = FontStyle.Regular;
                    if (baseFont.Bold)
                    {
                        style |= FontStyle.Bold;
                    }
                    if (baseFont.Italic)
                    {
                        style |= FontStyle.Italic;
                    }
                    if (baseFont.Underline)
                    {
                        style |= FontStyle.Underline;
                    }
                    if (baseFont.Strikeout)
                    {
                        style |= FontStyle.Strikeout;
                    }
                    // The measuring font is rebuilt from baseFont's name, size and style, using
                    // charSet.
                    Font measureFont = new Font(baseFont.Name, baseFont.Size, style, GraphicsUnit.Point, charSet);
                    SizeF measured = this.MeasureZeroDigit(measureFont, format);
                    // For these four GDI character sets the width is rounded up; for all others it
                    // is rounded to nearest. For example, 6.4 gives 7 and 6 respectively.
                    // Math.Round rounds halves to even, so 6.5 gives 6.
                    if (baseFont.GdiCharSet == 128 || baseFont.GdiCharSet == 129 || baseFont.GdiCharSet == 134 || baseFont.GdiCharSet == 136)
                    {
                        charWidth = (short)(Math.Ceiling((double)measured.Width));
                    }
                    else
                    {
                        charWidth = (short)(Math.Round((double)measured.Width));
                    }
                }
                else
                {
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    FontStyle style = FontStyle.Regular;
                    if (baseFont.Bold)
                    {
                        style |= FontStyle.Bold;
                    }
                    if (baseFont.Italic)
                    {
                        style |= FontStyle.Italic;
                    }

                    if (baseFont.Underline)
                    {
                        style |= FontStyle.Underline;
                    }
                    if (baseFont.Strikeout)
                    {
                        style |= FontStyle.Strikeout;
                    }
                    Font measureFont = new Font(baseFont.Name, baseFont.Size, style, GraphicsUnit.Point, charSet);
                    SizeF measured = this.MeasureZeroDigit(measureFont, format);
                    if (baseFont.GdiCharSet == 128 || baseFont.GdiCharSet == 129 || baseFont.GdiCharSet == 134 || baseFont.GdiCharSet == 136)
                    {
                        charWidth = (short)(Math.Ceiling((double)measured.Width));
                    }
                    else
                    {
                        charWidth = (short)(Math.Round((double)measured.Width));
                    }
                }
            }
            // The caller's fixed-part Length grows by 2 plus two bytes per character of the name.
            // For example, a 5-letter name adds 12.
            record.Length += (short)(2 + fontName.Length * 2);
            recordWriter.Write(record);
            // The height is in twentieths of a point and capped at 65535. For example, 11 pt gives
            // 220.
            float height = pointSize * 20;
            if (height > 65535)
            {
                height = 65535f;
            }
            recordWriter.Write((ushort)height);
            recordWriter.Write(options);
            // An empty color writes 32767. Otherwise the palette lookup is used, with 32767 passed
            // as the last argument.
            if (color.IsEmpty)
            {
                recordWriter.Write((ushort)32767);
            }
            else
            {
                recordWriter.Write((ushort)Biff8Palette.FindOrAdd(ref paletteAdded, palette, paletteUsed, ref paletteChanged, color, 32767));
            }
            recordWriter.Write((ushort)(isBold ? 700 : 400));
            recordWriter.Write((ushort)0);
            recordWriter.Write((byte)(isUnderline ? 1 : 0));
            recordWriter.Write((byte)0);
            recordWriter.Write(charSet);
            recordWriter.Write((byte)0);
            WriteString(fontName, true, true, false, false, (MemoryStream)null, (short)1);
            return true;
        }

        /// <summary>
        /// Measures "0" on a 1x1 bitmap, with AntiAliasGridFit and a width limit of 999. Any
        /// exception, including a failed UnmanagedCode demand, sets measureFailed. After that,
        /// every call skips GDI+ and returns font.Size and font.Height converted by PixelsToPoints.
        /// </summary>
        internal SizeF MeasureZeroDigit(Font font, StringFormat format)
        {
            SizeF size = SizeF.Empty;
            if (!measureFailed)
            {
                try
                {
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    permission.Demand();
                    Bitmap bitmap = new Bitmap(1, 1);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    size = graphics.MeasureString("0", font, 999, format);
                    graphics.Dispose();
                    return size;
                }
                catch
                {
                    measureFailed = true;
                }
            }
            size = new SizeF(PixelsToPoints(font.Size), PixelsToPoints(font.Height));
            return size;
        }

        /// <summary>
        /// Assumes a fixed 96 DPI. For example, 96 pixels gives 72 points.
        /// </summary>
        public static float PixelsToPoints(float pixels)
        {
            int screenDpi = 96;
            int pointsPerInch = 72;
            return (pixels * pointsPerInch) / screenDpi;
        }

        /// <summary>
        /// A null stream writes nothing and returns false. Otherwise the header is followed by four
        /// zero ints, 16 bytes in all.
        /// </summary>
        internal bool WriteIndex(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            if (stream == null)
            {
                return false;
            }
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(0, stream);
            BiffMemoryWriter.Write(0, stream);
            BiffMemoryWriter.Write(0, stream);
            BiffMemoryWriter.Write(0, stream);
            return true;
        }

        internal bool WriteIteration(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            short iteration = 0;
            source.ExcelGetIteration(sheet, ref iteration);
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(iteration, stream);
            return true;
        }

        internal bool WriteDefaultRowHeight(BiffRecordHeader record, MemoryStream stream, short sheet, ExcelSaveFlags saveFlags)
        {
            // options is 0 when the AutoRowHeight save flag is set and 1 otherwise.
            short options = 1;
            if ((saveFlags & ExcelSaveFlags.AutoRowHeight) == ExcelSaveFlags.AutoRowHeight)
            {
                options = 0;
            }
            if (stream == null)
            {
                return false;
            }
            // The source writes into the defaultRowHeight field, so the value stays set for later
            // use after this record.
            source.ExcelGetDefaultRowHeight(sheet, ref defaultRowHeight);
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(options, stream);
            BiffMemoryWriter.Write(defaultRowHeight, stream);
            return true;
        }

        internal bool WriteDefColWidth(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            short width = 0;
            if (stream == null)
            {
                return false;
            }
            // Integer division truncates. For example, a width of 64 with charWidth 7 gives 9. The
            // result is also kept in defaultColumnWidth.
            source.ExcelGetDefColWidth(sheet, ref width);
            width = (short) (width / charWidth);   // the adapter's pixels; DEFCOLWIDTH counts characters, as COLINFO's widths do
            defaultColumnWidth = width;
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(width, stream);
            return true;
        }

        internal bool WriteDimensions(BiffRecordHeader record, MemoryStream stream, short sheet, int lastRow)
        {
            int columnCount = 0;
            int rowCount = 0;
            if (stream == null)
            {
                return false;
            }
            // The column count is capped at 256. For example, 300 becomes 256. The row bound comes
            // from the lastRow parameter, and rows start at 0.
            source.ExcelGetDimensions(sheet, ref columnCount, ref rowCount);
            if (columnCount > 256)
            {
                columnCount = 256;
            }
            BiffMemoryWriter.Write(record, stream);
            BiffMemoryWriter.Write(0, stream);
            BiffMemoryWriter.Write(lastRow, stream);
            BiffMemoryWriter.Write((short)0, stream);
            BiffMemoryWriter.Write((short)columnCount, stream);
            BiffMemoryWriter.Write((short)0, stream);
            return true;
        }

        internal bool WriteFooter(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            // An empty footer writes no record. Otherwise the text is encoded into a separate
            // stream first, so that its length can be set in the header before the header is
            // written.
            MemoryStream content = new MemoryStream();
            StringBuilder text = new StringBuilder();
            source.ExcelGetFooter(sheet, text);
            if (text != null && text.Length > 0)
            {
                WriteString(text.ToString(), false, false, false, false, content, (short)2);
                record.Length = (short)(content.Length);
                BiffMemoryWriter.Write(record, stream);
                BiffMemoryWriter.Write(content, stream);
            }
            return true;
        }

        internal bool WriteHeader(BiffRecordHeader record, MemoryStream stream, short sheet)
        {
            // Works the same way as WriteFooter: empty header text writes no record, and the
            // record length comes from the encoded content stream.
            MemoryStream content = new MemoryStream();
            StringBuilder text = new StringBuilder();
            source.ExcelGetHeader(sheet, text);
            if (text != null && text.Length > 0)
            {
                WriteString(text.ToString(), false, false, false, false, content, (short)2);
                record.Length = (short)(content.Length);
                BiffMemoryWriter.Write(record, stream);
                BiffMemoryWriter.Write(content, stream);
            }
            return true;
        }
    }
