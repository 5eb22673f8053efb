/*
 * Reads and writes the BIFF8 records that describe one chart series, plus a shape-properties
 * block. Parsing starts in each constructor that takes a record list and an index. It calls
 * a(records, index), which consumes records from that index in a fixed order and stores how many
 * it took in ecv. ChartSeriesRecord.b then turns the stored structures into a SeriesCache (eex),
 * with each BRAI record handled by a nested SeriesLinkRecord. Writing goes the other way:
 * e(writer) rebuilds SERIES, BEGIN, links, data formats, SERTOCRT and END from eex, and stock
 * chart types are split into one SERIES block per stock value list.
 */
using FarPoint.Excel;

using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Collects a SHAPEPROPSSTREAM record and the CONTINUEFRT12 records that follow it, and only
/// supports parsing.
/// </summary>
internal class ShapePropsRecord : n
{
    public ShapePropsRecord(a1 parent, List<FarPoint.Excel.IBiff8Structure> records, int index) : base(parent, records, index)
    {
        // The parse result is the number of records consumed, kept in ecv so the caller can step
        // past this block.
        ecv = a(records, index);
    }

    public ShapePropsRecord(a1 parent) : base(parent)
    {
    }

    protected override int a(List<FarPoint.Excel.IBiff8Structure> records, int index)
    {
        int count = 0;
        // An index at or past the end of the list consumes nothing and returns 0.
        if (index >= records.Count)
        {
            return count;
        }
        System.IO.BinaryReader reader = null;
        FarPoint.Excel.UndefinedBiff8Structure record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        if (record.Type == FarPoint.Excel.BiffRec.SHAPEPROPSSTREAM)
        {
            FarPoint.Excel.ShapePropsStream shapeProps = new FarPoint.Excel.ShapePropsStream();
            // Each record's bytes get a fresh memory stream and reader, and the variable keeps
            // only the latest one, so only the last reader created is closed at the end.
            reader = new System.IO.BinaryReader(new System.IO.MemoryStream(record.Bytes));
            shapeProps.Read(reader);
            f().Add(a(shapeProps));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            // Continuations are taken greedily: a SHAPEPROPSSTREAM followed by two CONTINUEFRT12
            // records returns 3.
            while (record.Type == FarPoint.Excel.BiffRec.CONTINUEFRT12)
            {
                // The continuation is sized from the record's Size before its bytes are read.
                FarPoint.Excel.ContinueFrt12 continuation = new FarPoint.Excel.ContinueFrt12(record.Size);
                reader = new System.IO.BinaryReader(new System.IO.MemoryStream(record.Bytes));
                continuation.Read(reader);
                f().Add(a(continuation));
                count++;
                record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            }
        }
        if (reader != null)
        {
            reader.Close();
        }
        return count;
    }

    public override void a(FarPoint.Excel.IExcelChartReader reader)
    {
        // Both chart reader and writer overloads throw an Exception carrying the
        // MethodNotImplemented resource text.
        throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
    }

    public override void b(FarPoint.Excel.IExcelChartWriter writer)
    {
        throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
    }
}

internal partial class ChartSeriesRecord : n
{
    /// <summary>
    /// Set during parsing when a SERTOCRT record is met; b fills the literal lists into the cache
    /// only while it is true.
    /// </summary>
    public bool IsChartSeries
    {
        get { return eev; }
        set { eev = value; }
    }

    /// <summary>
    /// Set during parsing as soon as any nested link reports literal values, so one such link marks
    /// the whole series.
    /// </summary>
    public bool HasLiteralValues
    {
        get { return eew; }
        set { eew = value; }
    }

    /// <summary>
    /// Filled by b from the parsed structures and read by e when writing; e writes nothing while it
    /// is null.
    /// </summary>
    public SeriesCache Cache
    {
        get { return eex; }
        set { eex = value; }
    }

    /// <summary>
    /// This and the three lists below come from d() cast to d1 and are looked up by series index; b
    /// checks each one for null before use.
    /// </summary>
    public Dictionary<int, List<double>> ValueLists
    {
        get { return ((d1)d()).k(); }
    }

    public Dictionary<int, List<double>> BubbleLists
    {
        get { return ((d1)d()).q(); }
    }

    public Dictionary<int, List<string>> CategoryStringLists
    {
        get { return ((d1)d()).l(); }
    }

    public Dictionary<int, List<double>> CategoryDoubleLists
    {
        get { return ((d1)d()).y(); }
    }

    /// <summary>
    /// The consumed-record count lands in ecv, as in the other record classes here.
    /// </summary>
    public ChartSeriesRecord(a1 parent, List<FarPoint.Excel.IBiff8Structure> records, int index) : base(parent, records, index)
    {
        ecv = a(records, index);
    }

    public ChartSeriesRecord(a1 parent) : base(parent)
    {
    }

    /// <summary>
    /// Walks a fixed order: optional SERIES, optional BEGIN, BRAI links, DATAFORMAT blocks,
    /// SERTOCRT, SERPARENT, SERAUXTREND, SERAUXERRBAR, LEGENDEXCEPTION groups, then END. A stage
    /// advances only when its record type matches, so a missing stage is simply skipped. Returns
    /// the total consumed.
    /// </summary>
    protected override int a(List<FarPoint.Excel.IBiff8Structure> records, int index)
    {
        int count = 0;
        if (index >= records.Count)
        {
            return count;
        }
        // The record read at each step is at index + count, so count is both the result and the
        // cursor.
        FarPoint.Excel.UndefinedBiff8Structure record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        if (record.Type == FarPoint.Excel.BiffRec.SERIES)
        {
            FarPoint.Excel.Series series = new FarPoint.Excel.Series();
            series.Read(record.Bytes, 0);
            f().Add(base.a(series));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        if (record.Type == FarPoint.Excel.BiffRec.BEGIN)
        {
            FarPoint.Excel.Begin begin = new FarPoint.Excel.Begin();
            f().Add(base.a(begin));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        // Each BRAI starts a nested SeriesLinkRecord that parses its own records; only a link that
        // consumed records is added and moves count forward.
        while (record.Type == FarPoint.Excel.BiffRec.BRAI)
        {
            SeriesLinkRecord link = new SeriesLinkRecord((a1)this, records, index + count);
            if (link.e() > 0)
            {
                count += link.e();
                f().Add(link);
                if (link.LiteralValues)
                {
                    eew = true;
                }
            }
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        while (record.Type == FarPoint.Excel.BiffRec.DATAFORMAT)
        {
            // Data formats parse themselves from the same position, and count grows by whatever
            // the format's e() returns.
            cn format = new cn((a1)this, records, index + count);
            if (((n)format).e() > 0)
            {
                count += ((n)format).e();
                f().Add(format);
            }
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        if (record.Type == FarPoint.Excel.BiffRec.SERTOCRT)
        {
            FarPoint.Excel.SerToCrt serToCrt = new FarPoint.Excel.SerToCrt();
            // Seeing SERTOCRT is what marks the series as a chart series for the later data-format
            // handling in b.
            eev = true;
            serToCrt.Read(record.Bytes, 0);
            f().Add(base.a(serToCrt));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        // SERPARENT, SERAUXTREND and SERAUXERRBAR are counted but not added, so b never sees them.
        if (record.Type == FarPoint.Excel.BiffRec.SERPARENT)
        {
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        if (record.Type == FarPoint.Excel.BiffRec.SERAUXTREND)
        {
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        if (record.Type == FarPoint.Excel.BiffRec.SERAUXERRBAR)
        {
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        // Each LEGENDEXCEPTION group may hold BEGIN, TEXT, a rich-text or text-props stream and
        // END. The LEGENDEXCEPTION record and its inner BEGIN are skipped, while the text, the
        // text properties and the inner END are stored.
        while (record.Type == FarPoint.Excel.BiffRec.LEGENDEXCEPTION)
        {
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            if (record.Type == FarPoint.Excel.BiffRec.BEGIN)
            {
                count++;
                record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            }
            if (record.Type == FarPoint.Excel.BiffRec.TEXT)
            {
                ar text = new ar((a1)this, records, index + count);
                if (((n)text).e() > 0)
                {
                    count += ((n)text).e();
                    f().Add(text);
                }
                record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            }
            if (record.Type == FarPoint.Excel.BiffRec.RICHTEXTSTREAM || record.Type == FarPoint.Excel.BiffRec.TEXTPROPSSTREAM)
            {
                cb textProps = new cb(this, records, index + count);
                if (textProps.e() > 0)
                {
                    count += textProps.e();
                    f().Add(textProps);
                }
                record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            }
            if (record.Type == FarPoint.Excel.BiffRec.END)
            {
                FarPoint.Excel.End end = new FarPoint.Excel.End();
                f().Add(base.a(end));
                count++;
                record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            }
        }
        // This END closes the series block itself; any END inside a legend exception group was
        // already consumed in the loop above.
        if (record.Type == FarPoint.Excel.BiffRec.END)
        {
            FarPoint.Excel.End end = new FarPoint.Excel.End();
            f().Add(base.a(end));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        }
        return count;
    }

    /// <summary>
    /// Rebuilds eex from scratch by walking the stored items in parse order. SERIES supplies the
    /// three counts and SERTOCRT the series type index. Links supply the name and the formula
    /// readers. Each data format, when eev is set, pulls the literal lists for eex.SeriesIndex.
    /// </summary>
    public override void b(FarPoint.Excel.IExcelChartReader reader)
    {
        eex = new SeriesCache();
        // These flags carry state from link items to format items; the parser stores links before
        // data formats, so the flags are already set when a format is reached.
        bool hasValueList = false;
        bool hasCategoryList = false;
        bool hasBubbleList = false;
        foreach (t item in f())
        {
            if (item is bu)
            {
                bu wrapper = item as bu;
                FarPoint.Excel.IBiff8Structure structure = wrapper.g();
                FarPoint.Excel.BiffRec type = structure.Type;
                switch (type)
                {
                    case BiffRec.SERIES:
                        Series series = structure as Series;
                        // cValy, cValx and cValBSize become ValueCount, CategoryCount and
                        // BubbleCount respectively.
                        eex.ValueCount = series.cValy;
                        eex.CategoryCount = series.cValx;
                        eex.BubbleCount = series.cValBSize;
                        break;
                    case BiffRec.SERTOCRT:
                        SerToCrt serToCrt = structure as SerToCrt;
                        eex.ChartSeries = true;
                        eex.SeriesTypeIndex = (short)serToCrt.id;
                        break;
                }
                continue;
            }
            if (item is a1)
            {
                if (item is SeriesLinkRecord)
                {
                    SeriesLinkRecord link = item as SeriesLinkRecord;
                    link.a(reader);
                    if (eex != null)
                    {
                        // LinkType picks the cache slot: 0 the name, 1 the values, 2 the
                        // categories, 3 the bubble sizes.
                        switch (link.LinkType)
                        {
                            case 0:
                                eex.SeriesName = link.Text;
                                eex.SeiresNameReader = link.FormulaReader;
                                break;
                            case 1:
                                // CustomSeries mirrors the value link's literal flag, and
                                // WriteLinks writes it back as LiteralValues.
                                hasValueList = link.LiteralValues;
                                eex.CustomSeries = link.LiteralValues;
                                eex.ValueReader = link.FormulaReader;
                                break;
                            case 2:
                                hasCategoryList = link.LiteralCategories;
                                eex.CategoryReader = link.FormulaReader;
                                break;
                            case 3:
                                hasBubbleList = link.LiteralBubbles;
                                eex.BubbleReader = link.FormulaReader;
                                break;
                        }
                    }
                }
                if (item is cn format)
                {
                    // The dictionary lookups below come after these two calls and use
                    // eex.SeriesIndex as it stands once they return.
                    if (eev)
                    {
                        format.a(eex);
                        ((n)format).a(reader);
                        if (hasValueList && ValueLists != null && ValueLists.TryGetValue(eex.SeriesIndex, out List<double> values))
                        {
                            eex.ValueList = values;
                        }
                        // String and double category lists are copied independently, so a series
                        // can end up with either, both or neither.
                        if (hasCategoryList)
                        {
                            if (CategoryStringLists != null && CategoryStringLists.TryGetValue(eex.SeriesIndex, out List<string> categoryStrings))
                            {
                                eex.CategoryValueList = categoryStrings;
                            }
                            if (CategoryDoubleLists != null && CategoryDoubleLists.TryGetValue(eex.SeriesIndex, out List<double> categoryDoubles))
                            {
                                eex.CategoryDoubleList = categoryDoubles;
                            }
                        }
                        if (hasBubbleList && BubbleLists != null && BubbleLists.TryGetValue(eex.SeriesIndex, out List<double> bubbles))
                        {
                            eex.BubbleList = bubbles;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Non-stock types emit one block: SERIES, BEGIN, four links, data formats, SERTOCRT, END. HLC,
    /// OHLC and VOHLC stock types go to WriteStockSeries instead. Nothing is written when eex is
    /// null.
    /// </summary>
    public override void e(FarPoint.Excel.IExcelChartWriter writer)
    {
        if (eex != null)
        {
            if (eex.SeriesType != FarPoint.Excel.SeriesType.HLCStock && eex.SeriesType != FarPoint.Excel.SeriesType.OHLCStock && eex.SeriesType != FarPoint.Excel.SeriesType.VOHLCStock)
            {
                WriteSeries();
                f().Add(base.a(new FarPoint.Excel.Begin()));
                WriteLinks(writer);
                WriteDataFormats(writer);
                WriteSerToCrt();
                f().Add(base.a(new FarPoint.Excel.End()));
            }
            else
            {
                WriteStockSeries(writer);
            }
        }
    }

    private void WriteStockSeries(FarPoint.Excel.IExcelChartWriter writer)
    {
        // One full SERIES block is written per stock sub-series; for example, three stock value
        // lists produce three blocks.
        int seriesCount = GetStockSeriesCount(eex.StockValueList, eex.StockValueReader);
        for (int stockIndex = 0; stockIndex < seriesCount; stockIndex++)
        {
            FarPoint.Excel.Series series = new FarPoint.Excel.Series();
            // sdtX becomes 3 when categories come from a reader or a non-empty string list, and 1
            // otherwise; sdtY and sdtBSize are 1 in both cases.
            if (eex.CategoryReader != null || (eex.CategoryValueList != null && eex.CategoryValueList.Count > 0))
            {
                series.sdtX = 3;
            }
            else
            {
                series.sdtX = 1;
            }
            series.sdtY = 1;
            series.cValx = (ushort)eex.CategoryCount;
            // A stock index with no entry in StockValueCountList is written with cValy 0.
            if (!eex.StockValueCountList.TryGetValue(stockIndex, out int valueCount))
            {
                series.cValy = 0;
            }
            else
            {
                series.cValy = (ushort)valueCount;
            }
            series.sdtBSize = 1;
            series.cValBSize = (ushort)eex.BubbleCount;
            f().Add(base.a(series));
            f().Add(base.a(new FarPoint.Excel.Begin()));
            // Every sub-series shares the name, category and bubble links and the SERTOCRT index;
            // only the value link and the data format index vary with stockIndex.
            WriteStockLinks(writer, stockIndex);
            WriteStockDataFormat(writer, stockIndex);
            WriteSerToCrt();
            f().Add(base.a(new FarPoint.Excel.End()));
        }
    }

    /// <summary>
    /// Takes the larger of the two counts; for example, 3 value lists and 2 readers give 3, and
    /// both null give 0.
    /// </summary>
    private int GetStockSeriesCount(Dictionary<int, List<double>> valueLists, Dictionary<int, System.IO.BinaryReader> valueReaders)
    {
        int listCount = (valueLists != null) ? (valueLists.Count) : (0);
        int readerCount = (valueReaders != null) ? (valueReaders.Count) : (0);
        if (listCount != readerCount)
        {
            return Math.Max(listCount, readerCount);
        }
        return readerCount;
    }

    private void WriteStockLinks(FarPoint.Excel.IExcelChartWriter writer, int stockIndex)
    {
        SeriesLinkRecord link = null;
        // Always emits four links, types 0 to 3 in that order, matching the LinkType mapping used
        // when reading.
        for (short linkType = 0; linkType < 4; linkType = (short)(linkType + 1))
        {
            link = new SeriesLinkRecord(this);
            link.LinkType = (byte)linkType;
            switch (linkType)
            {
                case 0:
                    link.FormulaReader = eex.SeiresNameReader;
                    link.Text = eex.SeriesName;
                    break;
                case 1:
                    // TryGetValue leaves valueReader null when this stock index has no reader, and
                    // that null is exactly what marks the values as literal.
                    eex.StockValueReader.TryGetValue(stockIndex, out System.IO.BinaryReader valueReader);
                    link.FormulaReader = valueReader;
                    link.LiteralValues = valueReader == null;
                    break;
                case 2:
                    link.FormulaReader = eex.CategoryReader;
                    if (eex.CategoryValueList != null && eex.CategoryValueList.Count > 0)
                    {
                        link.LiteralCategories = true;
                    }
                    break;
                case 3:
                    link.FormulaReader = eex.BubbleReader;
                    // The bubble link of a stock series is always marked literal.
                    link.LiteralBubbles = true;
                    break;
            }
            link.b(writer);
            f().Add(link);
        }
    }

    private void WriteStockDataFormat(FarPoint.Excel.IExcelChartWriter writer, int stockIndex)
    {
        cn format = new cn(this);
        format.a(true);
        format.a(eex);
        // The data format index is offset per sub-series: SeriesIndex 2 with three stock lists
        // gives 2, 3 and 4.
        format.b(eex.SeriesIndex + stockIndex);
        format.a(new FarPoint.Excel.Pattern());
        // HLC gets no border, a new fill and a ShortBar marker of size 3; OHLC and VOHLC get the
        // same border and fill but no marker.
        if (eex.SeriesType == FarPoint.Excel.SeriesType.HLCStock)
        {
            format.m().Border = new FarPoint.Excel.BorderLine(System.Drawing.Color.Empty, -1f);
            format.m().Border.Style = FarPoint.Excel.LineStyle.None;
            format.m().Fill = new FarPoint.Excel.FillInfo();
            format.m().LineMarker = FarPoint.Excel.MarkerType.ShortBar;
            format.m().MarkSize = 3;
        }
        else
        {
            if (eex.SeriesType == FarPoint.Excel.SeriesType.OHLCStock || eex.SeriesType == FarPoint.Excel.SeriesType.VOHLCStock)
            {
                format.m().Border = new FarPoint.Excel.BorderLine(System.Drawing.Color.Empty, -1f);
                format.m().Border.Style = FarPoint.Excel.LineStyle.None;
                format.m().Fill = new FarPoint.Excel.FillInfo();
                format.m().LineMarker = FarPoint.Excel.MarkerType.None;
            }
        }
        format.b(writer);
        f().Add(format);
    }

    /// <summary>
    /// CategoryValueList and CategoryDoubleList are dereferenced here without a null check, so both
    /// must be non-null before writing a non-stock series.
    /// </summary>
    private void WriteSeries()
    {
        FarPoint.Excel.Series series = new FarPoint.Excel.Series();
        ushort categoryCount = (ushort)eex.CategoryCount;
        // cValx keeps CategoryCount only for reader or string categories. Otherwise it is the
        // double-list length, for example 5 doubles give 5, or ValueCount when that list is empty
        // too.
        if (eex.CategoryReader != null || eex.CategoryValueList.Count > 0)
        {
            series.sdtX = 3;
        }
        else
        {
            series.sdtX = 1;
            if (eex.CategoryDoubleList.Count > 0)
            {
                categoryCount = (ushort)eex.CategoryDoubleList.Count;
            }
            else
            {
                categoryCount = (ushort)eex.ValueCount;
            }
        }
        series.sdtY = 1;
        series.cValx = categoryCount;
        series.cValy = (ushort)eex.ValueCount;
        series.sdtBSize = 1;
        series.cValBSize = (ushort)eex.BubbleCount;
        f().Add(base.a(series));
    }

    /// <summary>
    /// Literal flags come from the cache: values from CustomSeries, categories when either category
    /// list is non-empty, bubbles when BubbleList is non-empty.
    /// </summary>
    private void WriteLinks(FarPoint.Excel.IExcelChartWriter writer)
    {
        SeriesLinkRecord link = null;
        for (short linkType = 0; linkType < 4; linkType = (short)(linkType + 1))
        {
            link = new SeriesLinkRecord(this);
            link.LinkType = (byte)linkType;
            switch (linkType)
            {
                case 0:
                    link.FormulaReader = eex.SeiresNameReader;
                    link.Text = eex.SeriesName;
                    break;
                case 1:
                    link.FormulaReader = eex.ValueReader;
                    link.LiteralValues = eex.CustomSeries;
                    break;
                case 2:
                    link.FormulaReader = eex.CategoryReader;
                    if (eex.CategoryValueList.Count > 0 || eex.CategoryDoubleList.Count > 0)
                    {
                        link.LiteralCategories = true;
                    }
                    break;
                case 3:
                    link.FormulaReader = eex.BubbleReader;
                    if (eex.BubbleList != null && eex.BubbleList.Count > 0)
                    {
                        link.LiteralBubbles = true;
                    }
                    break;
            }
            link.b(writer);
            f().Add(link);
        }
    }

    /// <summary>
    /// Writes the series-level format first, then one format per DataPointPattern entry in the
    /// dictionary's enumeration order. Each format gets SeriesIndex and its own pattern, and the
    /// per-point ones also get the point key.
    /// </summary>
    private void WriteDataFormats(FarPoint.Excel.IExcelChartWriter writer)
    {
        cn format = new cn(this);
        format.a(true);
        format.a(eex);
        format.b(eex.SeriesIndex);
        format.a(eex.SeriesPattern);
        format.b(writer);
        f().Add(format);
        if (eex.DataPointPattern != null)
        {
            foreach (KeyValuePair<int, FarPoint.Excel.Pattern> pointPattern in eex.DataPointPattern)
            {
                cn pointFormat = new cn(this);
                pointFormat.a(pointPattern.Key);
                pointFormat.a(eex);
                pointFormat.b(eex.SeriesIndex);
                pointFormat.a(pointPattern.Value);
                pointFormat.b(writer);
                f().Add(pointFormat);
            }
        }
    }

    /// <summary>
    /// SERTOCRT carries back the SeriesTypeIndex that b read from the parsed SERTOCRT id.
    /// </summary>
    private void WriteSerToCrt()
    {
        FarPoint.Excel.SerToCrt serToCrt = new FarPoint.Excel.SerToCrt();
        serToCrt.id = (ushort)eex.SeriesTypeIndex;
        f().Add(base.a(serToCrt));
    }
}

internal partial class SeriesLinkRecord : n
{
    /// <summary>
    /// Holds the text b derives from FormatIndex; WriteBrai marks the number format as unlinked
    /// only when this is non-empty and FormatIndex is not negative.
    /// </summary>
    public string FormatString
    {
        get { return eey; }
        set { eey = value; }
    }

    public int FormatIndex
    {
        get { return eez; }
        set { eez = value; }
    }

    public string Text
    {
        get { return efa; }
        set { efa = value; }
    }

    public System.IO.BinaryReader FormulaReader
    {
        get { return efb; }
        set { efb = value; }
    }

    public byte LinkType
    {
        get { return efc; }
        set { efc = value; }
    }

    public bool LiteralValues
    {
        get { return efd; }
        set { efd = value; }
    }

    public bool LiteralCategories
    {
        get { return efe; }
        set { efe = value; }
    }

    public bool LiteralBubbles
    {
        get { return eff; }
        set { eff = value; }
    }

    /// <summary>
    /// Write-only; when true, a name link (type 0) with empty text and no formula is still written
    /// with rt 1 instead of 0.
    /// </summary>
    public bool KeepEmptyText
    {
        set { efg = value; }
    }

    /// <summary>
    /// eey starts empty before parsing, so FormatString is not null unless assigned null later.
    /// </summary>
    public SeriesLinkRecord(a1 parent, List<FarPoint.Excel.IBiff8Structure> records, int index) : base(parent, records, index)
    {
        eey = string.Empty;
        ecv = a(records, index);
    }

    public SeriesLinkRecord(a1 parent) : base(parent)
    {
        eey = string.Empty;
    }

    /// <summary>
    /// Consumes an optional BRAI and then an optional SERIESTEXT, returning 0, 1 or 2.
    /// </summary>
    protected override int a(List<FarPoint.Excel.IBiff8Structure> records, int index)
    {
        int count = 0;
        if (index >= records.Count)
        {
            return count;
        }
        System.IO.BinaryReader reader = null;
        FarPoint.Excel.UndefinedBiff8Structure record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
        if (record.Type == FarPoint.Excel.BiffRec.BRAI)
        {
            FarPoint.Excel.BRAI brai = new FarPoint.Excel.BRAI();
            reader = new System.IO.BinaryReader(new System.IO.MemoryStream(record.Bytes));
            brai.Read(reader);
            f().Add(base.a(brai));
            count++;
            record = (FarPoint.Excel.UndefinedBiff8Structure)records[index + count];
            // A BRAI with no formula tokens (cce 0) sets the literal flag matching its id; for
            // example, id 2 with cce 0 sets LiteralCategories.
            if (brai.id == 1 && brai.Formula.cce == 0)
            {
                efd = true;
            }
            if (brai.id == 2 && brai.Formula.cce == 0)
            {
                efe = true;
            }
            if (brai.id == 3 && brai.Formula.cce == 0)
            {
                eff = true;
            }
        }
        // SERIESTEXT is checked at the record after the BRAI, or at index itself when there was no
        // BRAI.
        if (record.Type == FarPoint.Excel.BiffRec.SERIESTEXT)
        {
            FarPoint.Excel.SeriesText seriesText = new FarPoint.Excel.SeriesText();
            reader = new System.IO.BinaryReader(new System.IO.MemoryStream(record.Bytes));
            seriesText.Read(reader);
            f().Add(base.a(seriesText));
            count++;
        }
        if (reader != null)
        {
            reader.Close();
        }
        return count;
    }

    /// <summary>
    /// Copies the stored structures into fields. The BRAI id becomes LinkType, its formula tokens
    /// become FormulaReader, and ifmt becomes FormatIndex and, through
    /// Biff8Palette.PasswordVerifier, FormatString. SERIESTEXT supplies Text.
    /// </summary>
    public override void b(FarPoint.Excel.IExcelChartReader reader)
    {
        foreach (t item in f())
        {
            if (item is bu)
            {
                bu wrapper = item as bu;
                FarPoint.Excel.IBiff8Structure structure = wrapper.g();
                FarPoint.Excel.BiffRec type = structure.Type;
                if (type != FarPoint.Excel.BiffRec.SERIESTEXT)
                {
                    if (type == FarPoint.Excel.BiffRec.BRAI)
                    {
                        FarPoint.Excel.BRAI brai = structure as FarPoint.Excel.BRAI;
                        efc = brai.id;
                        if (brai.rt == 2 && brai.Formula.cce != 0)
                        {
                            // A reader is made only when rt is 2 and there are tokens; otherwise
                            // FormulaReader keeps its previous value, and WriteBrai later picks rt
                            // 0 or 1.
                            efb = new System.IO.BinaryReader(new System.IO.MemoryStream(brai.Formula.rgce));
                        }
                        eez = brai.ifmt;
                        eey = Biff8Palette.PasswordVerifier(eez);
                    }
                }
                else
                {
                    FarPoint.Excel.SeriesText seriesText = structure as FarPoint.Excel.SeriesText;
                    efa = seriesText.stText.Text;
                }
            }
        }
    }

    public override void a(FarPoint.Excel.IExcelChartWriter writer)
    {
        // BRAI is always written; SERIESTEXT follows only when Text is non-empty.
        WriteBrai();
        if (!string.IsNullOrEmpty(efa))
        {
            WriteSeriesText();
        }
    }

    /// <summary>
    /// rt is 2 whenever a formula reader exists; without one it is 0 or 1 according to the link
    /// type and the literal flags.
    /// </summary>
    private void WriteBrai()
    {
        FarPoint.Excel.BRAI brai = new FarPoint.Excel.BRAI();
        brai.id = efc;
        brai.Formula = new ChartParsedFormula();
        if (efb != null)
        {
            brai.rt = 2;
            // cce takes the stream length cast to short, and exactly that many bytes are read. The
            // rewind matters because one reader can be shared by several links (stock sub-series
            // all use SeiresNameReader), and a reader left at its end would return fewer bytes.
            short length = (short)efb.BaseStream.Length;
            brai.Formula.cce = length;
            if (efb.BaseStream.Position > 0L)
            {
                efb.BaseStream.Position = 0L;
            }
            brai.Formula.rgce = efb.ReadBytes((int)length);
        }
        else
        {
            // rt is 0 for a name link with empty text and KeepEmptyText unset, a category link
            // that is not literal, or a bubble link that is not literal. Anything else, such as a
            // value link (id 1) with no reader, gets rt 1.
            if ((string.IsNullOrEmpty(efa) && efc == 0 && !efg) || (!LiteralCategories && efc == 2) || (!LiteralBubbles && efc == 3))
            {
                brai.rt = 0;
            }
            else
            {
                brai.rt = 1;
            }
        }
        if (eez >= 0 && !string.IsNullOrEmpty(eey))
        {
            brai.fUnlinkedIfmt = 1;
            brai.ifmt = (ushort)eez;
        }
        else
        {
            brai.fUnlinkedIfmt = 0;
        }
        f().Add(base.a(brai));
    }

    private void WriteSeriesText()
    {
        FarPoint.Excel.SeriesText seriesText = new FarPoint.Excel.SeriesText();
        seriesText.stText = new FarPoint.Excel.ShortXLUnicodeString();
        // fHighByte follows HasNonAsciiChars, so any character above U+007F in the text sets it.
        seriesText.stText.fHighByte = HasNonAsciiChars(efa);
        seriesText.stText.Text = efa;
        f().Add(base.a(seriesText));
    }

    /// <summary>
    /// Stops at the first character above U+007F: "Café" gives true, "Sales" gives false, and null
    /// or empty gives false.
    /// </summary>
    private bool HasNonAsciiChars(string text)
    {
        bool result = false;
        if (!string.IsNullOrEmpty(text))
        {
            for (int i = 0; i < text.Length; i = i + 1)
            {
                char c = text[i];
                if (c < '\0' || c > '\u007f')
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }
}
