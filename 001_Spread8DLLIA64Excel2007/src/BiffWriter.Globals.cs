/*
 * Turns workbook and worksheet settings into BIFF records. Each Write method asks `this.source`
 * for values through an ExcelGet... call, packs them into the record's field layout, and appends a
 * header plus fields, either to a caller-supplied MemoryStream through BiffMemoryWriter or to the
 * shared recordWriter. Most sheet-level methods receive a header whose Type is already set and
 * assign Length only when the record's size varies. Many of them write nothing when the source
 * reports no value but still return true. Colors go through Biff8Palette.FindOrAdd, which updates
 * the shared palette, paletteUsed, paletteAdded and paletteChanged fields, so the indices it
 * returns depend on the order of calls. Strings are encoded by EncodeString, and AddSharedString
 * caches encoded strings by text in stringTable.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Text;
using System.Drawing;
using FarPoint.Excel;


internal partial class BiffWriter
{
    /// <summary>
    /// Gathers the merged ranges and drops any that cannot be stored or that cover a single cell.
    /// It clamps range ends to the limits and then writes the rest in blocks of at most 0x401
    /// ranges, each block a record of its own with length 2 + 8 per range. Example: 1030 ranges
    /// give a first record with count 1025 and length 8202, then a second with count 5 and length
    /// 42.
    /// </summary>
    internal bool WriteMergeCells(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        int count = 0;
        ArrayList firstRows = new ArrayList();
        ArrayList lastRows = new ArrayList();
        ArrayList firstColumns = new ArrayList();
        ArrayList lastColumns = new ArrayList();
        int written = 0;
        // The source fills four parallel lists, one entry per range. Entries are read through
        // ToString and int.Parse, so any boxed type whose text is an integer is accepted.
        this.source.ExcelGetMergeCells(sheet, ref count, firstRows, lastRows, firstColumns, lastColumns);
        int index = 0;
        while (index < count)
        {
            int firstRow = int.Parse(firstRows[index].ToString());
            int firstColumn = int.Parse(firstColumns[index].ToString());
            int lastRow = int.Parse(lastRows[index].ToString());
            int lastColumn = int.Parse(lastColumns[index].ToString());
            // A range whose start lies beyond row 0xffff or column 0xff is dropped entirely. An
            // end beyond those limits is clamped instead.
            bool outOfRange = firstRow > 0xffff || firstColumn > 0xff;
            bool skip = false;
            if (outOfRange)
            {
                skip = true;
            }
            else
            {
                if (lastRow > 0xffff)
                {
                    lastRow = 0xffff;
                }
                if (lastColumn > 0xff)
                {
                    lastColumn = 0xff;
                }
                // The single-cell test runs after clamping. Example: rows 0xffff to 70000 in
                // column 3 clamp to 0xffff..0xffff and are dropped.
                if ((lastColumn == firstColumn) && (firstRow == lastRow))
                {
                    skip = true;
                }
            }
            if (skip)
            {
                // RemoveAt shifts later entries down one slot. Decrementing index makes the same
                // slot be examined again after index++, and count shrinks so it keeps matching the
                // list lengths.
                count--;
                firstRows.RemoveAt(index);
                lastRows.RemoveAt(index);
                firstColumns.RemoveAt(index);
                lastColumns.RemoveAt(index);
                index--;
            }
            else
            {
                // The clamped ends are stored back as boxed ints. The (int) unboxing cast in the
                // write loop relies on every surviving lastColumns entry having been replaced
                // here.
                lastRows[index] = lastRow;
                lastColumns[index] = lastColumn;
            }
            index++;
        }
        for (int i = 0; i < count; i++)
        {
            if (((int)lastColumns[i]) <= 0x100)
            {
                // A new record header starts whenever i is a multiple of 0x401. Its count is the
                // number of ranges still unwritten, capped at 0x401, so every block declares
                // exactly what follows it.
                if ((i % 0x401) == 0)
                {
                    short blockCount = (short) Math.Min(0x401, count - written);
                    header.Length = (short) (2 + (blockCount * 8));
                    BiffMemoryWriter.Write(header, stream);
                    BiffMemoryWriter.Write(blockCount, stream);
                }
                BiffMemoryWriter.Write(Convert.ToUInt16(firstRows[i]), stream);
                BiffMemoryWriter.Write(Convert.ToUInt16(lastRows[i]), stream);
                BiffMemoryWriter.Write(Convert.ToUInt16(firstColumns[i]), stream);
                BiffMemoryWriter.Write(Convert.ToUInt16(lastColumns[i]), stream);
                written++;
            }
        }
        return true;
    }

    /// <summary>
    /// Writes a pane record from frozen rows and columns if there are any. Otherwise it falls back
    /// to the source's split pane settings, and it writes nothing when neither has a split. The
    /// header's Length is not set here, so the caller must supply it.
    /// </summary>
    internal bool WritePane(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        int splitColumns = 0;
        int splitRows = 0;
        int reserved1 = 0;
        int reserved2 = 0;
        int leftColumn = 0;
        int topRow = 0;
        int activePane = 3;
        // ExcelGetFrozen returns rows before columns, while ExcelGetPane below takes columns
        // first. The local variable names follow each call's own order.
        this.source.ExcelGetFrozen(sheet, ref splitRows, ref splitColumns, ref reserved2, ref reserved1);
        if ((splitColumns > 0) || (splitRows > 0))
        {
            // For a frozen split, the split counts also serve as the first visible column and row,
            // and an axis with no split gets 0x40. The pane number is 1 for columns only, 2 for
            // rows only and 0 for both. Example: 2 frozen rows and no frozen columns give topRow
            // 2, leftColumn 0x40 and activePane 2.
            if (splitColumns > 0)
            {
                leftColumn = splitColumns;
            }
            else
            {
                leftColumn = 0x40;
            }
            if (splitRows > 0)
            {
                topRow = splitRows;
            }
            else
            {
                topRow = 0x40;
            }
            if ((splitColumns > 0) && (splitRows == 0))
            {
                activePane = 1;
            }
            else if ((splitColumns == 0) && (splitRows > 0))
            {
                activePane = 2;
            }
            else if ((splitColumns > 0) && (splitRows > 0))
            {
                activePane = 0;
            }
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write((ushort) splitColumns, stream);
            BiffMemoryWriter.Write((ushort) splitRows, stream);
            BiffMemoryWriter.Write((ushort) topRow, stream);
            BiffMemoryWriter.Write((ushort) leftColumn, stream);
            BiffMemoryWriter.Write((ushort) activePane, stream);
        }
        else
        {
            // When nothing is frozen, the source supplies topRow, leftColumn and activePane
            // directly. Only an axis with no split is overridden to 0x40.
            this.source.ExcelGetPane(sheet, ref splitColumns, ref splitRows, ref topRow, ref leftColumn, ref activePane);
            if ((splitColumns > 0) || (splitRows > 0))
            {
                if (splitColumns == 0)
                {
                    leftColumn = 0x40;
                }
                if (splitRows == 0)
                {
                    topRow = 0x40;
                }
                BiffMemoryWriter.Write(header, stream);
                BiffMemoryWriter.Write((ushort) splitColumns, stream);
                BiffMemoryWriter.Write((ushort) splitRows, stream);
                BiffMemoryWriter.Write((ushort) topRow, stream);
                BiffMemoryWriter.Write((ushort) leftColumn, stream);
                BiffMemoryWriter.Write((ushort) activePane, stream);
            }
        }
        return true;
    }

    internal bool WritePrintGridlines(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool printGridlines = false;
        // The flag is written as a 2-byte 0 or 1.
        this.source.ExcelGetPrintGridlines(sheet, ref printGridlines);
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write((short) (!printGridlines ? 0 : 1), stream);
        return true;
    }

    internal bool WritePrintHeaders(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool printHeaders = false;
        this.source.ExcelGetPrintHeaders(sheet, ref printHeaders);
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write((short) (!printHeaders ? 0 : 1), stream);
        return true;
    }

    /// <summary>
    /// When the source implements IProtectionSupport and the sheet is unprotected, no record is
    /// written and false is returned. Any other source always gets a record holding 0 or 1.
    /// </summary>
    internal bool WriteProtect(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool isProtected = false;
        this.source.ExcelGetProtect(sheet, ref isProtected);
        if (!isProtected && (this.source is IProtectionSupport))
        {
            return false;
        }
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write((short) (!isProtected ? 0 : 1), stream);
        return true;
    }

    /// <summary>
    /// Reads the same sheet protection flag as WriteProtect but always writes the record, even when
    /// the value is 0.
    /// </summary>
    internal bool WriteObjProtect(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool isProtected = false;
        this.source.ExcelGetProtect(sheet, ref isProtected);
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write((short) (!isProtected ? 0 : 1), stream);
        return true;
    }

    internal bool WriteRefMode(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        int refMode = 0;
        this.source.ExcelGetRefMode(sheet, ref refMode);
        BiffMemoryWriter.Write(header, stream);
        // The int from the source is truncated to 16 bits.
        BiffMemoryWriter.Write((short) refMode, stream);
        return true;
    }

    /// <summary>
    /// Always writes the constant 1 and ignores sheet.
    /// </summary>
    internal bool WriteSaveRecalc(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write((short) 1, stream);
        return true;
    }

    /// <summary>
    /// Expresses the zoom as numerator/denominator with a denominator of 100, moving to 1000 only
    /// when the product at 100 has a fractional part that Math.Round rounds down. The record is
    /// written only if ExcelGetZoom returns true.
    /// </summary>
    internal bool WriteScl(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        float zoom = 0f;
        short numerator = 0;
        short denominator = 100;
        if (this.source.ExcelGetZoom(sheet, ref zoom))
        {
            while (denominator < 0x3e8)
            {
                // The loop exits when the rounded product is not smaller than the product.
                // Examples: zoom 1.5 gives 150 and exits at 100, so 150/100. Zoom 1.255 gives
                // 125.5, and Math.Round's default to-even rounding makes that 126, not below
                // 125.5, so it also exits at 100. Zoom 1.253 gives 125.3, rounds to 125 and moves
                // to 1000, so 1253/1000. Zoom 1.257 gives 125.7, rounds up to 126 and exits, so
                // Convert.ToInt16 yields 126/100.
                if ((zoom * denominator) - System.Math.Round((double) (zoom * denominator), 0) <= 0.0)
                {
                    break;
                }
                denominator = (short) (denominator * 10);
            }
            numerator = Convert.ToInt16((float) (zoom * denominator), CultureInfo.InvariantCulture);
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write(numerator, stream);
            BiffMemoryWriter.Write(denominator, stream);
        }
        return true;
    }

    /// <summary>
    /// Writes one entry of 6 bytes per row break: the break row, 0 and 0xff. Record length is 2 + 6
    /// per break, and nothing is written when there are no breaks.
    /// </summary>
    internal bool WriteHorizontalPageBreaks(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        ArrayList breaks = new ArrayList();
        this.source.ExcelGetRowPageBreaks(sheet, breaks);
        if (breaks.Count > 0)
        {
            header.Length = (short) (2 + (breaks.Count * 6));
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write((ushort) breaks.Count, stream);
            for (int i = 0; i < breaks.Count; i++)
            {
                // Casting an object to ushort is an unboxing conversion, so the source must add
                // boxed ushort values. Any other boxed type throws InvalidCastException.
                BiffMemoryWriter.Write((ushort) breaks[i], stream);
                BiffMemoryWriter.Write((short) 0, stream);
                BiffMemoryWriter.Write((ushort) 0xff, stream);
            }
        }
        return true;
    }

    /// <summary>
    /// The same layout as horizontal breaks, but each entry ends with 0xffff and the count is
    /// written as a signed short.
    /// </summary>
    internal bool WriteVerticalPageBreaks(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        ArrayList breaks = new ArrayList();
        this.source.ExcelGetColumnPageBreaks(sheet, breaks);
        if (breaks.Count > 0)
        {
            header.Length = (short) (2 + (breaks.Count * 6));
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write((short) breaks.Count, stream);
            for (int i = 0; i < breaks.Count; i++)
            {
                // The same unboxing rule applies: entries must be boxed ushort values.
                BiffMemoryWriter.Write((ushort) breaks[i], stream);
                BiffMemoryWriter.Write((short) 0, stream);
                BiffMemoryWriter.Write((ushort) 0xffff, stream);
            }
        }
        return true;
    }

    internal bool WriteLeftMargin(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        double margin = 0d;
        // The margin is written as an 8-byte double only when the source reports one; otherwise
        // the record is omitted.
        bool hasMargin = this.source.ExcelGetLeftMargin(sheet, ref margin);
        if (hasMargin)
        {
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write(margin, stream);
        }
        return true;
    }

    internal bool WriteTopMargin(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        double margin = 0d;
        // The margin is written as an 8-byte double only when the source reports one; otherwise
        // the record is omitted.
        bool hasMargin = this.source.ExcelGetTopMargin(sheet, ref margin);
        if (hasMargin)
        {
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write(margin, stream);
        }
        return true;
    }

    internal bool WriteRightMargin(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        double margin = 0d;
        // The margin is written as an 8-byte double only when the source reports one; otherwise
        // the record is omitted.
        bool hasMargin = this.source.ExcelGetRightMargin(sheet, ref margin);
        if (hasMargin)
        {
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write(margin, stream);
        }
        return true;
    }

    internal bool WriteBottomMargin(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        double margin = 0d;
        // The margin is written as an 8-byte double only when the source reports one; otherwise
        // the record is omitted.
        bool hasMargin = this.source.ExcelGetBottomMargin(sheet, ref margin);
        if (hasMargin)
        {
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write(margin, stream);
        }
        return true;
    }

    /// <summary>
    /// Writes a 34-byte page setup body: five shorts, an options word, two resolutions, two double
    /// margins and copies. fitToPage is fetched but is consumed only by WriteWsBool, which makes
    /// the same call.
    /// </summary>
    internal bool WriteSetup(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        short paperSize = 0;
        short scale = 0;
        short pageStart = 1;
        short fitWidth = 0;
        short fitHeight = 0;
        bool leftToRight = true;
        bool portrait = true;
        bool noPrinterSettings = true;
        bool blackAndWhite = false;
        bool draft = false;
        bool printNotes = false;
        bool noOrientation = true;
        bool usePageStart = true;
        bool endNotes = false;
        short horizontalResolution = 0;
        short verticalResolution = 0;
        double headerMargin = 0d;
        double footerMargin = 0d;
        short copies = 0;
        short options = 0;
        bool fitToPage = false;
        this.source.ExcelGetPageSetup(sheet, ref paperSize, ref scale, ref pageStart, ref fitWidth, ref fitHeight, ref leftToRight, ref portrait, ref noPrinterSettings, ref blackAndWhite, ref draft, ref printNotes, ref noOrientation, ref usePageStart, ref endNotes, ref horizontalResolution, ref verticalResolution, ref headerMargin, ref footerMargin, ref copies, ref fitToPage);
        // Options bits: 0 leftToRight, 1 portrait, 2 noPrinterSettings, 3 blackAndWhite, 4 draft,
        // 5 printNotes, 6 noOrientation, 7 usePageStart, 9 endNotes; bit 8 is never set. If the
        // source keeps the defaults, the result is 1+2+4+0x40+0x80 = 0xC7.
        options = (short) ((((((((((!leftToRight ? 0 : 1)) + (!portrait ? 0 : 2)) + (!noPrinterSettings ? 0 : 4)) + (!blackAndWhite ? 0 : 8)) + (!draft ? 0 : 0x10)) + (!printNotes ? 0 : 0x20)) + (!noOrientation ? 0 : 0x40)) + (!usePageStart ? 0 : 0x80)) + (!endNotes ? 0 : 0x200));
        // A fit value of -1 from the source is stored as 1, one page in that direction.
        if (fitWidth == -1)
        {
            fitWidth = 1;
        }
        if (fitHeight == -1)
        {
            fitHeight = 1;
        }
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write(paperSize, stream);
        BiffMemoryWriter.Write(scale, stream);
        BiffMemoryWriter.Write(pageStart, stream);
        BiffMemoryWriter.Write(fitWidth, stream);
        BiffMemoryWriter.Write(fitHeight, stream);
        BiffMemoryWriter.Write(options, stream);
        BiffMemoryWriter.Write(horizontalResolution, stream);
        BiffMemoryWriter.Write(verticalResolution, stream);
        BiffMemoryWriter.Write(headerMargin, stream);
        BiffMemoryWriter.Write(footerMargin, stream);
        BiffMemoryWriter.Write(copies, stream);
        return true;
    }

    /// <summary>
    /// Writes only the body fields through recordWriter. The header argument is not written, so the
    /// caller must emit the header first.
    /// </summary>
    internal bool WriteWindow1(BiffRecordHeader header)
    {
        Rectangle rect = new Rectangle(120, 15, 0x42ce, 0x277e);
        bool hidden = false;
        bool iconic = false;
        bool showHorzScrollBar = true;
        bool showVertScrollBar = true;
        bool showTabs = true;
        int activeTab = 0;
        int firstVisibleTab = 0;
        int selectedTabCount = 1;
        int tabRatio = 600;
        int options = 0;
        this.source.ExcelGetWindow(rect, ref hidden, ref iconic);
        this.source.ExcelGetTabs(ref showTabs, ref activeTab, ref firstVisibleTab, ref selectedTabCount, ref tabRatio);
        this.source.ExcelGetScroll(ref showHorzScrollBar, ref showVertScrollBar);
        this.recordWriter.Write((short) rect.Left);
        this.recordWriter.Write((short) rect.Top);
        this.recordWriter.Write((short) rect.Width);
        this.recordWriter.Write((short) rect.Height);
        // Bits: 0 hidden, 1 iconic, 3 horizontal scroll bar, 4 vertical scroll bar, 5 tabs. With
        // the defaults this is 8|0x10|0x20 = 0x38.
        options = (!hidden ? 0 : 1) | (!iconic ? 0 : 2) | (!showHorzScrollBar ? 0 : 8) | (!showVertScrollBar ? 0 : 0x10) | (!showTabs ? 0 : 0x20);
        this.recordWriter.Write((short) options);
        // With a cache present, activeTab is treated as a count of cache entries equal to 0 and
        // converted to an absolute position. The walk stops after the (activeTab+1)th zero entry
        // and writes that entry's index. Example: items [0,1,0,0] with activeTab 1 stop at index 3
        // and write 2.
        if (this.GetCache() != null)
        {
            int index = 0;
            int visibleCount = 0;
            // The loop is bounded by GetBlocks().Count while it reads GetItems(). If too few zero
            // entries exist, it writes Count - 1, and -1 for an empty cache.
            while ((visibleCount <= activeTab) && (index < this.GetCache().GetBlocks().Count))
            {
                if ((int) this.GetCache().GetItems()[index] == 0)
                {
                    visibleCount++;
                }
                index++;
            }
            this.recordWriter.Write((short) (index - 1));
        }
        else
        {
            this.recordWriter.Write((short) activeTab);
        }
        this.recordWriter.Write((short) firstVisibleTab);
        this.recordWriter.Write((short) selectedTabCount);
        this.recordWriter.Write((short) tabRatio);
        return true;
    }

    /// <summary>
    /// Builds the sheet window options on top of 0x80. It returns false without writing when stream
    /// is null. In dataOnly mode the frozen, display, top-left and grid-color queries are skipped
    /// and the initial defaults are written.
    /// </summary>
    internal bool WriteWindow2(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        ushort options = 0x80;
        bool showFormulas = false;
        bool showZeros = true;
        bool showGridlines = true;
        bool showRowColHeadings = true;
        bool rightToLeft = false;
        int topRow = 0;
        int leftColumn = 0;
        Color gridColor = Color.Empty;
        bool showTabs = true;
        int activeTab = 0;
        int firstVisibleTab = 0;
        int selectedTabCount = 0;
        int tabRatio = 0;
        int frozenRows = 0;
        int frozenColumns = 0;
        int reserved1 = 0;
        int reserved2 = 0;
        if (stream == null)
        {
            return false;
        }
        BiffMemoryWriter.Write(header, stream);
        this.source.ExcelGetTabs(ref showTabs, ref activeTab, ref firstVisibleTab, ref selectedTabCount, ref tabRatio);
        if (!this.dataOnly)
        {
            this.source.ExcelGetFrozen(sheet, ref frozenRows, ref frozenColumns, ref reserved1, ref reserved2);
            this.source.ExcelGetDisplayElements(sheet, ref showFormulas, ref showZeros, ref showGridlines, ref showRowColHeadings, ref rightToLeft);
        }
        // Bits: 1 formulas, 2 gridlines, 4 headings, 8 frozen, 0x10 zeros, 0x40 right-to-left,
        // plus 0x600 when sheet equals activeTab. With dataOnly defaults on a non-active sheet,
        // this gives 0x80|2|4|0x10 = 0x96.
        options = (ushort) (options | (ushort) ((!showFormulas ? 0 : 1) | (!showGridlines ? 0 : 2) | (!showRowColHeadings ? 0 : 4) | (((frozenRows <= 0) && (frozenColumns <= 0)) ? 0 : 8) | (!showZeros ? 0 : 0x10) | ((sheet != activeTab) ? 0 : 0x600)));
        options = (ushort) (options | ((ushort) (!rightToLeft ? 0 : 0x40)));
        BiffMemoryWriter.Write(options, stream);
        if (!this.dataOnly)
        {
            this.source.ExcelGetTopLeft(sheet, ref topRow, ref leftColumn);
        }
        BiffMemoryWriter.Write((short) topRow, stream);
        BiffMemoryWriter.Write((short) leftColumn, stream);
        if (!this.dataOnly)
        {
            gridColor = this.source.ExcelGetRowColGridColor(sheet);
        }
        // Looking up the grid color may add a palette entry as a side effect. In dataOnly mode it
        // looks up Color.Empty with 0x40 as the second argument.
        BiffMemoryWriter.Write(Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, gridColor, 0x40), stream);
        // The body ends with two zero shorts and a zero int.
        BiffMemoryWriter.Write((short) 0, stream);
        BiffMemoryWriter.Write((short) 0, stream);
        BiffMemoryWriter.Write(0, stream);
        return true;
    }

    /// <summary>
    /// Of all the page setup values, only fitToPage is used. It selects 0x5c1 instead of 0x4c1, a
    /// difference of the 0x100 bit.
    /// </summary>
    internal bool WriteWsBool(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        short paperSize = 0;
        short scale = 0;
        short pageStart = 0;
        short fitWidth = 0;
        short fitHeight = 0;
        bool leftToRight = true;
        bool portrait = true;
        bool noPrinterSettings = true;
        bool blackAndWhite = false;
        bool draft = false;
        bool printNotes = false;
        bool noOrientation = true;
        bool usePageStart = true;
        bool endNotes = false;
        short horizontalResolution = 0;
        short verticalResolution = 0;
        double headerMargin = 0d;
        double footerMargin = 0d;
        short copies = 0;
        short flags = 0;
        bool fitToPage = false;
        this.source.ExcelGetPageSetup(sheet, ref paperSize, ref scale, ref pageStart, ref fitWidth, ref fitHeight, ref leftToRight, ref portrait, ref noPrinterSettings, ref blackAndWhite, ref draft, ref printNotes, ref noOrientation, ref usePageStart, ref endNotes, ref horizontalResolution, ref verticalResolution, ref headerMargin, ref footerMargin, ref copies, ref fitToPage);
        if (fitToPage)
        {
            flags = 0x5c1;
        }
        else
        {
            flags = 0x4c1;
        }
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write(flags, stream);
        return true;
    }

    internal bool WriteHCenter(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool centered = false;
        // The flag is written as a 2-byte 0 or 1.
        this.source.ExcelGetHCenter(sheet, ref centered);
        short value = (short) (!centered ? 0 : 1);
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write(value, stream);
        return true;
    }

    internal bool WriteVCenter(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        bool centered = false;
        // The flag is written as a 2-byte 0 or 1.
        this.source.ExcelGetVCenter(sheet, ref centered);
        short value = (short) (!centered ? 0 : 1);
        BiffMemoryWriter.Write(header, stream);
        BiffMemoryWriter.Write(value, stream);
        return true;
    }

    /// <summary>
    /// Writes the outline gutter sizes and level counts. No record is written in dataOnly mode.
    /// </summary>
    internal bool WriteGuts(BiffRecordHeader header, System.IO.MemoryStream stream, short sheet)
    {
        if (!this.dataOnly)
        {
            int rowLevels = 0;
            int columnLevels = 0;
            this.source.ExcelGetGutters(sheet, ref rowLevels, ref columnLevels);
            // Gutter width is 5 + 12 per level when there is at least one level, and 0 otherwise.
            // Example: 2 row levels give 29.
            int rowPadding = (rowLevels <= 0) ? 0 : 5;
            int rowGutter = rowPadding + (12 * rowLevels);
            int columnPadding = (columnLevels <= 0) ? 0 : 5;
            int columnGutter = columnPadding + (12 * columnLevels);
            BiffMemoryWriter.Write(header, stream);
            BiffMemoryWriter.Write((short) rowGutter, stream);
            BiffMemoryWriter.Write((short) columnGutter, stream);
            BiffMemoryWriter.Write((short) rowLevels, stream);
            BiffMemoryWriter.Write((short) columnLevels, stream);
        }
        return true;
    }

    /// <summary>
    /// Sets Type itself but adds to the incoming header.Length, so the caller must pass a header
    /// whose Length already covers the fixed fields. The name stream is appended as already-encoded
    /// bytes.
    /// </summary>
    internal bool WriteBoundSheet(BiffRecordHeader header, int position, System.IO.MemoryStream name, bool hidden)
    {
        short state = (short) (hidden ? 1 : 0);
        header.Type = BiffRec.BUNDLESHEET;
        if ((name != null) && (name.Length > 0L))
        {
            // When the name is missing or empty, two bytes are counted and a zero ushort is
            // written in place of the name.
            header.Length = (short) (header.Length + name.Length);
        }
        else
        {
            header.Length = (short) (header.Length + 2);
        }
        this.recordWriter.Write(header);
        // position is written as an unsigned 32-bit value; a negative int would wrap.
        this.recordWriter.Write((uint) position);
        this.recordWriter.Write(state);
        if ((name != null) && (name.Length > 0L))
        {
            this.recordWriter.Write(name);
        }
        else
        {
            this.recordWriter.Write((ushort) 0);
        }
        return true;
    }

    /// <summary>
    /// Encodes the text into a temporary stream with a 2-byte length and automatic encoding, so the
    /// record length (2 for formatIndex plus the encoded string) is known before the header is
    /// written.
    /// </summary>
    internal bool WriteFormat(short formatIndex, string formatText)
    {
        MemoryStream output = new MemoryStream();
        BiffRecordHeader header = new BiffRecordHeader();
        header.Type = BiffRec.NUMBERFORMAT;
        this.WriteString(formatText, false, false, false, false, output, (short) 2);
        header.Length = (short) (2L + output.Length);
        this.recordWriter.Write(header);
        this.recordWriter.Write(formatIndex);
        this.recordWriter.Write(output);
        output.Close();
        return true;
    }

    /// <summary>
    /// Writes a 20-byte XF record. It resolves fill and border colors through the shared palette,
    /// so each call may add palette entries.
    /// </summary>
    internal bool WriteXF(IExcelXF format, bool isStyle)
    {
        ushort bits = 0;
        uint colorBits = 0;
        BiffRecordHeader header = new BiffRecordHeader();
        short backColorIndex = 0x41;
        short foreColorIndex = 0x40;
        bool fillSet = false;
        short pattern = 0;
        int[] borderStyle = format.GetBorderStyle();
        Color[] borderColor = format.GetBorderColor();
        if (format.IsBackSet)
        {
            fillSet = true;
        }
        // The fill pattern comes from the foreground color's alpha: below 15 gives 0x12, below
        // 0x23 gives 0x11, below 0x5f gives 4, below 150 gives 2, below 200 gives 3, and anything
        // else gives 1. Example: alpha 128 gives pattern 2. Alpha 0 leaves the default indices and
        // pattern 0 in place, and the background color is not consulted on that path.
        if (!format.BackForeColor.IsEmpty)
        {
            int alpha = format.BackForeColor.A;
            if (alpha > 0)
            {
                foreColorIndex = (short) Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, format.BackForeColor, 0x40);
                backColorIndex = (short) Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, format.BackBackColor, 0x41);
                fillSet = true;
                if (alpha < 15)
                {
                    pattern = 0x12;
                }
                else if (alpha < 0x23)
                {
                    pattern = 0x11;
                }
                else if (alpha < 0x5f)
                {
                    pattern = 4;
                }
                else if (alpha < 150)
                {
                    pattern = 2;
                }
                else if (alpha < 200)
                {
                    pattern = 3;
                }
                else
                {
                    pattern = 1;
                }
            }
        }
        else if (!format.BackBackColor.IsEmpty)
        {
            backColorIndex = (short) Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, format.BackBackColor, 0x41);
        }
        header.Type = BiffRec.XF;
        header.Length = 20;
        this.recordWriter.Write(header);
        // Font ids 0 to 3 are written unchanged and higher ids are shifted up by one, so id 4
        // becomes 5.
        this.recordWriter.Write((ushort) ((format.FontID <= 3) ? format.FontID : (format.FontID + 1)));
        this.recordWriter.Write((ushort) format.FormatID);
        // Bit 0 locked, bit 1 hidden, bit 3 prefix, and 0xfff4 ORed in for style records.
        bits = (ushort) ((!format.Locked ? 0 : 1) | (!format.Hidden ? 0 : 2) | (!format.L123Prefix ? 0 : 8) | (isStyle ? 0xfff4 : 0));
        this.recordWriter.Write(bits);
        // Horizontal alignment in bits 0-2, wrap in bit 3, vertical alignment from bit 4 and
        // rotation from bit 8. Out-of-range vertical or rotation values spill into higher bits.
        bits = (ushort) ((format.AlignHorz & 7) | (format.AlignVert << 4) | (!format.Wrap ? 0 : 8) | (format.Rotation << 8));
        this.recordWriter.Write(bits);
        // Indent, shrink 0x10, merge 0x20, reading order from bit 6 and flag bits 0x400-0x4000.
        // Wrap also sets 0x1000 here. For style records a nonzero FormatID sets 0xf800 rather than
        // 0x400.
        bits = (ushort) (format.Indent | (!format.ShrinkToFit ? 0 : 0x10) | (!format.MergeCell ? 0 : 0x20) | (format.ReadingOrder << 6) | ((format.FontID == 0) ? 0 : 0x800) | (!format.BorderSet ? 0 : 0x2000) | (!fillSet ? 0 : 0x4000) | (!format.Wrap ? 0 : 0x1000) | (isStyle ? ((format.FormatID != 0) ? 0xf800 : 0) : ((format.FormatID != 0) ? 0x400 : 0)));
        this.recordWriter.Write(bits);
        // One nibble per border style, in index order 0, 2, 1, 3 from the low nibble upward.
        bits = (ushort) (borderStyle[0] | (borderStyle[2] << 4) | (borderStyle[1] << 8) | (borderStyle[3] << 12));
        this.recordWriter.Write(bits);
        if (!format.BorderSet)
        {
            bits = 0;
            this.recordWriter.Write(bits);
            // -67108864 is 0xFC000000, so the pattern occupies the top 6 bits of this 32-bit word.
            // Border colors are 0 when no border is set.
            colorBits = (uint) ((pattern << 0x1a) & -67108864);
            this.recordWriter.Write(colorBits);
        }
        else
        {
            // Each border color becomes a 7-bit palette index. Index 0 and index 2 share this
            // word, and index 1 and index 3 share the next one.
            bits = (ushort) ((Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, borderColor[0], 0x40) & 0x7f) | ((Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, borderColor[2], 0x40) << 7) & 0x3f80));
            this.recordWriter.Write(bits);
            colorBits = (uint) ((Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, borderColor[1], 0x40) & 0x7f) | ((Biff8Palette.FindOrAdd(ref this.paletteAdded, this.palette, this.paletteUsed, ref this.paletteChanged, borderColor[3], 0x40) << 7) & 0x3f80) | ((pattern << 0x1a) & -67108864));
            this.recordWriter.Write(colorBits);
        }
        // The foreground index goes in bits 0-6 and the background index in bits 7-13.
        bits = (ushort) ((foreColorIndex & 0x7f) | ((backColorIndex << 7) & 0x3f80));
        this.recordWriter.Write(bits);
        return true;
    }

    /// <summary>
    /// Writes six fixed 4-byte STYLE records that reuse one header. Each holds a 16-bit value with
    /// bit 15 set, a one-byte value and 0xff.
    /// </summary>
    internal bool WriteStyles()
    {
        BiffRecordHeader header = new BiffRecordHeader();
        header.Type = BiffRec.STYLE;
        header.Length = 4;
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8010);
        this.recordWriter.Write((byte) 3);
        this.recordWriter.Write((byte) 0xff);
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8011);
        this.recordWriter.Write((byte) 6);
        this.recordWriter.Write((byte) 0xff);
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8012);
        this.recordWriter.Write((byte) 4);
        this.recordWriter.Write((byte) 0xff);
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8013);
        this.recordWriter.Write((byte) 7);
        this.recordWriter.Write((byte) 0xff);
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8000);
        this.recordWriter.Write((byte) 0);
        this.recordWriter.Write((byte) 0xff);
        this.recordWriter.Write(header);
        this.recordWriter.Write((ushort) 0x8014);
        this.recordWriter.Write((byte) 5);
        this.recordWriter.Write((byte) 0xff);
        return true;
    }

    /// <summary>
    /// unicode is passed by value here, so the ref overload cannot change the caller's variable.
    /// </summary>
    internal bool WriteString(string text, bool forceEncoding, bool unicode, bool hasRichText, bool hasExtended, System.IO.MemoryStream output, short lengthSize)
    {
        return this.WriteString(text, forceEncoding, ref unicode, hasRichText, hasExtended, output, lengthSize);
    }

    internal bool WriteString(string text, bool forceEncoding, ref bool unicode, bool hasRichText, bool hasExtended, System.IO.MemoryStream output, short lengthSize)
    {
        short length = 0;
        byte options = 0;
        byte[] data = null;
        // 0 means detect from the text, 1 forces UTF-16 and 2 forces compressed bytes. The int is
        // cast to StringEncoding, so the result depends on that enum's numeric values.
        int mode = forceEncoding ? (unicode ? 1 : 2) : 0;
        StringEncoding encoding = (StringEncoding) mode;
        this.EncodeString(text, encoding, ref length, ref options, ref data);
        // Bit 0 comes from EncodeString and marks UTF-16 data; 4 marks rich text and 8 marks
        // extended data.
        options = (byte) (options | ((hasRichText ? 4 : 0) | (hasExtended ? 8 : 0)));
        // Without an output stream the string goes straight to recordWriter; lengthSize 1 selects
        // a 1-byte length and any other value selects 2 bytes.
        if (output == null)
        {
            if (lengthSize == 1)
            {
                this.recordWriter.Write((byte) length);
            }
            else
            {
                this.recordWriter.Write((ushort) length);
            }
            this.recordWriter.Write(options);
            this.recordWriter.Write(data);
        }
        else
        {
            // In the stream branch an empty string always gets a 2-byte length, even when
            // lengthSize is 1. Data bytes are skipped when there are none.
            if ((lengthSize == 1) && (length > 0))
            {
                BiffMemoryWriter.Write((byte) length, output);
            }
            else
            {
                BiffMemoryWriter.Write((ushort) length, output);
            }
            BiffMemoryWriter.Write(options, output);
            if ((data != null) && (data.Length > 0))
            {
                BiffMemoryWriter.Write(data, output);
            }
        }
        return true;
    }

    /// <summary>
    /// Produces the character count, the encoding flag and the bytes for text. Text longer than
    /// 0x7fff characters is cut to 0x7fff first.
    /// </summary>
    internal bool EncodeString(string text, StringEncoding encoding, ref short length, ref byte options, ref byte[] data)
    {
        bool unicode = false;
        if ((text != null) && (0x7fff < text.Length))
        {
            text = text.Substring(0, 0x7fff);
        }
        if (text != null)
        {
            length = (short) text.Length;
        }
        else
        {
            length = 0;
        }
        if (encoding == StringEncoding.Unicode)
        {
            unicode = true;
        }
        else if (encoding == StringEncoding.Compressed)
        {
            unicode = false;
        }
        else
        {
            // In automatic mode, any character above 0x7f switches the whole string to UTF-16;
            // otherwise ASCII bytes are used.
            for (int i = 0; i < length; i++)
            {
                char ch = text[i];
                if ((ch < '\0') || (ch > '\x007f'))
                {
                    unicode = true;
                    break;
                }
            }
        }
        options = (byte) (unicode ? 1 : 0);
        // For null or empty text the length is 0 and data is left unchanged.
        if ((text == null) || (length <= 0))
        {
            length = 0;
        }
        else
        {
            // Carriage returns are removed before encoding, and length is recomputed from the byte
            // count so it matches the stripped text. Example: "a\r\nb" starts at 4, encodes to 3
            // ASCII bytes, and ends with length 3.
            text = text.Replace("\r", string.Empty);
            if (unicode)
            {
                data = Encoding.Unicode.GetBytes(text);
            }
            else
            {
                data = Encoding.ASCII.GetBytes(text);
            }
            if (unicode)
            {
                length = (short) (data.Length / 2);
            }
            else
            {
                length = (short) data.Length;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the shared-string index for text, encoding and adding it only on first use. Repeated
    /// text gets the index stored the first time. The stored bytes carry a 2-byte length and use
    /// automatic encoding.
    /// </summary>
    internal int AddSharedString(string text)
    {
        int index = -1;
        object existing = this.stringIndexes[text];
        if (existing != null)
        {
            index = (int) existing;
        }
        else
        {
            MemoryStream output = new MemoryStream();
            bool unicode = false;
            this.WriteString(text, false, ref unicode, false, false, output, (short) 2);
            index = this.stringTable.Add(output.ToArray());
            this.stringIndexes.Add(text, index);
            output.Close();
        }
        return index;
    }

    /// <summary>
    /// Writes five 2-byte protection records: window, structure, password, revision lock and
    /// revision password. It returns false, writing nothing, when the source lacks
    /// IProtectionSupport or reports no workbook protection.
    /// </summary>
    private bool WriteWorkbookProtection(Stream output)
    {
        if (!(this.source is IProtectionSupport))
        {
            return false;
        }
        byte[] protectionKey = null;
        byte[] revisionKey = null;
        bool structureLocked = false;
        bool windowsLocked = false;
        bool revisionLocked = false;
        if (!((IProtectionSupport) this.source).ExcelGetWorkbookProtection(ref protectionKey, ref revisionKey, ref structureLocked, ref windowsLocked, ref revisionLocked))
        {
            return false;
        }
        BiffRecordHeader header = new BiffRecordHeader();
        // Headers go through recordWriter while bodies go through this BinaryWriter on output. The
        // two end up adjacent only when both target the same stream.
        BinaryWriter writer = new BinaryWriter(output);
        header.Type = BiffRec.WINDOWPROTECT;
        header.Length = 2;
        this.recordWriter.Write(header);
        WindowProtect windowProtect = new WindowProtect();
        windowProtect.fLockWn = windowsLocked;
        windowProtect.Write(writer);
        header.Type = BiffRec.PROTECT;
        header.Length = 2;
        this.recordWriter.Write(header);
        FarPoint.Excel.Protect protect = new FarPoint.Excel.Protect();
        protect.fLock = structureLocked;
        protect.Write(writer);
        header.Type = BiffRec.PASSWORD;
        header.Length = 2;
        this.recordWriter.Write(header);
        Password password = new Password();
        short passwordHash = 0;
        // The password field holds the first two bytes of Biff8Palette.PasswordVerifier's result
        // read as an Int16, or 0 when no key is given.
        if (protectionKey != null)
        {
            passwordHash = BitConverter.ToInt16(Biff8Palette.PasswordVerifier(protectionKey), 0);
        }
        password.wPassword = passwordHash;
        password.Write(writer);
        header.Type = BiffRec.PROT4REV;
        header.Length = 2;
        this.recordWriter.Write(header);
        Prot4Rev revision = new Prot4Rev();
        revision.fRevLock = revisionLocked;
        revision.Write(writer);
        header.Type = BiffRec.PROT4REVPASS;
        header.Length = 2;
        this.recordWriter.Write(header);
        Prot4RevPass revisionPassword = new Prot4RevPass();
        short revisionHash = 0;
        // The revision password is derived the same way from revisionKey, and is 0 when that key
        // is null.
        if (revisionKey != null)
        {
            revisionHash = BitConverter.ToInt16(Biff8Palette.PasswordVerifier(revisionKey), 0);
        }
        revisionPassword.protPwdRev = revisionHash;
        revisionPassword.Write(writer);
        return true;
    }
}
