/*
 * Collects a sheet's protection settings from the source and writes the PROTECT, SCENPROTECT,
 * OBJPROTECT and PASSWORD records into that sheet's memory stream. It then queues an
 * enhanced-protection feature header in featureHeaders, keyed by sheet index. WriteFeatureHeader
 * writes and removes that header, so it finds something only if WriteSheetProtection has already
 * run for the same index. Other helpers pull pivot records out of the cached record tree and add
 * the fonts of text runs to a shared font/color list, setting each run's font index. GetSheetBlock
 * pairs a source sheet with a cached block by name, and the MapSheetIndex helpers shift indices
 * past inserted sheets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;

internal partial class BiffWriter
{
    /// <summary>
    /// Grab sheet protection features pass it off to ibiff write
    /// </summary>
    private void WriteSheetProtection(MemoryStream stream, short sheetIndex)
    {
        // A source that does not implement IProtectionSupport gets no protection records at all,
        // not even PROTECT.
        if (this.source is IProtectionSupport)
        {
            // Each flag starts false, so any action the source leaves unset ends up blocked, with
            // its iprot field true, in the enhanced protection below.
            byte[] password = null;
            bool isProtected = false;
            bool objects = false;
            bool scenarios = false;
            bool formatCells = false;
            bool formatColumns = false;
            bool formatRows = false;
            bool insertColumns = false;
            bool insertRows = false;
            bool insertHyperlinks = false;
            bool deleteColumns = false;
            bool deleteRows = false;
            bool selectLockedCells = false;
            bool sort = false;
            bool autoFilter = false;
            bool pivotTables = false;
            bool selectUnlockedCells = false;

            // Records are written only when this call returns true. The ref arguments bring back
            // the password bytes and the actions the user may still perform.
            if (((IProtectionSupport)this.source).ExcelGetSheetViewProtection(
                sheetIndex, ref password, ref isProtected,
                ref objects, ref scenarios, ref formatCells,
                ref formatColumns, ref formatRows, ref insertColumns,
                ref insertRows, ref insertHyperlinks, ref deleteColumns,
                ref deleteRows, ref selectLockedCells, ref sort,
                ref autoFilter, ref pivotTables, ref selectUnlockedCells))
            {
                // One header object is reused for several records, and only Type changes. Length 2
                // set here also serves the SCENPROTECT and PASSWORD records, each of which writes
                // a single short after its header.
                BiffRecordHeader record = new BiffRecordHeader();

                record.Type = BiffRec.PROTECT;
                record.Length = 2;

                // If WriteProtect reports false, nothing more is written and no feature header is
                // queued for this sheet.
                if (!this.WriteProtect(record, stream, sheetIndex))
                {
                    return;
                }

                // SCENPROTECT is written only when scenarios is true, and its payload is always
                // the short 1.
                if (scenarios)
                {
                    record.Type = BiffRec.SCENPROTECT;
                    BiffMemoryWriter.Write(record, stream);
                    BiffMemoryWriter.Write((short)1, stream);
                }

                if (objects)//write out protect objects
                {
                    record.Type = BiffRec.OBJPROTECT;
                    this.WriteObjProtect(record, stream, sheetIndex);
                }

                // The password bytes go through Biff8Palette.PasswordVerifier, and the first two
                // bytes of the result are read as a short. A verifier of zero skips the PASSWORD
                // record.
                if (password != null)
                {
                    short passwordValue = BitConverter.ToInt16(Biff8Palette.PasswordVerifier(password), 0);
                    if (passwordValue != 0)
                    {
                        record.Type = BiffRec.PASSWORD;
                        BiffMemoryWriter.Write(record, stream);
                        BiffMemoryWriter.Write(passwordValue, stream);
                    }
                }

                //enhanced protection
                FeatHdr featureHeader = new FeatHdr();
                // The future-record header is filled with fixed values. cbHdrData is all ones, and
                // isf selects the protection feature type.
                featureHeader.frtHeader = new FrtHeader();
                featureHeader.frtHeader.rt = 2151;
                featureHeader.frtHeader.grbitFrt = new FrtFlags();
                featureHeader.cbHdrData = 0xffffffff;
                featureHeader.isf = SharedFeatureType.ISFPROTECTION;

                // Each iprot field is the inverse of the matching flag from the source. For
                // example, autoFilter true gives iprotAutoFilter false.
                EnhancedProtection protection =  new EnhancedProtection();
                protection.iprotAutoFilter = !autoFilter;
                protection.iprotDeleteColumns = !deleteColumns;
                protection.iprotDeleteRows = !deleteRows;
                protection.iprotFormatCells = !formatCells;
                protection.iprotFormatColumns = !formatColumns;
                protection.iprotFormatRows = !formatRows;
                protection.iprotInsertColumns = !insertColumns;
                protection.iprotInsertHyperlinks = !insertHyperlinks;
                protection.iprotInsertRows = !insertRows;
                protection.iprotObjects = !objects;
                protection.iprotPivotTables = !pivotTables;
                protection.iprotScenarios = !scenarios;
                protection.iprotSelLockedCells = !selectLockedCells;
                protection.iprotSelUnlockedCells = !selectUnlockedCells;
                protection.iprotSort = !sort;
                featureHeader.rgbHdrData = protection;

                // The header is only queued here. It reaches the output when WriteFeatureHeader is
                // called for the same sheet index.
                this.featureHeaders.Add(sheetIndex, featureHeader);
            }
        }
    }

    /// <summary>
    /// Writes the FEATHDR record queued for this sheet, if there is one, with Length taken from
    /// header.Size. It then removes the entry, so a second call for the same sheet writes nothing.
    /// </summary>
    private void WriteFeatureHeader(short sheetIndex, MemoryStream stream)
    {
        if (this.source is IProtectionSupport)
        {
            FeatHdr header;

            if ((header = this.featureHeaders[sheetIndex] as FeatHdr) != null)
            {
                BiffRecordHeader record = new BiffRecordHeader();
                record.Type = BiffRec.FEATHDR;
                record.Length = (short)header.Size;
                BiffMemoryWriter.Write(record, stream);
                // The BinaryWriter writes into the same stream, so the header body directly
                // follows the record header. It is not disposed, because disposing a BinaryWriter
                // closes its underlying stream by default.
                BinaryWriter writer = new BinaryWriter(stream);
                header.Write(writer);

                this.featureHeaders.Remove(sheetIndex);
            }
        }
    }

    /// <summary>
    /// Writes the workbook-level pivot records of the requested kind, taken from the cache's
    /// top-level records, through recordWriter. With no cache, nothing is written.
    /// </summary>
    private void WritePivotRecords(PivotDataType target)
    {
        if (this.GetCache() != null)
        {
            List<IBiff8Structure> structures = PivotRecordHelper.GetPivotRecords(target, this.GetCache().GetRecords());
            foreach (IBiff8Structure structure in structures)
            {
                this.recordWriter.Write(structure);
            }
        }
    }

    /// <summary>
    /// This is the per-sheet form of WritePivotRecords and writes into the sheet's memory stream.
    /// It needs both a cached block matched to the sheet and a sheetIndex below the cache's block
    /// count.
    /// </summary>
    private void WriteSheetPivotRecords(short sheetIndex, PivotDataType target, MemoryStream stream)
    {
        WorkbookBlock sheet = this.GetSheetBlock(sheetIndex);
        if (sheet != null)
        {
            if (this.GetCache() != null && sheetIndex < this.GetCache().GetBlocks().Count)
            {
                List<IBiff8Structure> structures = PivotRecordHelper.GetPivotRecords(target, sheet.GetRecords());
                foreach (IBiff8Structure structure in structures)
                {
                    BiffMemoryWriter.Write(structure, stream);
                }
            }
        }
    }

    private void AddChartFonts(IList fonts, IList fontColors)
    {
        if (this.GetCache() == null)
        {
            return;
        }

        // Runs are gathered from two places: TxORuns records that are direct children of each
        // cached WorksheetBlock, and the text runs of the shapes kept for each sheet. Both passes
        // share one fonts list and one fontColors list, so a font/color pair already added is
        // reused wherever it appears again.
        List<IBiff8Structure> textRuns = new List<IBiff8Structure>();
        for (int index = 0, count = (this.GetCache() != null) ? this.GetCache().GetBlocks().Count : 0; index < count; index++)
        {
            // Only WorksheetBlock entries are scanned. Other block kinds in the cache contribute
            // no runs.
            var sheet = this.GetCache().GetBlocks()[index] as WorksheetBlock;
            if (sheet != null)
            {
                var children = sheet.GetRecords();
                for (int childIndex = 0, childCount = children.Count; childIndex < childCount; childIndex++)
                {
                    var runs = children[childIndex] as TxORuns;
                    if (runs != null)
                    {
                        textRuns.Add(runs);
                    }
                }
            }
        }

        for (int runsIndex = 0, runsCount = textRuns.Count; runsIndex < runsCount; runsIndex++)
        {
            TxORuns txoRuns = textRuns[runsIndex] as TxORuns;
            if (txoRuns != null)
            {
                // Runs whose rgTxoRuns array is null are skipped.
                Run[] runArray = txoRuns.rgTxoRuns;
                if (runArray != null)
                {
                    for (int runIndex = 0, runCount = runArray.Length; runIndex < runCount; runIndex++)
                    {
                        Run run = runArray[runIndex];
                        // A pair that is not found is appended to both lists together, so position
                        // i in fonts always lines up with position i in fontColors.
                        int fontIndex = FindFont(run.Font, run.FontColor, fonts, fontColors);// find if this font color exist
                        if (fontIndex == -1)
                        {
                            fonts.Add(run.Font);
                            fontColors.Add(run.FontColor);
                            fontIndex = fonts.Count - 1;
                        }
                        // List positions 0 to 4 are used as they are, and later positions shift up
                        // by one. For example, positions 4 and 5 become ifnt 4 and 6, so no run is
                        // ever given ifnt 5.
                        if (fontIndex <= 4)
                        {
                            run.ifnt = (ushort)fontIndex;
                        }
                        else
                        {
                            run.ifnt = (ushort)(fontIndex + 1);//insert empty font id4 for #font 5 to 1.
                        }
                    }
                }
            }
        }

        // The second pass covers sheets 0 to sheetCount-1 and handles text runs held by kept
        // shapes in the same way as the cached runs above.
        for (int sheetIndex = 0; sheetIndex < this.sheetCount; sheetIndex++)
        {
            ShapeRecords[] drawings = this.GetKeptShapes((short)sheetIndex);
            //Font info for charts
            for (int drawingIndex = 0, drawingCount = drawings.Length; drawingIndex < drawingCount; drawingIndex++)
            {
                TxORuns chartRuns = drawings[drawingIndex].GetTxoRuns();
                if (chartRuns != null)
                {
                    Run[] chartRunArray = chartRuns.rgTxoRuns;
                    if (chartRunArray != null)
                    {
                        for (int runIndex = 0, runCount = chartRunArray.Length; runIndex < runCount; runIndex++)
                        {
                            Run run = chartRunArray[runIndex];
                            int fontIndex = FindFont(run.Font, run.FontColor, fonts, fontColors);// find if this font color exist
                            if (fontIndex == -1)
                            {
                                fonts.Add(run.Font);
                                fontColors.Add(run.FontColor);
                                fontIndex = fonts.Count - 1;
                            }
                            if (fontIndex <= 4)
                            {
                                run.ifnt = (ushort)fontIndex;
                            }
                            else
                            {
                                run.ifnt = (ushort)(fontIndex + 1);//insert empty font id4 for #font 5 to 1.
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gathers records of the given type from every block of parent by calling the RecordBlock
    /// overload on each one. A null parent gives an empty list.
    /// </summary>
    private static List<IBiff8Structure> FindRecords(SubstreamContainer parent, BiffRec recordType)
    {
        List<IBiff8Structure> result = new List<IBiff8Structure>();
        for (int index = 0; parent != null; index++)
        {
            if (index >= parent.GetBlocks().Count)
            {
                break;
            }

            result.AddRange(FindRecords(parent.GetBlocks()[index], recordType));
        }
        return result;
    }

    /// <summary>
    /// Searches the container's own records, plus the records of any ChartSheetBlock found directly
    /// among them. The search goes only one level deep.
    /// </summary>
    private static List<IBiff8Structure> FindRecords(RecordBlock container, BiffRec recordType)
    {
        List<IBiff8Structure> result = BiffRecordFinder.FindAll(container.GetRecords(), recordType);
        List<IBiff8Structure> nested = BiffRecordFinder.FindAll(container.GetRecords(), typeof(ChartSheetBlock));
        for (int index = 0; index < nested.Count; index++)
        {
            result.AddRange(BiffRecordFinder.FindAll(((RecordBlock)nested[index]).GetRecords(), recordType));
        }
        return result;
    }

    /// <summary>
    /// Purpose is to find whether the font is exist in the table or not
    /// </summary>
    private static int FindFont(System.Drawing.Font font, System.Drawing.Color color, IList fonts, IList colors)
    {
        // A linear scan that returns the first index where both the font and the color match. Two
        // null fonts count as equal. The colors list must be at least as long as fonts; the method
        // returns -1 when nothing matches.
        for (int index = 0; index < fonts.Count; index++)
        {
            if ((font == null && fonts[index] == null || font != null && font.Equals(fonts[index])) && color.Equals(colors[index]))
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Maps a source sheet index to a cached block, remembering the position in sheetBlocks so
    /// later calls skip the search.
    /// </summary>
    private WorkbookBlock GetSheetBlock(short sheetIndex)
    {
        if (this.GetCache() != null)
        {
            if (this.sheetBlocks.ContainsKey(sheetIndex))
            {
                return this.GetCache().GetBlocks()[this.sheetBlocks[sheetIndex]] as WorkbookBlock;
            }

            bool hidden = false;
            // A null sheet name skips the search entirely, and the method returns null.
            string sheetName = this.source.ExcelGetSheetInfo(sheetIndex, ref hidden);

            List<IBiff8Structure> boundSheets = BiffRecordFinder.FindAll(this.GetCache().GetRecords(), BiffRec.BOUNDSHEET);

            // The position of the matching BOUNDSHEET record is used directly as the block index.
            // Positions already claimed are skipped, so two sheets with the same name map to
            // different blocks, in order.
            for (int index = 0; sheetName != null && index < boundSheets.Count; index++)
            {
                if (sheetName.Equals(((BoundSheet8)boundSheets[index]).stName.Text) && !this.sheetBlocks.ContainsValue(index))
                {
                    this.sheetBlocks.Add(sheetIndex, index);
                    return this.GetCache().GetBlocks()[index] as WorkbookBlock;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Changes the list in place and returns it. Each inserted position shifts every non-negative
    /// index at or above it up by one, in insertedSheets order. For example, insertedSheets {1, 2}
    /// with indices {0, 1, 3} gives {0, 3, 5}: index 1 becomes 2 and then 3.
    /// </summary>
    private List<short> MapSheetIndices(List<short> indices)
    {
        if (this.insertedSheets != null && this.insertedSheets.Count != 0)
        {
            for (int insertedIndex = 0; insertedIndex < this.insertedSheets.Count; insertedIndex++)
            {
                for (int index = 0; index < indices.Count; index++)
                {
                    if (indices[index] >= 0 && indices[index] >= this.insertedSheets[insertedIndex])
                    {
                        indices[index] = (short)(indices[index] + 1);
                    }
                }
            }
        }

        return indices;
    }

    /// <summary>
    /// Single-value form of MapSheetIndices. Negative indices come back unchanged. For example,
    /// index 2 with insertedSheets {0} gives 3.
    /// </summary>
    private short MapSheetIndex(short index)
    {
        if (this.insertedSheets != null && this.insertedSheets.Count != 0)
        {
            if (index < 0)
            {
                return index;
            }

            for (int insertedIndex = 0; insertedIndex < this.insertedSheets.Count; insertedIndex++)
            {
                if (index >= this.insertedSheets[insertedIndex])
                {
                    index++;
                }
            }
        }

        return index;
    }
    private class AxisInfo
    {
        public ushort Index;
        public ushort FirstColumn;
        public ushort EndColumn;    // the last column of a column range; one past the last used column of a row
        public bool Hidden;
        public bool StyleFormatted;
        public bool AddedForCell;
        public bool IsDefault;
        public bool Collapsed;
        public byte OutlineLevel;
        public bool ZeroHeight;
        public ushort Size = 0xff;
        public short StyleIndex = 0x000f;

        /// <summary>
        /// Only Size, Hidden and StyleIndex are compared. Outline level, collapsed state and the
        /// other fields do not affect the result.
        /// </summary>
        public bool HasSameFormat(AxisInfo other)
        {
            if (this.Size == other.Size)
            {
                if (this.Hidden == other.Hidden && this.StyleIndex == other.StyleIndex)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Orders AxisInfo objects by Index, ascending. Any other object type throws
    /// InvalidCastException at the cast.
    /// </summary>
    internal class AxisInfoIndexComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            var left = (AxisInfo)x;
            var right = (AxisInfo)y;
            if (left.Index > right.Index)
            {
                return 1;
            }
            else if (left.Index < right.Index)
            {
                return -1;
            }
            return 0;
        }
    }

    /// <summary>
    /// The values are not contiguous. For example, 24, 48 to 56 and 62 to 63 have no member.
    /// </summary>
    internal enum bmx
    {
        a = 0,
        b = 1,
        c = 2,
        d = 3,
        e = 4,
        f = 5,
        g = 6,
        h = 7,
        i = 8,
        j = 9,
        k = 10,
        l = 11,
        m = 12,
        n = 13,
        o = 14,
        p = 15,
        q = 16,
        r = 17,
        s = 18,
        t = 19,
        u = 20,
        v = 21,
        w = 22,
        x = 23,

        y = 25,
        z = 26,
        aa = 27,
        ab = 28,
        ac = 29,
        ad = 30,
        ae = 31,
        af = 32,
        ag = 33,
        ah = 34,
        ai = 35,
        aj = 36,
        ak = 37,
        al = 38,
        am = 39,
        an = 40,
        ao = 41,
        ap = 42,
        aq = 43,
        ar = 44,
        @as = 45,
        at = 46,
        au = 47,
        av = 57,
        aw = 58,
        ax = 59,
        ay = 60,
        az = 61,
        a0 = 64,
        a1 = 65,
        a2 = 66,
        a3 = 67,
        a4 = 68,
        a5 = 69,
        a6 = 70,
        a7 = 71,
        a8 = 72,
        a9 = 73,
        ba = 74,
        bb = 75,
        bc = 76,
        bd = 77,
        be = 78,
        bf = 79,

        bg = 88,
        bh = 89,
        bi = 90,
        bj = 91,
        bk = 92,
        bl = 93,

        bm = 96,
        bn = 97,
        bo = 98,
        bp = 99,
        bq = 100,
        br = 101,
        bs = 102,
        bt = 103,
        bu = 104,
        bv = 105,
        bw = 106,
        bx = 107,
        by = 108,
        bz = 109,
        b0 = 110,
        b1 = 111,

        b2 = 120,
        b3 = 121,
        b4 = 122,
        b5 = 123,
        b6 = 124,
        b7 = 125,
    }

    internal enum StringEncoding
    {
        Auto = 0,
        Unicode = 1,
        Compressed = 2,
    }
}
