/*
 * Converts a chart between a list of BIFF8 chart records and the calls of an Excel chart reader or
 * writer. On import, the record constructor runs a(records, start). That method walks the records
 * in one fixed order and appends most recognised records or sub-blocks to f(). b(reader) then
 * walks f(), gathers series, axes, titles, legend and frame, merges series by type index and
 * pushes the result to the reader. On export, t(writer) queries the writer and appends records to
 * f() in the order the parser expects, from CHART and BEGIN through END. Fields such as edo, edu,
 * edx, eea, eee and eef carry state between steps, so the private helpers only give correct
 * results in the order b and t call them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;
using SDrawing = System.Drawing;

internal partial class d1 : n
{
    /// <summary>
    /// Returns the f() dictionary of the object reached by casting d() to cc. StoreSeriesData and
    /// StoreStockSeriesData fill it with value lists keyed by SeriesIndex, so any other writer of
    /// these keys can be overwritten by them.
    /// </summary>
    public Dictionary<int, List<double>> k()
    {
        return ((cc)d()).f();
    }

    /// <summary>
    /// Same source object as k(), but its b() dictionary. StoreSeriesData puts bubble-size lists
    /// here, keyed by the series' SeriesIndex, and only for series without a bubble reader.
    /// </summary>
    public Dictionary<int, List<double>> q()
    {
        return ((cc)d()).b();
    }

    /// <summary>
    /// Category strings keyed by series index. StoreSeriesData writes one CategoryValueList per
    /// series, and StoreStockSeriesData repeats one list under several consecutive keys.
    /// </summary>
    public Dictionary<int, List<string>> l()
    {
        return ((cc)d()).e();
    }

    /// <summary>
    /// Numeric categories keyed by series index, written by StoreSeriesData only when a series has
    /// no string categories to store.
    /// </summary>
    public Dictionary<int, List<double>> y()
    {
        return ((cc)d()).d();
    }

    /// <summary>
    /// The shape from ((cc)d()).c(). When it is non-null, its Name labels import warnings and
    /// ApplyShapePosition places the chart from it; when it is null, the default placement path
    /// runs instead.
    /// </summary>
    public ExcelShape p()
    {
        return ((cc)d()).c();
    }

    /// <summary>
    /// Name passed to ExcelAddChart by ApplyDefaultChartPosition, which runs when no shape is
    /// available.
    /// </summary>
    public string n()
    {
        return ((cc)d()).g();
    }

    /// <summary>
    /// Zoom fraction taken from the SCL record on import. b(reader) passes it to ExcelSetZoom only
    /// for chart sheets and only when it is above zero.
    /// </summary>
    public float x()
    {
        return edp;
    }

    public void b(float value)
    {
        edp = value;
    }

    /// <summary>
    /// Font list taken from the FRTFONTLIST block during import. It stays null until such a block
    /// is met in f().
    /// </summary>
    public List<SDrawing.Font> j()
    {
        return edn;
    }

    public void a(List<SDrawing.Font> value)
    {
        edn = value;
    }

    public bool v()
    {
        return edq;
    }

    public void c(bool value)
    {
        edq = value;
    }

    public bool m()
    {
        return edr;
    }

    public void d(bool value)
    {
        edr = value;
    }

    /// <summary>
    /// Count of SERIES blocks the parser kept. It is incremented only for blocks whose i() is true,
    /// so it can be lower than the number of SERIES records read.
    /// </summary>
    public int o()
    {
        return eds;
    }

    public void a(int value)
    {
        eds = value;
    }

    /// <summary>
    /// Series type of the last group handled in AddSeriesGroups. CreateCategoryAxis reads it to
    /// keep surface charts on a category-style axis.
    /// </summary>
    public SeriesType u()
    {
        return edt;
    }

    public void e(SeriesType value)
    {
        edt = value;
    }

    /// <summary>
    /// 3D flag. On import it is set from the primary axis parent. On export it comes from
    /// ExcelGetChartInfo and is cleared again when the writer returns no 3D view.
    /// </summary>
    public bool i()
    {
        return edx;
    }

    public void a(bool value)
    {
        edx = value;
    }

    /// <summary>
    /// Second-axis flag. Import sets it when AXESUSED reports two axes; export takes it from
    /// ExcelGetShowSecondAxis before the axis parents are written.
    /// </summary>
    public bool z()
    {
        return eea;
    }

    public void b(bool value)
    {
        eea = value;
    }

    /// <summary>
    /// True once import has found at least one plot area type, which is the only case in which
    /// b(reader) pushes the chart to the reader.
    /// </summary>
    public bool w()
    {
        return eeg;
    }

    /// <summary>
    /// Record constructor. It seeds the defaults that b(reader) reads later: edu and edy true, the
    /// default title text in eeb, eed at -1 and an empty edo. It then parses from start and keeps
    /// the consumed record count in ecv.
    /// </summary>
    public d1(a1 parent, List<IBiff8Structure> records, int start)
        : base(parent, records, start)
    {
        edu = true;
        edy = true;
        eeb = "Chart Title";
        // -1 marks that no default-text font has been chosen yet; b(reader) accepts only the first
        // DEFAULTTEXT block that yields a positive c().
        eed = -1;
        // edo has to exist before b(reader) runs, because series caches and data-label settings
        // are added to it by index.
        edo = new List<SeriesCache>();
        ecv = a(records, start);
    }

    /// <summary>
    /// Export constructor. Only the flags and the default title are set here: edo is built later by
    /// CollectSeries, and eed keeps the int default of 0, so GetFont's fallback branch stays off.
    /// </summary>
    public d1(a1 parent) : base(parent)
    {
        edu = true;
        edy = true;
        eeb = "Chart Title";
    }

    /// <summary>
    /// Reads one chart block starting at start and returns the number of records consumed, or zero
    /// when start is past the end. Records are checked in the fixed order below. Each step looks
    /// only at the current record, so a record out of sequence is never revisited: later checks
    /// simply fail to match, and the method returns once END is reached or nothing matches.
    /// Sub-blocks parse themselves from the same list, and their e() value is added to count to
    /// move past them.
    /// </summary>
    protected override int a(List<IBiff8Structure> records, int start)
    {
        int count = 0;
        // An empty tail yields zero, and the caller treats that as nothing parsed.
        if (start >= records.Count)
        {
            return count;
        }
        // Every entry is cast to UndefinedBiff8Structure, so at this stage the list is expected to
        // hold raw records only.
        UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[start];
        if (record.Type == BiffRec.CHART)
        {
            Chart chart = new Chart();
            chart.Read(record.Bytes, 0);
            // Fixed-size records such as CHART are read into their typed form, then wrapped
            // through base.a before being added to f(), so b(reader) can later find them by Type.
            f().Add(base.a(chart));
            count++;
            // After each consumed record the next one is loaded, so records[start + count] is
            // always the record about to be tested.
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.BEGIN)
        {
            Begin begin = new Begin();
            f().Add(base.a(begin));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }

        // CHARTFRTINFO is stepped over and not stored, so an export never writes it back.
        if (record.Type == BiffRec.CHARTFRTINFO)
        {
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }

        // Several font-list blocks may follow one another; each one adds its e() to count, and one
        // whose e() is zero is not kept.
        while (record.Type == BiffRec.FRTFONTLIST)
        {
            s fontList = new s(this, records, (start + count));
            if (fontList.e() > 0)
            {
                count += fontList.e();
                f().Add(fontList);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.SCL)
        {
            Scl scale = new Scl();
            scale.Read(record.Bytes, 0);
            f().Add(base.a(scale));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.PLOTGROWTH)
        {
            PlotGrowth plotGrowth = new PlotGrowth();
            plotGrowth.Read(record.Bytes, 0);
            f().Add(base.a(plotGrowth));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // At most one FRAME block is taken; b(reader) keeps the last frame it sees in f().
        if (record.Type == BiffRec.FRAME)
        {
            a9 frame = new a9(this, records, (start + count));
            if (frame.e() > 0)
            {
                count += frame.e();
                f().Add(frame);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Each SERIES block advances count by its e(). Only blocks whose i() is true are added to
        // f() and counted in eds, so the positions of series in edo follow the kept blocks only.
        while (record.Type == BiffRec.SERIES)
        {
            c2 series = new c2(this, records, (start + count));
            if (series.e() > 0)
            {
                count += series.e();
                if (series.i())
                {
                    f().Add(series);
                    eds++;
                }
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Data formats follow the series; like the other sub-blocks, a block is kept only when its
        // e() is positive.
        while (record.Type == BiffRec.DATAFORMAT)
        {
            cn dataFormat = new cn(this, records, (start + count));
            if (dataFormat.e() > 0)
            {
                count += dataFormat.e();
                f().Add(dataFormat);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.SHTPROPS)
        {
            ShtProps sheetProps = new ShtProps();
            sheetProps.Read(record.Bytes, 0);
            f().Add(base.a(sheetProps));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Default texts may repeat. b(reader) later uses only the first one that yields a usable
        // font index.
        while (record.Type == BiffRec.DEFAULTTEXT)
        {
            blz defaultText = new blz(this, records, (start + count));
            if (defaultText.e() > 0)
            {
                count += defaultText.e();
                f().Add(defaultText);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.AXESUSED)
        {
            AxesUsed axesUsed = new AxesUsed();
            axesUsed.Read(record.Bytes, 0);
            f().Add(base.a(axesUsed));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Axis parents may repeat. On import, e() on each one splits them into primary (0) and
        // secondary (1).
        while (record.Type == BiffRec.AXISPARENT)
        {
            au axisParent = new au(this, records, (start + count));
            if (axisParent.e() > 0)
            {
                count += axisParent.e();
                f().Add(axisParent);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // A CRTLAYOUT12A may sit here, before any data table; a second check after the text
        // records catches one placed later.
        if (record.Type == BiffRec.CRTLAYOUT12A)
        {
            CrtLayout12A layout = new CrtLayout12A();
            layout.Read(record.Bytes, 0);
            f().Add(base.a(layout));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // The DAT block's records are skipped by its e() count, but the block itself is not added
        // to f(), so b(reader) never sees it.
        if (record.Type == BiffRec.DAT)
        {
            bl dataTable = new bl(this, records, (start + count));
            if (dataTable.e() > 0)
            {
                count += dataTable.e();
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Text blocks before the data-label section; b(reader) separates the chart title from
        // series labels by their link object.
        while (record.Type == BiffRec.TEXT)
        {
            ar text = new ar(this, records, (start + count));
            if (text.e() > 0)
            {
                count += text.e();
                f().Add(text);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        if (record.Type == BiffRec.CRTLAYOUT12A)
        {
            CrtLayout12A layout = new CrtLayout12A();
            layout.Read(record.Bytes, 0);
            f().Add(base.a(layout));
            count++;
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // One CRTMLFRT container may come here, before the data-label section; more may follow
        // after the text streams.
        if (record.Type == BiffRec.CRTMLFRT)
        {
            aj frtContainer = new aj(this, records, (start + count));
            if (frtContainer.e() > 0)
            {
                count += frtContainer.e();
                f().Add(frtContainer);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }
        // Each pass may consume DATALABEXT, STARTOBJECT, TEXT and ENDOBJECT in that order.
        // ENDOBJECT alone does not start a pass; it is only taken after one of the other three in
        // the same pass.
        while (record.Type == BiffRec.DATALABEXT || record.Type == BiffRec.STARTOBJECT || record.Type == BiffRec.TEXT)
        {
            if (record.Type == BiffRec.DATALABEXT)
            {
                DataLabExt dataLabelExtension = new DataLabExt();
                dataLabelExtension.Read(record.Bytes, 0);
                f().Add(base.a(dataLabelExtension));
                count++;
                record = (UndefinedBiff8Structure)records[start + count];
            }
            if (record.Type == BiffRec.STARTOBJECT)
            {
                StartObject startObject = new StartObject();
                startObject.Read(record.Bytes, 0);
                f().Add(base.a(startObject));
                count++;
                record = (UndefinedBiff8Structure)records[start + count];
            }
            if (record.Type == BiffRec.TEXT)
            {
                ar text = new ar(this, records, (start + count));
                if (text.e() > 0)
                {
                    count += text.e();
                    f().Add(text);
                }
                record = (UndefinedBiff8Structure)records[start + count];
            }
            if (record.Type == BiffRec.ENDOBJECT)
            {
                // EndObject is built with the record's Size before reading, unlike the other fixed
                // records here.
                EndObject endObject = new EndObject(record.Size);
                endObject.Read(record.Bytes, 0);
                f().Add(base.a(endObject));
                count++;
                record = (UndefinedBiff8Structure)records[start + count];
            }
        }

        // At most one rich-text or text-properties stream block is taken at this point.
        if (record.Type == BiffRec.RICHTEXTSTREAM || record.Type == BiffRec.TEXTPROPSSTREAM)
        {
            cb textStream = new cb(this, records, (start + count));
            if (textStream.e() > 0)
            {
                count += textStream.e();
                f().Add(textStream);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }

        // Any number of CRTMLFRT containers may close the block before END.
        while (record.Type == BiffRec.CRTMLFRT)
        {
            aj frtContainer = new aj(this, records, (start + count));
            if (frtContainer.e() > 0)
            {
                count += frtContainer.e();
                f().Add(frtContainer);
            }
            record = (UndefinedBiff8Structure)records[start + count];
        }

        // END is consumed only when present; the caller gets the count either way.
        if (record.Type == BiffRec.END)
        {
            End end = new End();
            f().Add(base.a(end));
            count++;
        }

        return count;
    }

    /// <summary>
    /// Replays the parsed items into reader. One pass over f() keeps the last CHART, SHTPROPS and
    /// frame seen, collects series into edo and routes each axis parent by its e(): 0 for primary,
    /// 1 for secondary. Text blocks become either the chart title or series label settings. Nothing
    /// is pushed to the reader unless at least one plot area type was found; otherwise only a
    /// warning with false is logged.
    /// </summary>
    public override void b(IExcelChartReader reader)
    {
        Chart chart = null;
        ShtProps sheetProps = null;
        a9 frame = null;
        dg plotArea = null;
        c9 legend = null;
        List<SeriesCache> primarySeries = null;
        List<SeriesCache> secondarySeries = null;
        ChartAxisInfo primaryCategoryAxis = null;
        ChartAxisInfo primaryValueAxis = null;
        // Axes and titles are grouped by plot area type because both a primary and a secondary
        // axis parent can add to the same type. Position in each list later becomes the axis
        // index.
        Dictionary<PlotAreaType, List<ChartAxisInfo>> categoryAxes = new Dictionary<PlotAreaType, List<ChartAxisInfo>>();
        Dictionary<PlotAreaType, List<ChartTextInfo>> categoryTitles = new Dictionary<PlotAreaType, List<ChartTextInfo>>();
        Dictionary<PlotAreaType, List<ChartAxisInfo>> valueAxes = new Dictionary<PlotAreaType, List<ChartAxisInfo>>();
        Dictionary<PlotAreaType, List<ChartTextInfo>> valueTitles = new Dictionary<PlotAreaType, List<ChartTextInfo>>();
        Dictionary<PlotAreaType, List<ChartAxisInfo>> seriesAxes = new Dictionary<PlotAreaType, List<ChartAxisInfo>>();
        Dictionary<PlotAreaType, List<ChartTextInfo>> seriesTitles = new Dictionary<PlotAreaType, List<ChartTextInfo>>();
        View3DInfo view3D = null;
        // Union of the plot area types of all axis parents, in first-seen order. Its first entry
        // decides which axes and titles are applied.
        List<PlotAreaType> plotAreaTypes = new List<PlotAreaType>();
        List<t> items = f();
        int index = 0;
        int itemCount = items.Count;

        while (index < itemCount)
        {
            t item = items[index];
            if (item is bu)
            {
                bu recordItem = item as bu;
                IBiff8Structure structure = recordItem.g();
                switch (structure.Type)
                {
                    // SCL supplies the zoom fraction stored in edp; it is used after the loop, for
                    // chart sheets only.
                    case BiffRec.SCL:
                        Scl scale = structure as Scl;
                        edp = scale.Fraction;
                        break;
                    // These records are kept in f() but carry nothing the reader needs here.
                    case BiffRec.CRTLAYOUT12A:
                    case BiffRec.SERTOCRT:
                    case BiffRec.PLOTGROWTH:
                        break;
                    case BiffRec.CHART:
                        chart = structure as Chart;
                        break;
                    case BiffRec.SHTPROPS:
                        sheetProps = structure as ShtProps;
                        break;
                    case BiffRec.AXESUSED:
                        AxesUsed axesUsed = structure as AxesUsed;
                        // Two axes means a secondary axis is in use; eea stays false for any other
                        // count.
                        if (axesUsed.cAxes == 2)
                        {
                            eea = true;
                        }
                        break;
                }
            }
            else if (item is a1)
            {
                // The type checks below are separate ifs, not else-ifs, so each matching check
                // runs for an item.
                if (item is s)
                {
                    s fontList = item as s;
                    // The font list is stored for the j() accessor; the fonts used below come from
                    // the workbook table through GetFont.
                    edn = fontList.a();
                }

                if (item is a9)
                {
                    frame = item as a9;
                }

                if (item is c2)
                {
                    c2 series = item as c2;
                    // The series reads itself with reader before c() is taken, so the SeriesCache
                    // added to edo already holds the reader's data.
                    series.a(reader);
                    if (series.i())
                    {
                        edo.Add(series.c());
                    }
                }

                if (item is blz)
                {
                    // Only the first default text yielding a positive c() sets eed. Once it is
                    // set, later DEFAULTTEXT blocks are not even read.
                    if (eed == -1)
                    {
                        blz defaultText = item as blz;
                        defaultText.a(reader);
                        if (defaultText.c() > 0)
                        {
                            eed = defaultText.c();
                        }
                    }
                }

                if (item is au)
                {
                    au axisParent = item as au;
                    axisParent.a(reader);
                    // e() of 0 marks the primary axis parent. It alone supplies the plot area, the
                    // primary axes, the 3D view, the 3D flag and, first, the legend.
                    if (axisParent.e() == 0)
                    {
                        primarySeries = axisParent.g();
                        plotArea = axisParent.h();
                        primaryCategoryAxis = axisParent.j();
                        primaryValueAxis = axisParent.q();
                        legend = axisParent.k();
                        view3D = axisParent.d();
                        edx = axisParent.i();
                        // Axes and titles are gathered only when this parent lists plot area
                        // types, since they are stored under those types.
                        if (axisParent.n() != null && axisParent.n().Count > 0)
                        {
                            MergePlotAreaTypes(plotAreaTypes, axisParent.n());
                            CollectAxes(axisParent, categoryAxes, valueAxes, seriesAxes);
                            CollectAxisTitles(axisParent, categoryTitles, valueTitles, seriesTitles);
                        }
                    }
                    else
                    {
                        if (axisParent.e() == 1)
                        {
                            // e() of 1 marks the secondary parent. Its group-level series feed the
                            // second merge, and its axes join the same per-type lists after the
                            // primary ones.
                            secondarySeries = axisParent.g();
                            if (axisParent.n() != null && axisParent.n().Count > 0)
                            {
                                MergePlotAreaTypes(plotAreaTypes, axisParent.n());
                                CollectAxes(axisParent, categoryAxes, valueAxes, seriesAxes);
                                CollectAxisTitles(axisParent, categoryTitles, valueTitles, seriesTitles);
                            }

                            // The secondary parent's legend is used only when no legend has been
                            // taken yet.
                            if (legend == null)
                            {
                                legend = axisParent.k();
                            }

                            // When f() is 1 on the secondary parent, scatter series take their X
                            // axis id from how many XY axes have been gathered so far.
                            if (axisParent.f() == 1)
                            {
                                AssignXAxisIds(secondarySeries, categoryAxes);
                            }
                        }
                    }
                }

                if (item is ar)
                {
                    ar text = item as ar;
                    text.a(reader);
                    // A text linked to the whole chart, whose layout uses MDPARENT for both
                    // t().e() and t().h(), is kept as the chart title in edz; the last such text
                    // wins.
                    if (text.f().o() == LinkObject.Chart && text.f().t().e() == PositionMode.MDPARENT && text.f().t().h() == PositionMode.MDPARENT)
                    {
                        edz = text.f();
                    }
                    else
                    {
                        // Texts linked to series or data points whose e() equals 65535 carry a
                        // series' label settings. WriteDataLabelText passes the same 65535 on
                        // export.
                        if (text.f().o() == LinkObject.SeriesOrDataPoints && text.f().e() == 65535)
                        {
                            IExcelChart excelChart = reader as IExcelChart;
                            // Label settings are copied only when the reader is not an IExcelChart
                            // or reports cross-axis support, the same test export uses before
                            // writing them.
                            if (excelChart == null || excelChart.SupportCrossAxis())
                            {
                                int seriesIndex = text.f().r();
                                // r() indexes edo. Indexes past its end, and null slots, are
                                // skipped. This works because SERIES blocks precede TEXT blocks in
                                // f(), which the parse order guarantees.
                                if (edo.Count > seriesIndex && edo[seriesIndex] != null)
                                {
                                    SeriesCache labelSeries = edo[seriesIndex];
                                    labelSeries.LabelTextDirection = text.f().l();
                                    labelSeries.LabelTextRotationAngle = text.f().h();
                                    labelSeries.LabelNumberFormatID = text.f().p();
                                    labelSeries.LabelNumberFormat = text.f().q();
                                    // An ID with no format text is turned into a format string
                                    // through the workbook's number-format table; a format string
                                    // already present is kept.
                                    if (labelSeries.LabelNumberFormatID >= 0 && string.IsNullOrEmpty(labelSeries.LabelNumberFormat))
                                    {
                                        labelSeries.LabelNumberFormat = GetNumberFormat((short)labelSeries.LabelNumberFormatID);
                                    }

                                    labelSeries.ShowValuesOnLabels = text.f().u();
                                    labelSeries.ShowBubbleSize = text.f().f();
                                    labelSeries.ShowCatogryNameOnLabels = text.f().g();
                                    labelSeries.ShowSeriesNameOnLabels = text.f().s();
                                }
                            }
                        }
                    }
                }
            }

            index++;
        }

        // Zoom is applied only when r() reports a chart sheet and a positive fraction was read.
        if (r() == ChartSheetType.ChartSheet && edp > 0)
        {
            reader.BiffRead.ExcelSetZoom(s(), edp);
        }

        if (plotAreaTypes.Count > 0)
        {
            // eeg records that the chart was actually pushed to the reader; w() exposes it.
            eeg = true;
            PlotAreaType mainPlotAreaType = plotAreaTypes[0];
            // More than one plot area type means a combination chart. A warning with true is
            // logged, and only the first type is used for axes and titles below.
            if (plotAreaTypes.Count > 1)
            {
                // The chart name falls back to "Chart " plus t() when there is no shape.
                string chartName = (p() != null) ? p().Name : string.Format("Chart {0}", t());
                reader.AddImportChartWaring(true, chartName, s(), t());
            }

            // A shape gives the position when present; otherwise ApplyDefaultChartPosition adds
            // the chart under n() and picks a default anchor.
            if (p() != null)
            {
                ApplyShapePosition(reader, p());
            }
            else
            {
                ApplyDefaultChartPosition(reader, chart);
            }

            ApplyChartFrame(reader, frame);
            // The plot area layout is set only when at least one series was read, since a plot
            // area without series has nothing to lay out.
            if (edo.Count > 0)
            {
                ApplyPlotArea(reader, plotArea, edx, mainPlotAreaType, primaryCategoryAxis, primaryValueAxis);
            }

            if ((primarySeries != null) && (primarySeries.Count > 0))
            {
                // All series are grouped by SeriesTypeIndex and merged with the matching
                // group-level series of the primary parent. ApplySeries then sends the merged list
                // in that parent's group order.
                Dictionary<int, List<SeriesCache>> groups = GroupBySeriesTypeIndex(edo);
                if (groups != null && groups.Count > 0)
                {
                    List<SeriesCache> mergedSeries = MergeSeriesGroups(groups, primarySeries);
                    ApplySeries(reader, mergedSeries);
                }

                // edv later makes ApplyValueAxes give the first Y axis format id 9 when it has
                // none.
                edv = HasPercentStacked(primarySeries);
            }

            if ((secondarySeries != null) && (secondarySeries.Count > 0))
            {
                // The same full grouping of edo is used again; only groups whose index matches a
                // secondary group-level series reach the merged list. Y axis ids are assigned
                // before the merge.
                Dictionary<int, List<SeriesCache>> groups = GroupBySeriesTypeIndex(edo);
                AssignYAxisIds(secondarySeries, valueAxes);
                if (groups != null && groups.Count > 0)
                {
                    List<SeriesCache> mergedSeries = MergeSeriesGroups(groups, secondarySeries);
                    ApplySeries(reader, mergedSeries);
                }

                // edw lets every unformatted Y axis take format id 9 in ApplyValueAxes.
                edw = HasPercentStacked(secondarySeries);
            }

            if (edo != null && edo.Count > 0)
            {
                // edu stays true only while every merged group is a pie group. So a one-series
                // chart or an all-pie chart takes its default title text from the first series.
                if (edo.Count == 1 || edu)
                {
                    eeb = edo[0].SeriesName;
                    if (edo[0].SeiresNameReader != null)
                    {
                        // The name reader is rewound so that ApplyChartTitle can read the
                        // series-name formula from its start.
                        edo[0].SeiresNameReader.BaseStream.Seek(0, SeekOrigin.Begin);
                        eec = edo[0].SeiresNameReader;
                    }
                }
            }

            // Notifies the reader once all series are in, before the title, legend and axes are
            // applied.
            reader.ChangedSeriesTypeInSpreadChart(s(), t());
            // ApplyChartTitle runs only for a chart-level text kept in edz, and not when its m()
            // is true.
            if (edz != null && !edz.m())
            {
                ApplyChartTitle(reader, edz, chart);
            }

            if (view3D != null)
            {
                Apply3DView(reader, view3D);
            }

            // A legend is applied only when one was parsed and there are series; in every other
            // case the reader is told there is no legend.
            if (legend != null && edo.Count > 0)
            {
                ApplyLegend(reader, legend, chart);
            }
            else
            {
                reader.ExcelSetNoLegend(s(), t());
            }

            // Axes and titles are applied only for mainPlotAreaType; entries stored under any
            // other type are left unused.
            ApplyCategoryAxes(reader, mainPlotAreaType, categoryAxes);
            ApplyValueAxes(reader, mainPlotAreaType, valueAxes);
            ApplySeriesAxes(reader, mainPlotAreaType, seriesAxes);
            ApplyCategoryAxisTitles(reader, mainPlotAreaType, categoryTitles);
            ApplyValueAxisTitles(reader, mainPlotAreaType, valueTitles);
            ApplySeriesAxisTitles(reader, mainPlotAreaType, seriesTitles);
            // Readers that cannot cross axes get one call to move axis locations after all axes
            // exist.
            IExcelChart crossAxisChart = reader as IExcelChart;
            if (crossAxisChart != null && !crossAxisChart.SupportCrossAxis())
            {
                crossAxisChart.AdjustAxisLocation(s(), t());
            }

            if (sheetProps != null)
            {
                ApplySheetProperties(reader, sheetProps);
            }
        }
        else
        {
            string chartName = (p() != null) ? p().Name : string.Format("Chart {0}", t());
            reader.AddImportChartWaring(false, chartName, s(), t());
        }
    }

    /// <summary>
    /// Adds each type from source that is not already in target, keeping first-seen order, so
    /// target[0] is the first type of whichever axis parent came first. Example: target
    /// [YPlotArea], source [YPlotArea, XYPlotArea] gives [YPlotArea, XYPlotArea].
    /// </summary>
    private void MergePlotAreaTypes(List<PlotAreaType> target, List<PlotAreaType> source)
    {
        foreach (PlotAreaType plotAreaType in source)
        {
            if (!target.Contains(plotAreaType))
            {
                target.Add(plotAreaType);
            }
        }
    }

    /// <summary>
    /// Sets XAxisID on scatter-type series to 1 when the XYPlotArea list holds more than one axis,
    /// otherwise to 0. When no axes were collected it returns and leaves ids untouched. Example:
    /// primary and secondary parents both XY give two entries, so scatter series get 1.
    /// </summary>
    private void AssignXAxisIds(List<SeriesCache> seriesList, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes)
    {
        if (axes == null || axes.Count == 0)
        {
            return;
        }
        int axisId = 0;
        foreach (var entry in axes)
        {
            PlotAreaType plotAreaType = entry.Key;
            if (plotAreaType == PlotAreaType.XYPlotArea)
            {
                if (entry.Value != null && entry.Value.Count > 1)
                {
                    axisId = 1;
                    break;
                }
            }
        }

        // Series that are not scatter types keep their XAxisID.
        foreach (SeriesCache series in seriesList)
        {
            if (IsScatterType(series.SeriesType))
            {
                series.XAxisID = axisId;
            }
        }
    }

    /// <summary>
    /// Same rule for Y axis ids, with one id per family: category-style series use the YPlotArea
    /// count, scatter series the XYPlotArea count and radar series the RadarPlotArea count. Each id
    /// is 1 only when that list holds more than one axis.
    /// </summary>
    private void AssignYAxisIds(List<SeriesCache> seriesList, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes)
    {
        if (axes == null || axes.Count == 0)
        {
            return;
        }
        int categoryAxisId = 0;
        int scatterAxisId = 0;
        int radarAxisId = 0;
        foreach (var entry in axes)
        {
            PlotAreaType plotAreaType = entry.Key;
            if (plotAreaType == PlotAreaType.YPlotArea)
            {
                if (entry.Value != null && entry.Value.Count > 1)
                {
                    categoryAxisId = 1;
                }
            }
            else if (plotAreaType == PlotAreaType.XYPlotArea)
            {
                if (entry.Value != null && entry.Value.Count > 1)
                {
                    scatterAxisId = 1;
                }
            }
            else if (plotAreaType == PlotAreaType.RadarPlotArea)
            {
                if (entry.Value != null && entry.Value.Count > 1)
                {
                    radarAxisId = 1;
                }
            }
        }

        // The three checks are separate ifs; if more than one matches a series type, the later
        // assignment wins.
        foreach (SeriesCache series in seriesList)
        {
            if (IsCategoryType(series.SeriesType))
            {
                series.YAxisID = categoryAxisId;
            }

            if (IsScatterType(series.SeriesType))
            {
                series.YAxisID = scatterAxisId;
            }

            if (IsRadarType(series.SeriesType))
            {
                series.YAxisID = radarAxisId;
            }
        }
    }

    /// <summary>
    /// Category-style types for Y axis ids. The enum's default value is counted as one before the
    /// switch is reached.
    /// </summary>
    private bool IsCategoryType(SeriesType seriesType)
    {
        if (seriesType == default(SeriesType))
        {
            return true;
        }
        switch (seriesType)
        {
            case SeriesType.ClusteredBar:
            case SeriesType.StackedBar:
            case SeriesType.StackedBar100:
            case SeriesType.Line:
            case SeriesType.StackedLine:
            case SeriesType.StackedLine100:
            case SeriesType.Area:
            case SeriesType.StackedArea:
            case SeriesType.StackedArea100:
            case SeriesType.HLCStock:
            case SeriesType.OHLCStock:
            case SeriesType.VOHLCStock:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Scatter family for axis ids: scatter, scatter line, smooth line and bubble.
    /// </summary>
    private bool IsScatterType(SeriesType seriesType)
    {
        switch (seriesType)
        {
            case SeriesType.Scatter:
            case SeriesType.ScatterLine:
            case SeriesType.Bubble:
            case SeriesType.ScatterSmoothLine:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Radar family for axis ids: plain, marker and filled radar.
    /// </summary>
    private bool IsRadarType(SeriesType seriesType)
    {
        switch (seriesType)
        {
            case SeriesType.Radar:
            case SeriesType.RadarMaker:
            case SeriesType.FillRadar:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the Percent flag of the stacked bar, line or area series, stopping once one of them
    /// reports true. Example: [StackedBar with Percent false, Line, StackedArea with Percent true]
    /// gives true. Only these three stacked types are looked at.
    /// </summary>
    private bool HasPercentStacked(List<SeriesCache> seriesList)
    {
        bool percent = false;
        foreach (SeriesCache series in seriesList)
        {
            if (percent == true)
            {
                break;
            }

            if (series.SeriesType == SeriesType.StackedBar || series.SeriesType == SeriesType.StackedLine || series.SeriesType == SeriesType.StackedArea)
            {
                percent = series.Percent;
            }
        }

        return percent;
    }

    /// <summary>
    /// Adds this parent's axes under every plot area type it lists, so a parent with two types adds
    /// its axes under both keys. It returns without adding anything when the parent has no axes or
    /// no types.
    /// </summary>
    private void CollectAxes(au axisParent, Dictionary<PlotAreaType, List<ChartAxisInfo>> categoryAxes, Dictionary<PlotAreaType, List<ChartAxisInfo>> valueAxes, Dictionary<PlotAreaType, List<ChartAxisInfo>> seriesAxes)
    {
        if (axisParent == null || (axisParent.j() == null && axisParent.q() == null && axisParent.p() == null))
        {
            return;
        }

        if (axisParent.n() == null || axisParent.n().Count == 0)
        {
            return;
        }

        foreach (PlotAreaType plotAreaType in axisParent.n())
        {
            if (axisParent.j() != null)
            {
                AddAxis(plotAreaType, categoryAxes, axisParent.j());
            }

            if (axisParent.q() != null)
            {
                AddAxis(plotAreaType, valueAxes, axisParent.q());
            }

            // A series-axis entry is added when p() is non-null or i() is true, so the list may
            // hold null. ApplySeriesAxis handles a null entry by hiding the series axis.
            if (axisParent.p() != null || axisParent.i())
            {
                AddAxis(plotAreaType, seriesAxes, axisParent.p());
            }
        }
    }

    /// <summary>
    /// Creates the list for a type on first use. List order follows call order, which the Apply*
    /// methods treat as the axis index.
    /// </summary>
    private void AddAxis(PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes, ChartAxisInfo axis)
    {
        List<ChartAxisInfo> list;
        if (axes.ContainsKey(plotAreaType))
        {
            list = axes[plotAreaType];
            list.Add(axis);
        }
        else
        {
            List<ChartAxisInfo> newList = new List<ChartAxisInfo>();
            newList.Add(axis);
            axes.Add(plotAreaType, newList);
        }
    }

    /// <summary>
    /// Mirrors CollectAxes for the three title kinds; it returns early when the parent has no
    /// titles or no plot area types.
    /// </summary>
    private void CollectAxisTitles(au axisParent, Dictionary<PlotAreaType, List<ChartTextInfo>> categoryTitles, Dictionary<PlotAreaType, List<ChartTextInfo>> valueTitles, Dictionary<PlotAreaType, List<ChartTextInfo>> seriesTitles)
    {
        if (axisParent == null || (axisParent.m() == null && axisParent.o() == null && axisParent.l() == null))
        {
            return;
        }

        if (axisParent.n() == null || axisParent.n().Count == 0)
        {
            return;
        }

        foreach (PlotAreaType plotAreaType in axisParent.n())
        {
            AddAxisTitle(plotAreaType, categoryTitles, axisParent.m());
            AddAxisTitle(plotAreaType, valueTitles, axisParent.o());
            AddAxisTitle(plotAreaType, seriesTitles, axisParent.l());
        }
    }

    /// <summary>
    /// Null titles are dropped here, so the title lists never contain null.
    /// </summary>
    private void AddAxisTitle(PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartTextInfo>> titles, ChartTextInfo title)
    {
        if (title == null)
        {
            return;
        }

        if (titles.ContainsKey(plotAreaType))
        {
            List<ChartTextInfo> list = titles[plotAreaType];
            list.Add(title);
            return;
        }

        List<ChartTextInfo> newList = new List<ChartTextInfo>();
        newList.Add(title);
        titles.Add(plotAreaType, newList);
    }

    /// <summary>
    /// Returns null for a null or empty list. Otherwise each series goes into the list for its
    /// SeriesTypeIndex, keeping input order. Example: indexes [0, 1, 0] give {0: first and third,
    /// 1: second}.
    /// </summary>
    private Dictionary<int, List<SeriesCache>> GroupBySeriesTypeIndex(List<SeriesCache> seriesList)
    {
        if (seriesList == null || seriesList.Count == 0)
        {
            return null;
        }

        Dictionary<int, List<SeriesCache>> groups = new Dictionary<int, List<SeriesCache>>();
        foreach (SeriesCache series in seriesList)
        {
            if (groups.ContainsKey((int)series.SeriesTypeIndex))
            {
                groups[(int)series.SeriesTypeIndex].Add(series);
            }
            else
            {
                List<SeriesCache> group = new List<SeriesCache>();
                group.Add(series);
                groups.Add((int)series.SeriesTypeIndex, group);
            }
        }
        return groups;
    }

    /// <summary>
    /// For each group-level series in order, finds the group with the same SeriesTypeIndex and
    /// appends that group's merged series. Keys are unique, so each group-level series matches at
    /// most one group, and one with no match adds nothing.
    /// </summary>
    private List<SeriesCache> MergeSeriesGroups(Dictionary<int, List<SeriesCache>> groups, List<SeriesCache> groupSeriesList)
    {
        List<SeriesCache> result = new List<SeriesCache>();
        foreach (SeriesCache groupSeries in groupSeriesList)
        {
            foreach (KeyValuePair<int, List<SeriesCache>> group in groups)
            {
                if (groupSeries.SeriesTypeIndex == group.Key)
                {
                    List<SeriesCache> merged = MergeSeriesGroup(groupSeries, group.Value);
                    if (merged != null && merged.Count > 0)
                    {
                        result.AddRange(merged.ToArray());
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Applies one group's shared settings to its series. Pie series stay one entry each and take
    /// the group's explode. Stock and surface groups collapse into one new SeriesCache that carries
    /// every member through AddStockSeries. Other types stay one entry each. Returns null when the
    /// group-level series is null or the list is null or empty.
    /// </summary>
    private List<SeriesCache> MergeSeriesGroup(SeriesCache groupSeries, List<SeriesCache> seriesList)
    {
        if (groupSeries == null)
        {
            return null;
        }

        if (seriesList == null || seriesList.Count == 0)
        {
            return null;
        }

        SeriesCache stockSeries = null;
        SeriesCache surfaceSeries = null;
        List<SeriesCache> result = new List<SeriesCache>();
        int index = 0;
        while (index < seriesList.Count)
        {
            SeriesCache series = seriesList[index];

            if (groupSeries.SeriesType == SeriesType.Pie)
            {
                // series.a(groupSeries) runs on each member before the pie explode value is copied
                // over.
                series.a(groupSeries);
                series.SeriesPattern.PieExplode = (groupSeries.SeriesPattern.PieExplode);
                result.Add(series);
            }
            else if (groupSeries.SeriesType == SeriesType.HLCStock || groupSeries.SeriesType == SeriesType.OHLCStock || groupSeries.SeriesType == SeriesType.VOHLCStock)
            {
                // Any non-pie group clears edu, which later keeps b(reader) from naming the chart
                // after the first series.
                edu = false;
                // The collapsed entry is created and added to result once, on the first member;
                // later members only extend it through AddStockSeries.
                if (stockSeries == null)
                {
                    stockSeries = new SeriesCache();
                    stockSeries.a(groupSeries);
                    result.Add(stockSeries);
                }
                AddStockSeries(index, stockSeries, series);
            }
            else if (groupSeries.SeriesType == SeriesType.Surface || groupSeries.SeriesType == SeriesType.SurfaceWireFrame)
            {
                edu = false;
                if (surfaceSeries == null)
                {
                    surfaceSeries = new SeriesCache();
                    surfaceSeries.a(groupSeries);
                    result.Add(surfaceSeries);
                }
                AddStockSeries(index, surfaceSeries, series);
            }
            else
            {
                edu = false;
                series.a(groupSeries);

                // When the group varies colours and has several series of a multi-series type,
                // each series has vary-colours turned off, the same rule DisableVaryColors applies
                // on export.
                if (groupSeries.VaryColors && seriesList.Count > 1 && IsMultiSeriesType(series.SeriesType))
                {
                    series.VaryColors = false;
                }
                result.Add(series);
            }

            // Doughnut groups reach the general branch above. Only the last series keeps the
            // group's explode and earlier rings are cleared. Example: three series, so indexes 0
            // and 1 are cleared and index 2 takes the group value.
            if (groupSeries.SeriesType == SeriesType.Doughnut)
            {
                if (index == (seriesList.Count - 1))
                {
                    series.SeriesPattern.PieExplode = (groupSeries.SeriesPattern.PieExplode);
                }
                else
                {
                    ClearPieExplode(series);
                }
            }

            index++;
        }
        return result;
    }

    /// <summary>
    /// -1 is used for no explode, on the series pattern and on every per-point pattern when there
    /// are any.
    /// </summary>
    private void ClearPieExplode(SeriesCache series)
    {
        series.SeriesPattern.PieExplode = -1f;
        if (series.DataPointPattern != null)
        {
            foreach (KeyValuePair<int, Pattern> point in series.DataPointPattern)
            {
                point.Value.PieExplode = -1f;
            }
        }
    }

    /// <summary>
    /// Appends one stock or surface member under key index. When the target has no category reader
    /// and no category values yet, it takes the source's reader and values. Name, name reader,
    /// value list and value reader are then always added. Keys are loop positions from
    /// MergeSeriesGroup, so they are distinct within one call.
    /// </summary>
    private void AddStockSeries(int index, SeriesCache target, SeriesCache source)
    {
        if (target.CategoryReader != null)
        {
            target.StockSeriesName.Add(index, source.SeriesName);
            target.StockSeriesNameReader.Add(index, source.SeiresNameReader);
            target.StockValueList.Add(index, source.ValueList);
            target.StockValueReader.Add(index, source.ValueReader);
        }
        else
        {
            if (target.CategoryValueList == null || target.CategoryValueList.Count == 0)
            {
                target.CategoryReader = source.CategoryReader;
                target.CategoryValueList = source.CategoryValueList;
            }
            target.StockSeriesName.Add(index, source.SeriesName);
            target.StockSeriesNameReader.Add(index, source.SeiresNameReader);
            target.StockValueList.Add(index, source.ValueList);
            target.StockValueReader.Add(index, source.ValueReader);
        }

        // Label settings come only from the member at index 0; later members do not change them.
        if (index == 0)
        {
            target.ShowValuesOnLabels = source.ShowValuesOnLabels;
            target.ShowSeriesNameOnLabels = source.ShowSeriesNameOnLabels;
            target.ShowCatogryNameOnLabels = source.ShowCatogryNameOnLabels;
            target.ShowBubbleSize = source.ShowBubbleSize;
            target.LabelNumberFormat = source.LabelNumberFormat;
            target.LabelNumberFormatID = source.LabelNumberFormatID;
            target.LabelTextDirection = source.LabelTextDirection;
            target.LabelTextRotationAngle = source.LabelTextRotationAngle;
        }
    }

    /// <summary>
    /// Only host-control and picture-frame shapes add the chart and set its position; any other
    /// shape type leaves the chart unadded.
    /// </summary>
    private void ApplyShapePosition(IExcelChartReader reader, ExcelShape shape)
    {
        if (shape != null)
        {
            if (shape.Type == ShapeType.HOST_CONTROL || shape.Type == ShapeType.PICTURE_FRAME)
            {
                reader.ExcelAddChart(s(), t(), shape.Name, true);
                reader.ExcelSetChartPosAndSize(s(), t(), shape);
            }
        }
    }

    /// <summary>
    /// Adds the chart under n() and then places it. On a chart sheet, the lossless interface
    /// supplies the default anchor, in cells plus offsets when the reader also implements
    /// IExcelChartReader3. Without it, columns 0 to 7 and rows 0 to 17 are used. Embedded charts
    /// always get columns 2 to 8 and rows 2 to 15.
    /// </summary>
    private void ApplyDefaultChartPosition(IExcelChartReader reader, Chart chart)
    {
        reader.ExcelAddChart(s(), t(), n(), true);
        if (r() == ChartSheetType.ChartSheet)
        {
            IExcelLossless lossless = reader as IExcelLossless;
            if (lossless != null)
            {
                // The cell-and-offset anchor needs both interfaces. With only IExcelLossless, the
                // four-value default is used.
                if (lossless is IExcelLossless2 && reader is IExcelChartReader3)
                {
                    int leftColumn;
                    int rightColumn;
                    int topRow;
                    int bottomRow;
                    double leftOffset;
                    double rightOffset;
                    double topOffset;
                    double bottomOffset;
                    (lossless as IExcelLossless2).GetDefaultPositonAndSizeOfChart(out leftColumn, out rightColumn, out topRow, out bottomRow, out leftOffset, out rightOffset, out topOffset, out bottomOffset);
                    (reader as IExcelChartReader3).ExcelSetChartPosAndSize(s(), t(), leftColumn, rightColumn, topRow, bottomRow, leftOffset, rightOffset, topOffset, bottomOffset);
                }
                else
                {
                    double left;
                    double right;
                    double top;
                    double bottom;
                    lossless.GetDefaultPositonAndSizeOfChart(out left, out right, out top, out bottom);
                    reader.ExcelSetChartPosAndSize(s(), t(), left, right, top, bottom);
                }
            }
            else
            {
                // No lossless interface: fixed column and row range, with zero offsets when the
                // extended reader is present.
                if (reader is IExcelChartReader3)
                {
                    (reader as IExcelChartReader3).ExcelSetChartPosAndSize(s(), t(), 0, 7, 0, 17, 0, 0, 0, 0);
                }
                else
                {
                    reader.ExcelSetChartPosAndSize(s(), t(), 0, 7, 0, 17);
                }
            }
        }
        else
        {
            // Embedded chart: the fixed range is passed in the same order as leftColumn,
            // rightColumn, topRow and bottomRow in the call above.
            if (reader is IExcelChartReader3)
            {
                (reader as IExcelChartReader3).ExcelSetChartPosAndSize(s(), t(), 2, 8, 2, 15, 0, 0, 0, 0);
            }
            else
            {
                reader.ExcelSetChartPosAndSize(s(), t(), 2, 8, 2, 15);
            }
        }
    }

    /// <summary>
    /// fPlotVisOnly of 0 means hidden data is shown; mdBlank is passed through unchanged.
    /// WriteSheetProperties writes the inverse mapping.
    /// </summary>
    private void ApplySheetProperties(IExcelChartReader reader, ShtProps sheetProps)
    {
        if (sheetProps != null)
        {
            bool showHidden = (sheetProps.fPlotVisOnly == 0) ? true : false;
            short blankMode = sheetProps.mdBlank;
            reader.ExcelSetShowHiddenData(s(), t(), blankMode, showHidden);
        }
    }

    /// <summary>
    /// A frame reads itself first. Its pattern then supplies the border, sent only when set, and
    /// the fill, with a null fill replaced by white. Without a frame, an empty border and a new
    /// FillInfo are sent.
    /// </summary>
    private void ApplyChartFrame(IExcelChartReader reader, a9 frame)
    {
        Pattern pattern;
        if (frame != null)
        {
            frame.a(reader);
            pattern = frame.d();
            if (pattern.Border != null)
            {
                reader.ExcelSetChartBorder(s(), t(), pattern.Border, pattern.ShowShadow, pattern.ShowCornerRound);
            }

            if (pattern.Fill == null)
            {
                pattern.Fill = CreateDefaultFill();
            }

            reader.ExcelSetChartArea(s(), t(), pattern.Fill);
        }
        else
        {
            BorderLine border = CreateEmptyBorder();
            reader.ExcelSetChartBorder(s(), t(), border, false, false);
            reader.ExcelSetChartArea(s(), t(), new FillInfo());
        }
    }

    /// <summary>
    /// Turns the parsed plot-area layout, stored in 1/4000 units, into fractions of the chart. The
    /// label sizes of the value and category axes are taken off so that axis labels keep room.
    /// Defaults are 0.1, 0.1, 0.75 and 0.75, used when there is no layout or when a mode is not
    /// MDPARENT.
    /// </summary>
    private void ApplyPlotArea(IExcelChartReader reader, dg plotArea, bool is3D, PlotAreaType plotAreaType, ChartAxisInfo categoryAxis, ChartAxisInfo valueAxis)
    {
        float x = 0.1f;
        float y = 0.1f;
        float width = 0.75f;
        float height = 0.75f;

        if (plotArea.c() != null)
        {
            // The label width widens the left offset and narrows the width; the label height
            // narrows only the height.
            float labelWidth = GetValueLabelWidth(valueAxis);
            float labelHeight = GetLabelHeight(categoryAxis);
            ChartLayoutInfo position = plotArea.c();
            if (position.e() == PositionMode.MDPARENT)
            {
                // Example: d() of 200 and a label width of 21 give 221 / 4000 + 0.1 = 0.15525. The
                // result is capped at 1, and a negative result falls back to 0.1.
                x = Math.Min((position.d() + labelWidth) / 4000f + 0.1f, 1f);
                x = (x >= 0 ? x : 0.1f);
                // Vertical offset: g() / 4000 plus 0.05, so g() of 80 gives 0.07. It is capped at
                // 1, and a negative result falls back to 0.05.
                y = Math.Min((position.g()) / 4000f + 0.05f, 1f);
                y = (y >= 0 ? y : 0.05f);
            }

            if (position.h() == PositionMode.MDPARENT)
            {
                // Example: b() of 3400 and a label width of 21 give 3379 / 4000 × 0.85 ≈ 0.718.
                // Negative sizes become 0.05.
                width = Math.Min((position.b() - labelWidth) / 4000f * 0.85f, 1f);
                width = (width >= 0 ? width : 0.05f);
                height = Math.Min((position.i() - labelHeight) / 4000f * 0.85f, 1f);
                height = (height >= 0 ? height : 0.05f);
            }
        }

        bool autoLayout;
        if (plotArea != null)
        {
            // The reader gets b() as the auto-layout flag; without a plot area it gets false.
            autoLayout = plotArea.b();
        }
        else
        {
            autoLayout = false;
        }

        reader.ExcelSetPlotAreaLayout(s(), t(), new SDrawing.PointF(x, y), new SDrawing.SizeF(width, height), autoLayout, is3D, plotAreaType);
        // Border and fill are sent only for 2D charts; 3D plot areas get layout only.
        if (!is3D && plotArea != null)
        {
            if (plotArea.a() != null)
            {
                // A null border or fill in the pattern becomes a black 0.25 line or a white fill
                // before sending, and the pattern object itself is updated.
                if (plotArea.a().Border == null)
                {
                    plotArea.a().Border = CreateDefaultBorder();
                }

                if (plotArea.a().Fill == null)
                {
                    plotArea.a().Fill = CreateDefaultFill();
                }

                reader.ExcelSetPlotAreaBorder(s(), t(), plotArea.a().Border, plotArea.a().ShowShadow);
                reader.ExcelSetPlotAreaArea(s(), t(), plotArea.a().Fill);
            }
            else
            {
                // No pattern: no border line and no shading are sent explicitly, so the reader
                // does not keep a default.
                BorderLine border = new BorderLine();
                border.Style = LineStyle.None;
                reader.ExcelSetPlotAreaBorder(s(), t(), border, false);
                FillInfo fill = new FillInfo();
                fill.ShadingStyle = ShadingStyle.None;
                reader.ExcelSetPlotAreaArea(s(), t(), fill);
            }
        }
    }

    /// <summary>
    /// Black 0.25-wide line, the import default wherever a border is absent.
    /// </summary>
    private BorderLine CreateDefaultBorder()
    {
        return new BorderLine(SDrawing.Color.Black, 0.25f);
    }

    /// <summary>
    /// White fore colour, the import default wherever a fill is absent.
    /// </summary>
    private FillInfo CreateDefaultFill()
    {
        FillInfo fill = new FillInfo();
        fill.ForeColor = SDrawing.Color.White;
        return fill;
    }

    /// <summary>
    /// Each merged series is sent with true as the third argument; a null list sends nothing.
    /// </summary>
    private void ApplySeries(IExcelChartReader reader, List<SeriesCache> seriesList)
    {
        if (seriesList == null)
        {
            return;
        }
        foreach (SeriesCache series in seriesList)
        {
            reader.ExcelSetSeires(s(), t(), true, series);
        }
    }

    /// <summary>
    /// Sends the chart title. Its font comes from d() through GetFont, and the colour falls back to
    /// the text's own ejk() when the font table gives none.
    /// </summary>
    private void ApplyChartTitle(IExcelChartReader reader, ChartTextInfo title, Chart chart)
    {
        SDrawing.Color color = SDrawing.Color.Empty;
        SDrawing.Font font = null;
        font = GetFont((int)title.d(), out color);
        if (color.IsEmpty)
        {
            color = title.ejk();
        }

        Pattern pattern = title.w();
        // When v() is true, empty text is filled from eeb and an absent formula reader from eec;
        // b(reader) set both from the first series.
        if (string.IsNullOrEmpty(title.a()) && title.v())
        {
            title.b(eeb);
        }

        if (title.k() == null && title.v())
        {
            title.a(eec);
        }

        // Nothing is sent when neither title text nor a formula reader remains.
        if (string.IsNullOrEmpty(title.a()) && title.k() == null)
        {
            return;
        }

        // IExcelChartReader2 readers also receive l() and h() with the title.
        if (reader is IExcelChartReader2)
        {
            (reader as IExcelChartReader2).ExcelSetChartTitle(s(), t(), title.b(), title.k(), title.a(), font, color, title.l(), title.h());
        }
        else
        {
            reader.ExcelSetChartTitle(s(), t(), title.b(), title.k(), title.a(), font, color);
        }

        // A title pattern gets default border and fill when either is null; without a pattern, no
        // border and a default FillInfo are sent.
        if (pattern != null)
        {
            if (pattern.Border == null)
            {
                pattern.Border = CreateDefaultBorder();
            }

            if (pattern.Fill == null)
            {
                pattern.Fill = CreateDefaultFill();
            }

            reader.ExcelSetChartTitleBorder(s(), t(), pattern.Border, pattern.ShowShadow);
            reader.ExcelSetChartTitleArea(s(), t(), pattern.Fill);
        }
        else
        {
            BorderLine border = new BorderLine();
            border.Style = LineStyle.None;
            reader.ExcelSetChartTitleBorder(s(), t(), border, false);
            reader.ExcelSetChartTitleArea(s(), t(), new FillInfo());
        }

        // Location starts at 0.5, 0.02 and moves by the layout's d() and g() over 4000; size comes
        // from b() and i() over 4000. Example: d() 400 and g() 320 give (0.6, 0.1). Without a
        // layout, a 0.001 width and zero height are sent.
        float x = 0.5f;
        float y = 0.02f;
        SDrawing.PointF location = new SDrawing.PointF();
        SDrawing.SizeF size = new SDrawing.SizeF(0.001f, 0);
        if (title.t() != null)
        {
            x += title.t().d() / 4000f;
            y += title.t().g() / 4000f;
            size.Width = title.t().b() / 4000f;
            size.Height = title.t().i() / 4000f;
        }
        location = new SDrawing.PointF(x, y);
        reader.ExcelSetChartTitlePostion(s(), t(), location, size);
    }

    /// <summary>
    /// Width estimate for value labels. The digit count is the current-culture string length of the
    /// larger of k() and i(), at least 3, multiplied by one character's width. Example: 1250 gives
    /// 4 digits × 7 = 28 when no font resolves. It returns 0 when the axis or its s() is null.
    /// </summary>
    private float GetValueLabelWidth(ChartAxisInfo axis)
    {
        float width = 0;
        if (axis != null)
        {
            int digits = 3;
            double maximum = Math.Max(axis.k(), axis.i());
            if (maximum.ToString(System.Globalization.NumberFormatInfo.CurrentInfo).Length > digits)
            {
                digits = maximum.ToString(System.Globalization.NumberFormatInfo.CurrentInfo).Length;
            }

            if (axis.s() != null)
            {
                SDrawing.Font font = null;
                float charWidth;
                // A font is looked up only for a positive index. Otherwise the 7-unit default
                // character width is used.
                if (axis.s().f() > 0)
                {
                    SDrawing.Color color;
                    font = GetFont((int)(axis.s().f()), out color);
                }
                if (font != null)
                {
                    charWidth = GetCharWidth(font);
                }
                else
                {
                    charWidth = 7;
                }

                width = charWidth * digits;
            }
        }

        return width;
    }

    /// <summary>
    /// The height is the resolved font's Height, 25 when no font resolves, and 0 when there is no
    /// axis or s().
    /// </summary>
    private float GetLabelHeight(ChartAxisInfo axis)
    {
        float height = 0;
        if (axis != null)
        {
            if (axis.s() != null)
            {
                SDrawing.Font font = null;
                if (axis.s().f() > 0)
                {
                    SDrawing.Color color;
                    font = GetFont((int)(axis.s().f()), out color);
                }
                float fontHeight;
                if (font != null)
                    fontHeight = font.Height;
                else
                {
                    fontHeight = 25;
                }

                height = fontHeight;
            }
        }

        return height;
    }

    /// <summary>
    /// The 3D view is sent with true whenever it is present.
    /// </summary>
    private void Apply3DView(IExcelChartReader reader, View3DInfo view3D)
    {
        if (view3D != null)
        {
            reader.ExcelSetPlotArea3DView(s(), t(), true, view3D);
        }
    }

    /// <summary>
    /// Walls apply to 3D charts only. When the line's b() is true a black 0.25 border is sent,
    /// otherwise its own c(). Fill is white when m() is true, otherwise d() when present.
    /// </summary>
    private void ApplyWalls(IExcelChartReader reader, CategoryAxisInfo axis)
    {
        if (edx)
        {
            if (axis.l() != null)
            {
                if (axis.l().e() != null)
                {
                    c8 line = axis.l().e();
                    if (line.b())
                    {
                        reader.ExcelSetWallBorder(s(), t(), WallType.Walls, new BorderLine(SDrawing.Color.Black, 0.25f));
                    }
                    else
                    {
                        reader.ExcelSetWallBorder(s(), t(), WallType.Walls, line.c());
                    }
                }

                if (axis.l().m())
                {
                    reader.ExcelSetWallArea(s(), t(), WallType.Walls, new FillInfo(SDrawing.Color.White));
                }
                else if (axis.l().d() != null)
                {
                    reader.ExcelSetWallArea(s(), t(), WallType.Walls, axis.l().d());
                }
            }
        }
    }

    /// <summary>
    /// Floor follows the ApplyWalls pattern but reads the value axis's n(), with gray as the
    /// default fill.
    /// </summary>
    private void ApplyFloor(IExcelChartReader reader, ValueAxisInfo axis)
    {
        if (edx)
        {
            if (axis.n() != null)
            {
                if (axis.n().e() != null)
                {
                    c8 line = axis.n().e();
                    if (line.b())
                    {
                        reader.ExcelSetWallBorder(s(), t(), WallType.FloorWall, new BorderLine(SDrawing.Color.Black, 0.25f));
                    }
                    else
                    {
                        reader.ExcelSetWallBorder(s(), t(), WallType.FloorWall, line.c());
                    }
                }

                if (axis.n().m())
                {
                    reader.ExcelSetWallArea(s(), t(), WallType.FloorWall, new FillInfo(SDrawing.Color.Gray));
                }
                else if (axis.n().d() != null)
                {
                    reader.ExcelSetWallArea(s(), t(), WallType.FloorWall, axis.n().d());
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when b() is true. The font comes from d().d(). The position is always sent with
    /// LegendPosition.Right plus g(), and a null border or fill is replaced by a black hairline or
    /// a white fill.
    /// </summary>
    private void ApplyLegend(IExcelChartReader reader, c9 legend, Chart chart)
    {
        if (legend.b())
        {
            return;
        }

        SDrawing.Font font = null;
        SDrawing.Color color = SDrawing.Color.Empty;
        if (legend.d() != null)
        {
            font = GetFont((int)(legend.d().d()), out color);
        }
        if (color.IsEmpty)
        {
            color = legend.d().ejk();
        }

        if (font != null)
        {
            reader.ExcelSetLegendFont(s(), t(), font, color);
        }

        if (legend.f() != null)
        {
            SDrawing.PointF location = legend.f().f();
            SDrawing.SizeF size = legend.f().a();
            // When f().c() is true, legend.a(legend.c()) runs before the position is sent.
            if (legend.f().c())
            {
                legend.a(legend.c());
            }
            reader.ExcelSetLegendPosition(s(), t(), location, size, LegendPosition.Right, legend.g());
        }

        if (legend.e() != null)
        {
            if (legend.e().Border == null)
            {
                legend.e().Border = CreateDefaultBorder();
            }

            if (legend.e().Fill == null)
            {
                legend.e().Fill = CreateDefaultFill();
            }

            reader.ExcelSetLegendBorder(s(), t(), legend.e().Border, legend.e().ShowShadow);
            reader.ExcelSetLegendArea(s(), t(), legend.e().Fill);
        }
        else
        {
            // No pattern at all: default border and fill are sent. On export, CreateLegendPattern
            // fills the same gaps with empty values instead.
            reader.ExcelSetLegendBorder(s(), t(), CreateDefaultBorder(), false);
            reader.ExcelSetLegendArea(s(), t(), CreateDefaultFill());
        }
    }

    /// <summary>
    /// Applies the category-slot axes stored for the main plot area type. A type whose numeric
    /// value is 0 is skipped, as are empty maps.
    /// </summary>
    private void ApplyCategoryAxes(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes)
    {
        if (axes == null || axes.Count == 0)
        {
            return;
        }
        if ((int)plotAreaType == 0)
        {
            return;
        }

        foreach (var entry in axes)
        {
            if (plotAreaType == entry.Key)
            {
                // List position is passed on as the axis index, and ApplyCategoryAxis ignores
                // every index except 0.
                for (int axisIndex = 0; entry.Value != null && axisIndex < entry.Value.Count; axisIndex++)
                {
                    ChartAxisInfo axis = entry.Value[axisIndex];
                    if (axis != null && axis is CategoryAxisInfo)
                    {
                        CategoryAxisInfo categoryAxis = axis as CategoryAxisInfo;

                        // For radar with exactly two axes, the second axis's k() is ORed in
                        // through axis.a(axis.b() || ...), and its l().n() into the first axis's
                        // s() flag. Settings set on either axis are then carried by the first.
                        if (plotAreaType == PlotAreaType.RadarPlotArea)
                        {
                            if (entry.Value.Count == 2)
                            {
                                if (entry.Value[1] is CategoryAxisInfo)
                                {
                                    CategoryAxisInfo secondAxis = entry.Value[1] as CategoryAxisInfo;
                                    axis.a(axis.b() || secondAxis.k());
                                    if (axis.s() != null && secondAxis.l() != null)
                                    {
                                        axis.s().d(axis.s().n() || secondAxis.l().n());
                                    }
                                }
                            }
                        }

                        ApplyCategoryAxis(reader, plotAreaType, axisIndex, categoryAxis);
                        ApplyWalls(reader, categoryAxis);
                    }
                    else if (axis != null && axis is ValueAxisInfo)
                    {
                        ValueAxisInfo valueStyleAxis = axis as ValueAxisInfo;
                        ApplyValueAxis(reader, plotAreaType, AxisType.CategoryAxis, axisIndex, valueStyleAxis);
                        ApplyFloor(reader, valueStyleAxis);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends one category axis: creation, scale, number format, offset, cross settings, grid and
    /// rule lines, ticks, label font, and visibility last.
    /// </summary>
    private void ApplyCategoryAxis(IExcelChartReader reader, PlotAreaType plotAreaType, int axisIndex, CategoryAxisInfo axis)
    {
        // Only axis index 0 is applied; other indexes return at once.
        if (axis == null || axisIndex != 0)
        {
            return;
        }

        if (reader is IExcelChartReader2)
        {
            (reader as IExcelChartReader2).ExcelCreateXAxis(s(), t(), axisIndex, plotAreaType, axis.p(), axis.i(), axis.s(), axis.b());
        }
        else
        {
            reader.ExcelCreateXAxis(s(), t(), axisIndex, plotAreaType, axis.p());
        }

        reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, AxisType.CategoryAxis, axisIndex, axis.u(), axis.n(), axis.g(), axis.m());
        // A negative t() is replaced through c(0) before the format branch below.
        if (axis.t() < 0)
        {
            axis.c(0);
        }

        if (axis.t() >= 0)
        {
            // An empty format string is filled from the workbook table using t() as the format id.
            if (string.IsNullOrEmpty(axis.w()))
            {
                axis.a(GetNumberFormat((short)axis.t()));
            }

            if (reader is IExcelChartReader2)
            {
                (reader as IExcelChartReader2).ExcelSetAxisLabelFormat(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, true, (axis.t()), axis.w(), axis.s());
            }
            else
            {
                reader.ExcelSetAxisLabelFormat(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, true, (axis.t()), axis.w());
            }
        }

        // The offset is sent only on a Y plot area, and only when e() is positive and not 100.
        if (plotAreaType == PlotAreaType.YPlotArea && axis.e() > 0 && axis.e() != 100)
        {
            reader.ExcelSetAxisOffset(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, (axis.e()));
        }
        IExcelChart excelChart = reader as IExcelChart;

        // Cross-axis scale values are sent unless the reader is an IExcelChart without cross-axis
        // support.
        if (excelChart == null || excelChart.SupportCrossAxis())
        {
            reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, AxisType.CategoryAxis, axisIndex, axis.c(), axis.o(), axis.a(), axis.h(), axis.j(), axis.q(), axis.v(), axis.f());
        }

        if (axis.l() != null)
        {
            if (axis.l().a() != null)
            {
                c8 majorGridLine = axis.l().a();
                reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, majorGridLine.c(), majorGridLine.a());
            }
            else
            {
                // An absent major gridline is cleared explicitly, except on radar charts, where
                // the reader's setting is kept.
                if (plotAreaType != PlotAreaType.RadarPlotArea)
                {
                    reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, null, false);
                }
            }

            if (axis.l().l() != null)
            {
                c8 minorGridLine = axis.l().l();
                reader.ExcelSetAxisMinorGridLine(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, minorGridLine.c(), minorGridLine.a());
            }

            if (axis.l().h() != null)
            {
                c8 ruleLine = axis.l().h();
                reader.ExcelSetAxisRuleLine(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, ruleLine.c(), ruleLine.a());
            }

            reader.ExcelSetAxisTick(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, axis.l().i(), axis.l().j(), axis.l().n());
            SDrawing.Color color;
            // Label font and settings are sent only when a font resolves from f() or from the eed
            // fallback.
            SDrawing.Font font = GetFont((int)(axis.l().f()), out color);
            if (font != null)
            {
                if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelSetAxisLabels(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, font, axis.l().b(), axis.l().c(), axis.l().k());
                }
                else
                {
                    reader.ExcelSetAxisLabels(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, font, axis.l().b());
                }
            }
        }

        // Visibility is sent only to hide the axis; visible axes are left to the reader's default.
        if (!axis.k())
        {
            reader.ExcelSetAxisVisible(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, axis.k());
        }
    }

    /// <summary>
    /// Each title uses its own i() as the axis index, not its list position.
    /// </summary>
    private void ApplyCategoryAxisTitles(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartTextInfo>> titles)
    {
        if (titles == null || titles.Count == 0)
        {
            return;
        }
        if ((int)plotAreaType == 0)
        {
            return;
        }

        foreach (var entry in titles)
        {
            if (plotAreaType == entry.Key)
            {
                for (int index = 0; entry.Value != null && index < entry.Value.Count; index++)
                {
                    ChartTextInfo title = entry.Value[index];
                    ApplyCategoryAxisTitle(reader, plotAreaType, title.i(), title);
                }
            }
        }
    }

    /// <summary>
    /// Reader variants are tried in order: IExcelChartReader6, then 2, then 5, then the base
    /// interface. Only 6 and 5 receive position values from t(). A title with empty text is
    /// skipped.
    /// </summary>
    private void ApplyCategoryAxisTitle(IExcelChartReader reader, PlotAreaType plotAreaType, int axisIndex, ChartTextInfo title)
    {
        if (title != null)
        {
            SDrawing.Color color = SDrawing.Color.Empty;
            SDrawing.Font font = GetFont((int)title.d(), out color);
            if (color.IsEmpty)
            {
                color = title.ejk();
            }

            title.w();
            if (!string.IsNullOrEmpty(title.a()))
            {
                if (reader is IExcelChartReader6)
                {
                    (reader as IExcelChartReader6).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, title.a(), font, color, title.l(), title.h(), title.t().g(), title.t().d(), false, false);
                }
                else if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, title.a(), font, color, title.l(), title.h());
                }
                else if (reader is IExcelChartReader5)
                {
                    (reader as IExcelChartReader5).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, title.a(), font, color, title.t().g(), title.t().d(), false);
                }
                else
                    reader.ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, title.a(), font, color);
            }
        }
    }

    /// <summary>
    /// Applies the value axes stored for the main type in list order; there is no numeric-0 type
    /// check here.
    /// </summary>
    private void ApplyValueAxes(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes)
    {
        if (axes == null || axes.Count == 0)
        {
            return;
        }

        foreach (var entry in axes)
        {
            if (plotAreaType == entry.Key)
            {
                int axisIndex = 0;
                while (entry.Value != null && axisIndex < entry.Value.Count)
                {
                    ChartAxisInfo axis = entry.Value[axisIndex];
                    if (axis != null && axis is ValueAxisInfo)
                    {
                        ValueAxisInfo valueAxis = axis as ValueAxisInfo;
                        if (plotAreaType == PlotAreaType.YPlotArea)
                        {
                            // With percent-stacked primary series (edv), the first Y axis without
                            // a format id (v() == -1) gets format id 9; with percent-stacked
                            // secondary series (edw), any such Y axis does.
                            if (edv && axisIndex == 0 && valueAxis.v() == -1)
                            {
                                valueAxis.c(9);
                            }
                            else
                            {
                                if (edw && valueAxis.v() == -1)
                                {
                                    valueAxis.c(9);
                                }
                            }
                        }
                        ApplyValueAxis(reader, plotAreaType, AxisType.ValueAxis, axisIndex, valueAxis);
                        ApplyFloor(reader, valueAxis);
                    }
                    axisIndex++;
                }
                // Keys are unique, so the loop stops after the matching entry.
                break;
            }
        }
    }

    /// <summary>
    /// Creates a Y axis for AxisType.ValueAxis and an X axis otherwise, for value-style category
    /// axes. Two scale calls follow: the first with w(), p(), true and 1, the second with the full
    /// set of scale values.
    /// </summary>
    private void ApplyValueAxis(IExcelChartReader reader, PlotAreaType plotAreaType, AxisType axisType, int axisIndex, ValueAxisInfo axis)
    {
        if (axis != null)
        {
            if (axisType == AxisType.ValueAxis)
            {
                if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelCreateYAxis(s(), t(), axisIndex, plotAreaType, axis.r(), axis.i());
                }
                else
                {
                    reader.ExcelCreateYAxis(s(), t(), axisIndex, plotAreaType, axis.r());
                }
            }
            else
            {
                if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelCreateXAxis(s(), t(), axisIndex, plotAreaType, axis.r(), axis.i(), axis.u(), axis.b());
                }
                else
                {
                    reader.ExcelCreateXAxis(s(), t(), axisIndex, plotAreaType, axis.r());
                }
            }

            reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, axisType, axisIndex, axis.w(), axis.p(), true, 1);
            reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, axisType, axisIndex, axis.c(), axis.q(), axis.a(), axis.h(), axis.j(), axis.s(), axis.x(), axis.f());
            // For axes that are not value axes, a negative v() becomes 0 so a format is always
            // sent; value axes keep -1 and skip formatting.
            if (axis.v() < 0 && axisType != AxisType.ValueAxis)
            {
                axis.c(0);
            }

            if (axis.v() >= 0)
            {
                if (string.IsNullOrEmpty(axis.y()))
                {
                    axis.a(GetNumberFormat((short)axis.v()));
                }

                if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelSetAxisLabelFormat(s(), t(), plotAreaType, axisType, axisIndex, true, axis.v(), axis.y(), axis.u());
                }
                else
                {
                    reader.ExcelSetAxisLabelFormat(s(), t(), plotAreaType, axisType, axisIndex, true, axis.v(), axis.y());
                }
            }
            // The Y-axis scale call is made only when m() is true or l() differs from 1.
            if (axis.m() || axis.l() != 1d)
            {
                reader.ExcelSetYAxisScale(s(), t(), plotAreaType, axisType, axisIndex, axis.m(), axis.e(), axis.l());
            }
            if (axis.n() != null)
            {
                if (axis.n().a() != null)
                {
                    c8 majorGridLine = axis.n().a();
                    reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, axisType, axisIndex, majorGridLine.c(), majorGridLine.a());
                }
                else
                {
                    // An absent major gridline is cleared for every plot type here, unlike the
                    // category path, which spares radar.
                    reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, axisType, axisIndex, null, false);
                }

                if (axis.n().l() != null)
                {
                    c8 minorGridLine = axis.n().l();
                    reader.ExcelSetAxisMinorGridLine(s(), t(), plotAreaType, axisType, axisIndex, minorGridLine.c(), minorGridLine.a());
                }

                if (axis.n().h() != null)
                {
                    c8 ruleLine = axis.n().h();
                    reader.ExcelSetAxisRuleLine(s(), t(), plotAreaType, axisType, axisIndex, ruleLine.c(), ruleLine.a());
                }

                reader.ExcelSetAxisTick(s(), t(), plotAreaType, axisType, axisIndex, axis.n().i(), axis.n().j(), axis.n().n());
                SDrawing.Color color;
                SDrawing.Font font = GetFont((int)axis.n().f(), out color);
                if (font != null)
                {
                    if (reader is IExcelChartReader2)
                    {
                        (reader as IExcelChartReader2).ExcelSetAxisLabels(s(), t(), plotAreaType, axisType, axisIndex, font, axis.n().b(), axis.n().c(), axis.n().k());
                    }
                    else
                    {
                        reader.ExcelSetAxisLabels(s(), t(), plotAreaType, axisType, axisIndex, font, axis.n().b());
                    }
                }
            }

            if (!axis.k())
            {
                reader.ExcelSetAxisVisible(s(), t(), plotAreaType, axisType, axisIndex, axis.k());
            }
        }
    }

    /// <summary>
    /// Same flow as ApplyCategoryAxisTitles for value titles, stopping after the matching type.
    /// </summary>
    private void ApplyValueAxisTitles(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartTextInfo>> titles)
    {
        if (titles == null || titles.Count == 0)
        {
            return;
        }
        if ((int)plotAreaType == 0)
        {
            return;
        }

        foreach (var entry in titles)
        {
            if (plotAreaType == entry.Key)
            {
                int index = 0;
                while (entry.Value != null && index < entry.Value.Count)
                {
                    ChartTextInfo title = entry.Value[index];
                    ApplyValueAxisTitle(reader, plotAreaType, title.i(), title);
                    index++;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Same reader order and empty-text skip as ApplyCategoryAxisTitle, with AxisType.ValueAxis.
    /// </summary>
    private void ApplyValueAxisTitle(IExcelChartReader reader, PlotAreaType plotAreaType, int axisIndex, ChartTextInfo title)
    {
        if (title != null)
        {
            SDrawing.Color color = SDrawing.Color.Empty;
            SDrawing.Font font = null;
            font = GetFont((int)title.d(), out color);
            if (color.IsEmpty)
            {
                color = title.ejk();
            }

            title.w();
            if (!string.IsNullOrEmpty(title.a()))
            {
                if (reader is IExcelChartReader6)
                {
                    (reader as IExcelChartReader6).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, title.a(), font, color, title.l(), title.h(), title.t().d(), title.t().g(), false, false);
                }
                else
                {
                    if (reader is IExcelChartReader2)
                    {
                        (reader as IExcelChartReader2).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, title.a(), font, color, title.l(), title.h());
                    }
                    else if (reader is IExcelChartReader5)
                    {
                        (reader as IExcelChartReader5).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, title.a(), font, color, title.t().d(), title.t().g(), false);
                    }
                    else
                        reader.ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, title.a(), font, color);
                }
            }
        }
    }

    /// <summary>
    /// Each entry is cast to SeriesAxisInfo. Nulls, which CollectAxes adds when p() was null but
    /// i() true, reach ApplySeriesAxis as null.
    /// </summary>
    private void ApplySeriesAxes(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartAxisInfo>> axes)
    {
        if (axes == null || axes.Count == 0)
        {
            return;
        }

        if ((int)plotAreaType == 0)
        {
            return;
        }

        foreach (var entry in axes)
        {
            if (plotAreaType == entry.Key)
            {
                for (int index = 0; index < entry.Value.Count; index++)
                {
                    SeriesAxisInfo seriesAxis = entry.Value[index] as SeriesAxisInfo;
                    ApplySeriesAxis(reader, plotAreaType, seriesAxis);
                }
                break;
            }
        }
    }

    /// <summary>
    /// The series axis is always index 0. A null axis clears the major gridline and hides the axis.
    /// </summary>
    private void ApplySeriesAxis(IExcelChartReader reader, PlotAreaType plotAreaType, SeriesAxisInfo axis)
    {
        if (axis != null)
        {
            reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, AxisType.SeriesAxis, 0, axis.m(), axis.d(), axis.f(), axis.l());
            reader.ExcelSetAxisScale(s(), (int)t(), plotAreaType, AxisType.SeriesAxis, 0, axis.c(), axis.n(), axis.a(), axis.g(), axis.i(), axis.p(), axis.t(), axis.e());
            // A format is sent only for a non-negative s(); an empty string is filled from the
            // workbook table first.
            if (axis.s() >= 0)
            {
                if (string.IsNullOrEmpty(axis.u()))
                {
                    axis.a(GetNumberFormat((short)axis.s()));
                }

                reader.ExcelSetAxisLabelFormat(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, true, axis.s(), axis.u());
            }

            if (axis.k() != null)
            {
                if (axis.k().a() != null)
                {
                    c8 majorGridLine = axis.k().a();
                    reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, majorGridLine.c(), majorGridLine.a());
                }
                else
                {
                    reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, null, false);
                }
                if (axis.k().l() != null)
                {
                    c8 minorGridLine = axis.k().l();
                    reader.ExcelSetAxisMinorGridLine(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, minorGridLine.c(), minorGridLine.a());
                }

                if (axis.k().h() != null)
                {
                    c8 ruleLine = axis.k().h();
                    reader.ExcelSetAxisRuleLine(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, ruleLine.c(), ruleLine.a());
                }

                reader.ExcelSetAxisTick(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, axis.k().i(), axis.k().j(), axis.k().n());
                SDrawing.Color color;
                SDrawing.Font font = GetFont((int)axis.k().f(), out color);
                if (font != null)
                {
                    if (reader is IExcelChartReader2)
                    {
                        (reader as IExcelChartReader2).ExcelSetAxisLabels(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, font, axis.k().b(), axis.k().c(), axis.k().k());
                    }
                    else
                    {
                        reader.ExcelSetAxisLabels(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, font, axis.k().b());
                    }
                }
            }

            // Visibility is sent only when j() is false, which hides the axis.
            if (!axis.j())
            {
                reader.ExcelSetAxisVisible(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, axis.j());
            }
        }
        else
        {
            reader.ExcelSetAxisMajorGridLine(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, null, false);
            reader.ExcelSetAxisVisible(s(), t(), plotAreaType, AxisType.SeriesAxis, 0, false);
        }
    }

    /// <summary>
    /// Applies series-axis titles for the main type; each title's i() is its axis index.
    /// </summary>
    private void ApplySeriesAxisTitles(IExcelChartReader reader, PlotAreaType plotAreaType, Dictionary<PlotAreaType, List<ChartTextInfo>> titles)
    {
        if (titles == null || titles.Count == 0)
        {
            return;
        }
        if ((int)plotAreaType == 0)
        {
            return;
        }

        foreach (var entry in titles)
        {
            if (plotAreaType == entry.Key)
            {
                int index = 0;
                while (entry.Value != null && index < entry.Value.Count)
                {
                    ChartTextInfo title = entry.Value[index];
                    ApplySeriesAxisTitle(reader, plotAreaType, title.i(), title);
                    index++;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Only IExcelChartReader2 and the base interface are used for series titles; no position is
    /// sent.
    /// </summary>
    private void ApplySeriesAxisTitle(IExcelChartReader reader, PlotAreaType plotAreaType, int axisIndex, ChartTextInfo title)
    {
        if (title != null)
        {
            SDrawing.Color color = SDrawing.Color.Empty;
            SDrawing.Font font = null;
            font = GetFont((int)title.d(), out color);
            if (color.IsEmpty)
            {
                color = title.ejk();
            }

            title.w();
            if (!string.IsNullOrEmpty(title.a()))
            {
                if (reader is IExcelChartReader2)
                {
                    (reader as IExcelChartReader2).ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.SeriesAxis, axisIndex, title.a(), font, color, title.l(), title.h());
                }
                else
                {
                    reader.ExcelSetAxisTitle(s(), t(), plotAreaType, AxisType.SeriesAxis, axisIndex, title.a(), font, color);
                }
            }
        }
    }

    /// <summary>
    /// Builds the record list in the order a(records, start) reads it: CHART, BEGIN, SCL,
    /// PLOTGROWTH, FRAME, SERIES, SHTPROPS, DEFAULTTEXT, AXESUSED, AXISPARENT, the title TEXT,
    /// data-label TEXTs and END. ReadChartInfo has to run first because edx shapes the plot area
    /// and axis parents. CollectSeries has to run before WriteAxesUsed and WriteAxisParents, which
    /// read eee, eea and the grouped series.
    /// </summary>
    public override void t(IExcelChartWriter writer)
    {
        ReadChartInfo(writer);
        WriteChartRecord(writer);

        f().Add(base.a(new Begin()));
        WriteScale(writer);
        WritePlotGrowth(writer);
        WriteFrame(writer);
        List<SeriesCache> primarySeries, secondarySeries;
        CollectSeries(writer, out primarySeries, out secondarySeries);
        WriteSheetProperties(writer);
        WriteDefaultTexts(writer);
        WriteAxesUsed(writer);
        WriteAxisParents(writer, primarySeries, secondarySeries);
        WriteExtraRecords(writer);
        WriteChartTitle(writer);
        // Data labels are written only for IExcelChartWriter2 writers.
        if (writer is IExcelChartWriter2)
        {
            WriteDataLabels(writer);
        }

        f().Add(base.a(new End()));
    }

    /// <summary>
    /// Writes one text record per label. Label fields are filled only when the writer is not an
    /// IExcelChart or supports cross axes; the record then reads the series through text.a(writer,
    /// series).
    /// </summary>
    private void WriteDataLabelText(IExcelChartWriter writer, SeriesCache series, int seriesIndex)
    {
        ar text = new ar(this);
        ChartTextInfo label = new ChartTextInfo();
        IExcelChart excelChart = writer as IExcelChart;
        if (excelChart == null || excelChart.SupportCrossAxis())
        {
            label.a(series.LabelTextDirection);
            label.a(series.LabelTextRotationAngle);
            label.b(series.LabelNumberFormatID);
            label.ejk(series.LabelNumberFormat);

            label.a(LinkObject.SeriesOrDataPoints);
            // The series index is cast to ushort; the 65535 passed next is the value import looks
            // for on series label texts.
            label.b((ushort)seriesIndex);
            label.a((ushort)65535);
            label.e(series.ShowCatogryNameOnLabels);
            label.ejk(series.ShowValuesOnLabels);
            label.a(series.ShowSeriesNameOnLabels);
        }
        text.a(label);
        text.a(writer, series);
        f().Add(text);
    }

    /// <summary>
    /// edx changes only when the writer reports chart info; otherwise it keeps its current value.
    /// </summary>
    private void ReadChartInfo(IExcelChartWriter writer)
    {
        bool is3D;
        if (writer.ExcelGetChartInfo(s(), t(), out is3D))
        {
            edx = is3D;
        }
    }

    /// <summary>
    /// The chart size is stored through FixedPointConverter.ToFixed. An empty size writes dx 0 and
    /// dy 2.
    /// </summary>
    private void WriteChartRecord(IExcelChartWriter writer)
    {
        SDrawing.PointF location;
        SDrawing.SizeF size;
        writer.ExcelGetChartSize(s(), t(), out location, out size);
        Chart chart = new Chart();
        if (!(size.IsEmpty))
        {
            chart.dx = FixedPointConverter.ToFixed(size.Width);
            chart.dy = FixedPointConverter.ToFixed(size.Height);
        }
        else
        {
            chart.dx = 0;
            chart.dy = 2;
        }
        f().Add(base.a(chart));
    }

    /// <summary>
    /// Turns a zoom factor into a numerator over 10, 100 or 1000. The denominator grows while the
    /// scaled zoom has a positive remainder after Math.Round. Example: 1.25 × 10 = 12.5 rounds to
    /// 12, which leaves 0.5, so the denominator goes to 100; 125 is whole, giving 125/100. No SCL
    /// is written when the writer reports no zoom.
    /// </summary>
    private void WriteScale(IExcelChartWriter writer)
    {
        float zoom = 0;
        short numerator = 0;
        short denominator = 10;
        if (writer.BiffWrite.ExcelGetZoom(s(), ref zoom))
        {
            while (denominator < 1000)
            {
                if (((zoom * denominator) - Math.Round((zoom * denominator))) > 0)
                {
                    denominator = (short)(denominator * 10);
                }
                else
                {
                    break;
                }
            }

            // Convert.ToInt16 rounds the scaled value to the nearest integer and throws if it is
            // outside the short range.
            numerator = Convert.ToInt16((zoom * denominator), System.Globalization.CultureInfo.InvariantCulture);
            Scl scale = new Scl();
            scale.nscl = numerator;
            scale.dscl = denominator;
            f().Add(base.a(scale));
        }
    }

    /// <summary>
    /// Plot growth is always written with both values at 65536, whatever the writer reports.
    /// </summary>
    private void WritePlotGrowth(IExcelChartWriter writer)
    {
        PlotGrowth plotGrowth = new PlotGrowth();
        plotGrowth.dxPlotGrowth = 65536;
        plotGrowth.dyPlotGrowth = 65536;
        f().Add(base.a(plotGrowth));
    }

    /// <summary>
    /// The frame is filled from the writer, then set to automatic position without automatic size
    /// before it writes itself and is added.
    /// </summary>
    private void WriteFrame(IExcelChartWriter writer)
    {
        a9 frame = new a9(this);
        FillFrame(writer, frame);
        frame.d().AutoPosition = true;
        frame.d().AutoSize = false;
        frame.b(writer);
        f().Add(frame);
    }

    /// <summary>
    /// The border and its shadow and corner flags are taken only when the writer returns true; the
    /// fill only when it is non-null.
    /// </summary>
    private void FillFrame(IExcelChartWriter writer, a9 frame)
    {
        BorderLine border;
        bool showShadow, showCornerRound;
        if (writer.ExcelGetChartBorder(s(), t(), out border, out showShadow, out showCornerRound))
        {
            frame.d().Border = border;
            frame.d().ShowShadow = showShadow;
            frame.d().ShowCornerRound = showCornerRound;
        }

        FillInfo fill;
        writer.ExcelGetChartArea(s(), t(), out fill);
        if (fill != null)
        {
            frame.d().Fill = fill;
        }
    }

    /// <summary>
    /// Rebuilds edo from the writer's primary then secondary series. It gives each series its
    /// type-group index, fills primaryGroups and secondaryGroups with one group-level series per
    /// type, writes the SERIES records, and adds a default series when the chart has none.
    /// Secondary type indexes continue after the primary ones.
    /// </summary>
    private void CollectSeries(IExcelChartWriter writer, out List<SeriesCache> primaryGroups, out List<SeriesCache> secondaryGroups)
    {
        edo = new List<SeriesCache>();
        primaryGroups = new List<SeriesCache>();
        secondaryGroups = new List<SeriesCache>();
        List<SeriesCache> primarySeries = new List<SeriesCache>();
        List<SeriesCache> secondarySeries = new List<SeriesCache>();
        writer.ExcelGetSeries(s(), t(), true, primarySeries, secondarySeries);

        // eef is read here. AddSeriesGroups, the choice of plot area type and the axis parents all
        // depend on it.
        writer.ExcelGetPlotAreaTypes(s(), t(), out eef);
        if (primarySeries.Count > 0)
        {
            // Indexes are renumbered across both lists only when both are non-empty: primary 0 to
            // n-1, secondary n onward. Otherwise the writer's SeriesIndex values stay.
            if (secondarySeries.Count > 0)
            {
                AssignSeriesIndexes(primarySeries, secondarySeries);
            }
        }

        int typeIndex = 0;
        if (primarySeries.Count > 0)
        {
            Dictionary<SeriesType, List<SeriesCache>> groups = GroupBySeriesType(primarySeries);
            AddSeriesGroups(typeIndex, primaryGroups, groups);
            // Example: primary groups ClusteredBar and Line take type indexes 0 and 1, and the
            // first secondary group starts at 2.
            typeIndex += groups.Count;
            edo.AddRange(primarySeries.ToArray());
        }

        if (secondarySeries.Count > 0)
        {
            Dictionary<SeriesType, List<SeriesCache>> groups = GroupBySeriesType(secondarySeries);
            AddSeriesGroups(typeIndex, secondaryGroups, groups);
            edo.AddRange(secondarySeries.ToArray());
        }

        // Records and stored data come from edo before the default series is added, so that
        // default series never gets a SERIES record.
        WriteSeries(writer);

        // An empty chart gets one ClusteredBar series with GapWidth 1.5. It feeds the fallback
        // axis parent and a data label, so the written chart is still complete.
        if (edo.Count == 0)
        {
            SeriesCache defaultSeries = new SeriesCache();
            defaultSeries.SeriesType = SeriesType.ClusteredBar;
            defaultSeries.GapWidth = 1.5f;
            defaultSeries.YAxisID = 0;
            defaultSeries.Vertical = true;
            defaultSeries.SeriesTypeIndex = 0;
            edo.Add(defaultSeries);
        }
    }

    /// <summary>
    /// Numbers all primary series first, then continues with the secondary ones. Example: three
    /// primary series get 0 to 2, and two secondary series get 3 and 4.
    /// </summary>
    private void AssignSeriesIndexes(List<SeriesCache> primarySeries, List<SeriesCache> secondarySeries)
    {
        int index = 0;

        foreach (SeriesCache series in primarySeries)
        {
            series.SeriesIndex = index;
            index++;
        }

        foreach (SeriesCache series in secondarySeries)
        {
            series.SeriesIndex = index;
            index++;
        }
    }

    /// <summary>
    /// Returns null for an empty list; otherwise series are grouped by SeriesType. Any non-pie
    /// series clears edu, which WriteChartTitle reads afterwards.
    /// </summary>
    private Dictionary<SeriesType, List<SeriesCache>> GroupBySeriesType(List<SeriesCache> seriesList)
    {
        Dictionary<SeriesType, List<SeriesCache>> groups = null;
        if (seriesList != null && seriesList.Count > 0)
        {
            groups = new Dictionary<SeriesType, List<SeriesCache>>();
            foreach (SeriesCache series in seriesList)
            {
                if (series.SeriesType != SeriesType.Pie)
                {
                    edu = false;
                }

                if (groups.ContainsKey(series.SeriesType))
                {
                    groups[series.SeriesType].Add(series);
                }
                else
                {
                    List<SeriesCache> group = new List<SeriesCache>();
                    group.Add(series);
                    groups.Add(series.SeriesType, group);
                }
            }
        }

        return groups;
    }

    /// <summary>
    /// Walks the type groups, stamps every series with the group's SeriesTypeIndex, and picks the
    /// first series of each group as its representative. The parameter typeIndex is a copy, so the
    /// caller advances its own offset by the group count.
    /// </summary>
    private void AddSeriesGroups(int typeIndex, List<SeriesCache> groupList, Dictionary<SeriesType, List<SeriesCache>> groups)
    {
        if (groups != null && groupList != null)
        {
            foreach (KeyValuePair<SeriesType, List<SeriesCache>> group in groups)
            {
                bool isFirst = true;
                // edt is overwritten for each group, leaving the last group's type for
                // CreateCategoryAxis.
                edt = group.Key;
                List<SeriesCache> seriesList = group.Value;
                DisableVaryColors(edt, seriesList);
                foreach (SeriesCache series in seriesList)
                {
                    series.SeriesTypeIndex = (short)typeIndex;
                    // The first series represents its group. It goes to eee instead of groupList
                    // when it is pie or doughnut in a chart with an axis plot area, or radar in a
                    // chart with a cartesian plot area.
                    if (isFirst)
                    {
                        isFirst = false;
                        if (HasAxisPlotArea())
                        {
                            if (group.Key == SeriesType.Pie || group.Key == SeriesType.Doughnut)
                            {
                                AddSecondarySeries(series);
                                continue;
                            }
                        }
                        if (HasCartesianPlotArea())
                        {
                            if (group.Key == SeriesType.Radar || group.Key == SeriesType.RadarMaker || group.Key == SeriesType.FillRadar)
                            {
                                AddSecondarySeries(series);
                                continue;
                            }
                        }
                        groupList.Add(series);
                    }
                }
                // Each group uses the next type index, matching the index the import side groups
                // by.
                typeIndex++;
            }
        }
    }

    /// <summary>
    /// With more than one series of a multi-series type, every series has vary-colours turned off.
    /// </summary>
    private void DisableVaryColors(SeriesType seriesType, List<SeriesCache> seriesList)
    {
        if (seriesList == null || seriesList.Count == 0)
        {
            return;
        }

        int count = seriesList.Count;
        bool isMultiSeries = IsMultiSeriesType(seriesType);
        if (isMultiSeries && count > 1)
        {
            foreach (SeriesCache series in seriesList)
            {
                series.VaryColors = false;
            }
        }
    }

    /// <summary>
    /// Types that may hold several series; the enum's default value counts as one.
    /// </summary>
    private bool IsMultiSeriesType(SeriesType seriesType)
    {
        if (seriesType == default(SeriesType))
        {
            return true;
        }
        switch (seriesType)
        {
            case SeriesType.ClusteredBar:
            case SeriesType.StackedBar:
            case SeriesType.StackedBar100:
            case SeriesType.Line:
            case SeriesType.StackedLine:
            case SeriesType.StackedLine100:
            case SeriesType.Scatter:
            case SeriesType.ScatterLine:
            case SeriesType.ScatterSmoothLine:
            case SeriesType.Bubble:
            case SeriesType.Radar:
            case SeriesType.RadarMaker:
            case SeriesType.FillRadar:
                return true;
        }
        return false;
    }

    /// <summary>
    /// An axis plot area includes radar; HasCartesianPlotArea excludes it, so radar series are
    /// diverted only beside a cartesian type.
    /// </summary>
    private bool HasAxisPlotArea()
    {
        if (eef == null || eef.Count == 0)
        {
            return false;
        }

        if (eef.Contains(PlotAreaType.XYZPlotArea) || eef.Contains(PlotAreaType.YPlotArea) || eef.Contains(PlotAreaType.XYPlotArea) || eef.Contains(PlotAreaType.RadarPlotArea))
        {
            return true;
        }

        return false;
    }

    private bool HasCartesianPlotArea()
    {
        if (eef == null || eef.Count == 0)
        {
            return false;
        }

        if (eef.Contains(PlotAreaType.XYZPlotArea) || eef.Contains(PlotAreaType.YPlotArea) || eef.Contains(PlotAreaType.XYPlotArea))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Creates eee on first use. A non-empty eee makes WriteAxesUsed report two axes and adds a
    /// second axis parent.
    /// </summary>
    private void AddSecondarySeries(SeriesCache series)
    {
        if (eee == null)
        {
            eee = new List<SeriesCache>();
        }
        eee.Add(series);
    }

    /// <summary>
    /// Writes one SERIES record per entry of edo and stores its in-memory data in the shared
    /// dictionaries, with the stock layout for stock types.
    /// </summary>
    private void WriteSeries(IExcelChartWriter writer)
    {
        if (edo != null)
        {
            foreach (SeriesCache series in edo)
            {
                c2 seriesRecord = new c2(this);
                seriesRecord.a(series);
                seriesRecord.b(writer);
                f().Add(seriesRecord);
                if (series.SeriesType == SeriesType.HLCStock || series.SeriesType == SeriesType.OHLCStock || series.SeriesType == SeriesType.VOHLCStock)
                {
                    StoreStockSeriesData(series);
                }
                else
                {
                    StoreSeriesData(series);
                }
            }
        }
    }

    /// <summary>
    /// For stock series without a category reader, the category list is repeated under SeriesIndex
    /// plus each stock slot. Each non-empty value list is stored under SeriesIndex plus its slot.
    /// Example: SeriesIndex 2 with four value lists gives keys 2 to 5. Indexer assignment
    /// overwrites existing keys.
    /// </summary>
    private void StoreStockSeriesData(SeriesCache series)
    {
        if (series != null)
        {
            if (series.CategoryReader == null)
            {
                if (series.CategoryValueList != null && series.CategoryValueList.Count > 0)
                {
                    int stockCount = GetStockValueCount(series.StockValueList, series.StockValueReader);
                    for (int index = 0; index < stockCount; index++)
                    {
                        l()[series.SeriesIndex + index] = series.CategoryValueList;
                    }
                }
            }

            if (series.StockValueList != null && series.StockValueList.Count > 0)
            {
                int stockCount = GetStockValueCount(series.StockValueList, series.StockValueReader);
                for (int index = 0; index < stockCount; index++)
                {
                    List<double> values;
                    bool found = series.StockValueList.TryGetValue(index, out values);
                    if (found)
                    {
                        if (values != null && values.Count > 0)
                        {
                            k()[series.SeriesIndex + index] = values;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Slot count is the larger of the list and reader counts, treating null dictionaries as empty.
    /// Example: 4 lists and 0 readers give 4.
    /// </summary>
    private int GetStockValueCount(Dictionary<int, List<double>> valueLists, Dictionary<int, BinaryReader> valueReaders)
    {
        int listCount = (valueLists != null) ? valueLists.Count : 0;
        int readerCount = (valueReaders != null) ? valueReaders.Count : 0;
        if (listCount != readerCount)
        {
            return Math.Max(listCount, readerCount);
        }
        else
        {
            return listCount;
        }
    }

    /// <summary>
    /// Stores only in-memory lists, and only when the matching reader is null. String categories
    /// take precedence over numeric ones.
    /// </summary>
    private void StoreSeriesData(SeriesCache series)
    {
        if (series != null)
        {
            if (series.ValueReader == null)
            {
                if (series.ValueList != null && series.ValueList.Count > 0)
                {
                    k()[series.SeriesIndex] = series.ValueList;
                }
            }
            if (series.CategoryReader == null)
            {
                if (series.CategoryValueList != null && series.CategoryValueList.Count > 0)
                {
                    l()[series.SeriesIndex] = series.CategoryValueList;
                }
                else if (series.CategoryDoubleList != null && series.CategoryDoubleList.Count > 0)
                {
                    y()[series.SeriesIndex] = series.CategoryDoubleList;
                }
            }
            if (series.BubbleReader == null)
            {
                if (series.BubbleList != null && series.BubbleList.Count > 0)
                {
                    q()[series.SeriesIndex] = series.BubbleList;
                }
            }
        }
    }

    /// <summary>
    /// Three flags are fixed at 1. fPlotVisOnly is 0 when hidden data is shown, the inverse of
    /// ApplySheetProperties. The blank mode is narrowed from short to byte.
    /// </summary>
    private void WriteSheetProperties(IExcelChartWriter writer)
    {
        ShtProps sheetProps = new ShtProps();
        bool showHidden;
        short blankMode;
        writer.ExcelGetShowHiddenData(s(), t(), out showHidden, out blankMode);
        sheetProps.fManSerAlloc = 1;
        sheetProps.fPlotVisOnly = (showHidden) ? (byte)0 : (byte)1;
        sheetProps.fManPlotArea = 1;
        sheetProps.fAlwaysAutoPlotArea = 1;
        sheetProps.mdBlank = (byte)blankMode;
        f().Add(base.a(sheetProps));
    }

    /// <summary>
    /// Writes exactly two default-text records, built with a(2) and a(3).
    /// </summary>
    private void WriteDefaultTexts(IExcelChartWriter writer)
    {
        blz defaultText = null;
        int index = 0;

        while (index < 2)
        {
            defaultText = new blz(this);
            defaultText.a(2 + index);
            defaultText.b(writer);
            f().Add(defaultText);
            index++;
        }
    }

    /// <summary>
    /// cAxes is 2 when the writer shows a second axis or when series were diverted to eee, and 1
    /// otherwise; import reads 2 back as eea.
    /// </summary>
    private void WriteAxesUsed(IExcelChartWriter writer)
    {
        writer.ExcelGetShowSecondAxis(s(), t(), out eea);
        AxesUsed axesUsed = new AxesUsed();
        if (eea)
        {
            axesUsed.cAxes = 2;
        }
        else
        {
            if (eee != null && eee.Count > 0)
            {
                axesUsed.cAxes = 2;
            }
            else
            {
                axesUsed.cAxes = 1;
            }
        }
        f().Add(base.a(axesUsed));
    }

    /// <summary>
    /// Writes the primary axis parent, then a secondary one when needed, and falls back to a bare
    /// parent when neither was written. edy tracks that: each written parent clears it.
    /// </summary>
    private void WriteAxisParents(IExcelChartWriter writer, List<SeriesCache> primarySeries, List<SeriesCache> secondarySeries)
    {
        au axisParent = null;
        if (primarySeries != null)
        {
            if (primarySeries.Count > 0)
            {
                edy = false;
                axisParent = new au(this);
                axisParent.a((short)0);
                axisParent.a(primarySeries);
                // The 3D view is requested only for 3D charts. A null view clears edx, so
                // CreatePlotArea, called next, uses the 2D border and fill.
                if (edx)
                {
                    axisParent.a(Get3DView(writer));
                    if (axisParent.d() == null)
                    {
                        edx = false;
                    }
                }
                axisParent.a(CreatePlotArea(writer));
                PlotAreaType plotAreaType = GetPrimaryPlotAreaType();
                axisParent.d(CreateCategoryAxis(writer, 0, plotAreaType));
                axisParent.a(CreateCategoryAxisTitle(writer, 0));
                axisParent.c(CreateValueAxis(writer, 0, plotAreaType));
                axisParent.c(CreateValueAxisTitle(writer, 0));
                axisParent.a(CreateLegend(writer));

                if (edx)
                {
                    // Whether a series axis exists is decided from the first primary series' type
                    // alone.
                    bool hasSeriesAxis = HasSeriesAxis(plotAreaType, primarySeries[0].SeriesType);
                    if (hasSeriesAxis)
                    {
                        axisParent.e(CreateSeriesAxis(writer, 0, plotAreaType));
                        axisParent.b(CreateSeriesAxisTitle(writer, 0));
                    }
                    // Walls go to whichever form the category axis took; the floor goes only to a
                    // value-style value axis.
                    if (axisParent.j() is CategoryAxisInfo)
                    {
                        CategoryAxisInfo categoryAxis = axisParent.j() as CategoryAxisInfo;
                        FillWalls(writer, ref categoryAxis);
                    }
                    else
                    {
                        if (axisParent.j() is ValueAxisInfo)
                        {
                            ValueAxisInfo valueStyleAxis = axisParent.j() as ValueAxisInfo;
                            FillValueAxisWalls(writer, ref valueStyleAxis);
                        }
                    }

                    if (axisParent.q() is ValueAxisInfo)
                    {
                        ValueAxisInfo valueAxis = axisParent.q() as ValueAxisInfo;
                        FillFloor(writer, ref valueAxis);
                    }
                }

                axisParent.b(writer);
                f().Add(axisParent);
            }
        }

        // A shown second axis uses the primary plot area type with axes at index 1. Otherwise,
        // diverted series in eee get their own parent with the secondary plot area type and axes
        // at index 0.
        if (eea && secondarySeries != null && secondarySeries.Count > 0)
        {
            edy = false;
            axisParent = new au(this);
            axisParent.a((short)1);
            axisParent.a(secondarySeries);
            PlotAreaType plotAreaType = GetPrimaryPlotAreaType();
            axisParent.d(CreateCategoryAxis(writer, 1, plotAreaType));
            axisParent.a(CreateCategoryAxisTitle(writer, 1));
            axisParent.c(CreateValueAxis(writer, 1, plotAreaType));
            axisParent.c(CreateValueAxisTitle(writer, 1));
            axisParent.b(writer);
            f().Add(axisParent);
        }
        else if (eee != null && eee.Count > 0)
        {
            edy = false;
            axisParent = new au(this);
            axisParent.a((short)1);
            axisParent.a(eee);
            PlotAreaType plotAreaType = GetSecondaryPlotAreaType();
            axisParent.d(CreateCategoryAxis(writer, 0, plotAreaType));
            axisParent.c(CreateValueAxis(writer, 0, plotAreaType));
            // For a radar secondary parent, the two lines under the value axis's s() are switched
            // off through a(false) when present.
            if (plotAreaType == PlotAreaType.RadarPlotArea)
            {
                if (axisParent.q() != null)
                {
                    if (axisParent.q().s() != null)
                    {
                        if (axisParent.q().s().a() != null)
                        {
                            axisParent.q().s().a().a(false);
                        }

                        if (axisParent.q().s().l() != null)
                        {
                            axisParent.q().s().l().a(false);
                        }
                    }
                }
            }

            axisParent.b(writer);
            f().Add(axisParent);
        }

        // edy is still true only when no parent was written. The fallback parent carries all of
        // edo and bare axes, and its plot area takes fixed values 200, 80, 3400 and 3600 in the
        // slots CreatePlotArea fills with left, top, width and height, that is 0.05, 0.02, 0.85
        // and 0.9 of the chart.
        if (edy)
        {
            axisParent = new au(this);
            axisParent.a((short)0);
            axisParent.a(edy);
            axisParent.a(edo);
            axisParent.d(new CategoryAxisInfo());
            axisParent.c(new ValueAxisInfo());
            axisParent.q().a(new cy());
            axisParent.q().s().c(new c8(true));
            dg plotArea = new dg();
            plotArea.c().a(PositionMode.MOVE_NORESIZE);
            plotArea.c().b(PositionMode.MOVE_NORESIZE);
            plotArea.c().d((short)(Math.Round(200d)));
            plotArea.c().a((short)(Math.Round(80d)));
            plotArea.c().c((short)(Math.Round(3400d)));
            plotArea.c().b((short)(Math.Round(3600d)));
            axisParent.a(plotArea);
            axisParent.b(writer);
            f().Add(axisParent);
        }
    }

    /// <summary>
    /// A series axis exists for bar, line or area on a Y plot area, and for surface types on an XYZ
    /// plot area.
    /// </summary>
    private bool HasSeriesAxis(PlotAreaType plotAreaType, SeriesType seriesType)
    {
        if (plotAreaType == PlotAreaType.YPlotArea)
        {
            switch (seriesType)
            {
                case SeriesType.Bar:
                case SeriesType.Line:
                case SeriesType.Area:
                    return true;
            }
        }
        else if (plotAreaType == PlotAreaType.XYZPlotArea)
        {
            if (seriesType == SeriesType.Surface || seriesType == SeriesType.SurfaceWireFrame)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Primary type: an empty list gives YPlotArea and a single entry is used as is. With several
    /// entries, the priority is YPlotArea, XYPlotArea, XYZPlotArea, RadarPlotArea, PiePlotArea,
    /// then YPlotArea again.
    /// </summary>
    private PlotAreaType GetPrimaryPlotAreaType()
    {
        if (eef == null || eef.Count == 0)
        {
            return PlotAreaType.YPlotArea;
        }

        if (eef.Count == 1)
        {
            return eef[0];
        }

        if (eef.Contains(PlotAreaType.YPlotArea))
        {
            return PlotAreaType.YPlotArea;
        }
        else
        {
            if (eef.Contains(PlotAreaType.XYPlotArea))
            {
                return PlotAreaType.XYPlotArea;
            }
            else
            {
                if (eef.Contains(PlotAreaType.XYZPlotArea))
                {
                    return PlotAreaType.XYZPlotArea;
                }
                else
                {
                    if (eef.Contains(PlotAreaType.RadarPlotArea))
                    {
                        return PlotAreaType.RadarPlotArea;
                    }
                    else
                    {
                        if (eef.Contains(PlotAreaType.PiePlotArea))
                        {
                            return PlotAreaType.PiePlotArea;
                        }
                        else
                        {
                            return PlotAreaType.YPlotArea;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Secondary type: an empty list gives PiePlotArea and a single entry is used as is. With
    /// several entries, the priority is RadarPlotArea, PiePlotArea, YPlotArea, XYPlotArea,
    /// XYZPlotArea, then PiePlotArea again.
    /// </summary>
    private PlotAreaType GetSecondaryPlotAreaType()
    {
        if (eef == null || eef.Count == 0)
        {
            return PlotAreaType.PiePlotArea;
        }

        if (eef.Count == 1)
        {
            return eef[0];
        }

        if (eef.Contains(PlotAreaType.RadarPlotArea))
        {
            return PlotAreaType.RadarPlotArea;
        }
        else
        {
            if (eef.Contains(PlotAreaType.PiePlotArea))
            {
                return PlotAreaType.PiePlotArea;
            }
            else
            {
                if (eef.Contains(PlotAreaType.YPlotArea))
                {
                    return PlotAreaType.YPlotArea;
                }
                else
                {
                    if (eef.Contains(PlotAreaType.XYPlotArea))
                    {
                        return PlotAreaType.XYPlotArea;
                    }
                    else
                    {
                        if (eef.Contains(PlotAreaType.XYZPlotArea))
                        {
                            return PlotAreaType.XYZPlotArea;
                        }
                        else
                        {
                            return PlotAreaType.PiePlotArea;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts the writer's fractional plot area into 1/4000 units, shifted and enlarged by fixed
    /// margins. Example: location (0.3, 0.25) and size (0.7, 0.6) give left 0.2 → 800, top 0.2 →
    /// 800, width 0.85 → 3400 and height 0.75 → 3000. An X below 0.1 gives left 0.05.
    /// </summary>
    private dg CreatePlotArea(IExcelChartWriter writer)
    {
        dg plotArea = new dg();
        plotArea.c().a(PositionMode.MOVE_NORESIZE);
        plotArea.c().b(PositionMode.MOVE_NORESIZE);
        SDrawing.PointF location;
        SDrawing.SizeF size;
        writer.ExcelGetPlotAreaSize(s(), t(), out location, out size);
        float left;
        if ((location.X - 0.1f) >= 0)
        {
            left = (location.X - 0.1f);
        }
        else
        {
            left = 0.05f;
        }

        left = left >= 0 ? left : 0.02f;
        float top = (location.Y - 0.05f);
        float width = size.Width + 0.15f;
        float height = size.Height + 0.15f;
        plotArea.c().d((short)(Math.Round(left * 4000)));
        plotArea.c().a((short)(Math.Round(top * 4000)));
        plotArea.c().c((short)(Math.Round(width * 4000)));
        plotArea.c().b((short)(Math.Round(height * 4000)));
        // 3D plot areas get an empty border and fill; 2D ones take the writer's, with an empty
        // border when none is returned.
        if (edx)
        {
            plotArea.a(new Pattern());
            plotArea.a().Border = CreateEmptyBorder();
            plotArea.a().Fill = CreateEmptyFill();
        }
        else
        {
            BorderLine border;
            plotArea.a(new Pattern());
            FillInfo fill;
            writer.ExcelGetPlotAreaBorder(s(), t(), out border, out bool showShadow);
            if (border == null)
                border = CreateEmptyBorder();
            writer.ExcelGetPlotAreaArea(s(), t(), out fill);
            plotArea.a().Border = border;
            plotArea.a().Fill = fill;
        }

        return plotArea;
    }

    /// <summary>
    /// Returns null for pie charts. XY charts, and XYZ charts that are not surface types (by edt),
    /// get a value-style axis; all others get a category axis. Scale, reverse order, location,
    /// offset, number format and the tick, label and line format are all read from the writer.
    /// </summary>
    private ChartAxisInfo CreateCategoryAxis(IExcelChartWriter writer, int axisIndex, PlotAreaType plotAreaType)
    {
        ChartAxisInfo axis = null;
        bool isValueStyle = false;
        if (writer != null)
        {
            if (plotAreaType != PlotAreaType.PiePlotArea)
            {
                if (plotAreaType == PlotAreaType.XYPlotArea || (plotAreaType == PlotAreaType.XYZPlotArea && edt != SeriesType.Surface && edt != SeriesType.SurfaceWireFrame))
                {
                    isValueStyle = true;
                    axis = new ValueAxisInfo();
                }
                else
                {
                    axis = new CategoryAxisInfo();
                }

                // axisTypeFlag stays false for basic writers and is also passed to the
                // label-format query of IExcelChartWriter2 writers.
                bool axisTypeFlag = false;
                if (writer is IExcelChartWriter2)
                {
                    bool axisTypeOption = false;
                    (writer as IExcelChartWriter2).ExcelCheckCatAxisType(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, out axisTypeFlag, out axisTypeOption);
                    axis.d(axisTypeFlag);
                    axis.j(axisTypeOption);
                }

                writer.ExcelGetAxisVisible(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, out bool visible);
                axis.a(visible);
                writer.ExcelGetAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out bool autoMinimum, out double minimum, out bool autoMaximum, out double maximum, out bool autoMajorUnit, out double majorUnit, out bool autoMinorUnit, out double minorUnit, out bool autoCrossesAt, out double crossesAt);
                axis.e(autoMinimum);
                axis.a(minimum);
                axis.f(autoMaximum);
                axis.b(maximum);
                axis.h(autoMajorUnit);
                axis.d(majorUnit);
                axis.g(autoMinorUnit);
                axis.c(minorUnit);
                axis.i(autoCrossesAt);
                axis.e(crossesAt);

                if (isValueStyle)
                {
                    double scaleBase;
                    bool useScaleBase;
                    double scaleUnit;
                    bool reverseOrder;
                    AxisLocation location;
                    if (writer is IExcelChartWriter2)
                    {
                        double extraScale = 0;
                        bool extraOption = true;
                        (writer as IExcelChartWriter2).ExcelGetYAxisScale(s(), t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out scaleBase, out useScaleBase, out scaleUnit, out reverseOrder, out location, out extraScale, out extraOption);
                        axis.f(extraScale);
                        axis.c(extraOption);
                    }
                    else
                    {
                        writer.ExcelGetYAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out scaleBase, out useScaleBase, out scaleUnit, out reverseOrder, out location);
                    }
                    (axis as ValueAxisInfo).g(scaleBase);
                    (axis as ValueAxisInfo).g(useScaleBase);
                    (axis as ValueAxisInfo).e(scaleUnit);
                    axis.b(reverseOrder);
                    axis.a(location);
                }
                else
                {
                    double extraScale;
                    bool reverseOrder, crossOption;
                    AxisLocation location;
                    if (writer is IExcelChartWriter2)
                    {
                        extraScale = 0;
                        (writer as IExcelChartWriter2).ExcelGetAxisScale(s(), t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out reverseOrder, out crossOption, out location, out extraScale);
                        axis.f(extraScale);
                    }
                    else
                    {
                        writer.ExcelGetAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out reverseOrder, out crossOption, out location);
                    }
                    axis.b(reverseOrder);
                    // The cross option is stored only when the writer is an IExcelChart without
                    // cross-axis support.
                    IExcelChart excelChart = writer as IExcelChart;
                    if (excelChart != null && !excelChart.SupportCrossAxis())
                    {
                        axis.c(crossOption);
                    }
                    axis.a(location);
                    // The category offset is read only for Y plot areas, matching the import side,
                    // which sends it only there.
                    if (plotAreaType == PlotAreaType.YPlotArea)
                    {
                        short offset;
                        writer.ExcelGetAxisOffset(s(), t(), axisIndex, plotAreaType, AxisType.CategoryAxis, out offset);
                        (axis as CategoryAxisInfo).a(offset);
                    }
                }

                int formatId;
                string format;
                if (writer is IExcelChartWriter2)
                {
                    (writer as IExcelChartWriter2).ExcelGetAxisLabelFormat(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, true, out formatId, out format, axisTypeFlag);
                }
                else
                {
                    writer.ExcelGetAxisLabelFormat(s(), t(), plotAreaType, AxisType.CategoryAxis, axisIndex, true, out formatId, out format);
                }
                axis.b(formatId);
                axis.a(format);
                // A format string with id -1 is looked up in the workbook table to get its index.
                if (!string.IsNullOrEmpty(format) && formatId == -1)
                {
                    axis.b(GetNumberFormatIndex(format));
                }

                axis.a(CreateAxisFormat(plotAreaType, AxisType.CategoryAxis, axisIndex, writer));
            }
        }
        return axis;
    }

    /// <summary>
    /// Returns null for pie charts. Otherwise it reads visibility, scale, the second scale set, the
    /// number format and the axis format for the value axis.
    /// </summary>
    private ChartAxisInfo CreateValueAxis(IExcelChartWriter writer, int axisIndex, PlotAreaType plotAreaType)
    {
        ValueAxisInfo axis = null;
        if (writer != null)
        {
            if (plotAreaType != PlotAreaType.PiePlotArea)
            {
                axis = new ValueAxisInfo();
                writer.ExcelGetAxisVisible(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, out bool visible);
                axis.f(visible);
                writer.ExcelGetYAxisScale(s(), (int)t(), axisIndex, plotAreaType, out bool autoMinimum, out double minimum, out bool autoMaximum, out double maximum, out bool autoMajorUnit, out double majorUnit, out bool autoMinorUnit, out double minorUnit, out bool autoCrossesAt, out double crossesAt);
                axis.k(autoMinimum);
                axis.b(minimum);
                axis.b(autoMaximum);
                axis.f(maximum);
                axis.i(autoMajorUnit);
                axis.h(majorUnit);
                axis.e(autoMinorUnit);
                axis.d(minorUnit);
                axis.h(autoCrossesAt);
                axis.a(crossesAt);
                double scaleBase;
                bool useScaleBase;
                double scaleUnit;
                bool reverseOrder;
                AxisLocation location;
                if (writer is IExcelChartWriter2)
                {
                    bool extraOption = true;
                    (writer as IExcelChartWriter2).ExcelGetYAxisScale(s(), t(), axisIndex, plotAreaType, AxisType.ValueAxis, out scaleBase, out useScaleBase, out scaleUnit, out reverseOrder, out location, out double extraScale, out extraOption);
                    axis.c(extraScale);
                    axis.c(extraOption);
                }
                else
                {
                    writer.ExcelGetYAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.ValueAxis, out scaleBase, out useScaleBase, out scaleUnit, out reverseOrder, out location);
                }
                axis.g(scaleBase);
                axis.g(useScaleBase);
                axis.e(scaleUnit);
                axis.a(reverseOrder);
                axis.a(location);
                writer.ExcelGetAxisLabelFormat(s(), t(), plotAreaType, AxisType.ValueAxis, axisIndex, true, out int formatId, out string format);
                axis.c(formatId);
                axis.a(format);
                if (!string.IsNullOrEmpty(format))
                {
                    if (formatId == -1)
                    {
                        axis.c(GetNumberFormatIndex(format));
                    }
                }
                axis.a(CreateAxisFormat(plotAreaType, AxisType.ValueAxis, axisIndex, writer));
            }
        }
        return axis;
    }

    /// <summary>
    /// Returns null for pie charts. Otherwise it reads scale, reverse order, cross option, number
    /// format and axis format for the series axis.
    /// </summary>
    private ChartAxisInfo CreateSeriesAxis(IExcelChartWriter writer, int axisIndex, PlotAreaType plotAreaType)
    {
        ChartAxisInfo axis = null;
        if (writer != null)
        {
            if (plotAreaType != PlotAreaType.PiePlotArea)
            {
                axis = new SeriesAxisInfo();
                writer.ExcelGetAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.SeriesAxis, out bool autoMinimum, out double minimum, out bool autoMaximum, out double maximum, out bool autoMajorUnit, out double majorUnit, out bool autoMinorUnit, out double minorUnit, out bool autoCrossesAt, out double crossesAt);
                axis.e(autoMinimum);
                axis.a(minimum);
                axis.f(autoMaximum);
                axis.b(maximum);
                axis.h(autoMajorUnit);
                axis.d(majorUnit);
                axis.g(autoMinorUnit);
                axis.c(minorUnit);
                axis.i(autoCrossesAt);
                axis.e(crossesAt);
                writer.ExcelGetAxisScale(s(), (int)t(), axisIndex, plotAreaType, AxisType.SeriesAxis, out bool reverseOrder, out bool crossOption, out AxisLocation location);
                axis.b(reverseOrder);
                axis.c(crossOption);
                writer.ExcelGetAxisLabelFormat(s(), t(), plotAreaType, AxisType.SeriesAxis, axisIndex, true, out int formatId, out string format);
                axis.b(formatId);
                axis.a(format);
                if (!string.IsNullOrEmpty(format))
                {
                    if (formatId == -1)
                    {
                        axis.b(GetNumberFormatIndex(format));
                    }
                }
                axis.a(CreateAxisFormat(plotAreaType, AxisType.SeriesAxis, axisIndex, writer));
            }
        }

        return axis;
    }

    /// <summary>
    /// Gathers ticks, the label font index and colour, and, for IExcelChartWriter2 writers,
    /// direction and rotation, plus the axis line and both gridlines.
    /// </summary>
    private cy CreateAxisFormat(PlotAreaType plotAreaType, AxisType axisType, int axisIndex, IExcelChartWriter writer)
    {
        cy format = new cy();
        writer.ExcelGetAxisTick(s(), t(), plotAreaType, axisType, axisIndex, out bool majorTick, out bool minorTick, out bool tickLabels);
        format.c(majorTick);
        format.b(minorTick);
        format.d(tickLabels);
        TextVerticalType textDirection = TextVerticalType.horz;
        int rotation = 0;
        SDrawing.Font font;
        SDrawing.Color color;
        if (writer is IExcelChartWriter2)
        {
            (writer as IExcelChartWriter2).ExcelGetAxisLabel(s(), t(), plotAreaType, axisType, axisIndex, out font, out color, out textDirection, out rotation);
        }
        else
        {
            writer.ExcelGetAxisLabel(s(), t(), plotAreaType, axisType, axisIndex, out font, out color);
        }

        // The font and colour are turned into a workbook font index, stored as short.
        format.a((short)GetFontIndex(font, color));
        format.a(color);
        if (writer is IExcelChartWriter2)
        {
            format.a(textDirection);
            format.a(rotation);
        }
        format.d(CreateAxisLine(plotAreaType, axisType, axisIndex, writer));
        format.c(CreateMajorGridLine(plotAreaType, axisType, axisIndex, writer));
        format.a(CreateMinorGridLine(plotAreaType, axisType, axisIndex, writer));
        return format;
    }

    /// <summary>
    /// Each line helper stores the writer's visibility and border in a new c8.
    /// </summary>
    private c8 CreateAxisLine(PlotAreaType plotAreaType, AxisType axisType, int axisIndex, IExcelChartWriter writer)
    {
        c8 line = new c8();
        writer.ExcelGetAxisLine(s(), t(), plotAreaType, axisType, axisIndex, out BorderLine border, out bool visible);
        line.a(visible);
        line.a(border);
        return line;
    }

    private c8 CreateMajorGridLine(PlotAreaType plotAreaType, AxisType axisType, int axisIndex, IExcelChartWriter writer)
    {
        c8 line = new c8();
        writer.ExcelGetAxisMajorGridLine(s(), t(), plotAreaType, axisType, axisIndex, out BorderLine border, out bool visible);
        line.a(visible);
        line.a(border);
        return line;
    }

    private c8 CreateMinorGridLine(PlotAreaType plotAreaType, AxisType axisType, int axisIndex, IExcelChartWriter writer)
    {
        c8 line = new c8();
        writer.ExcelGetAxisMinorGridLine(s(), t(), plotAreaType, axisType, axisIndex, out BorderLine border, out bool visible);
        line.a(visible);
        line.a(border);
        return line;
    }

    /// <summary>
    /// Built only when visible with non-empty text. The layout's first size value is text length ×
    /// character width and the second is the font height, or 23 and 44 without a font. Example:
    /// "Sales" with a character width of 7 gives 35.
    /// </summary>
    private ChartTextInfo CreateCategoryAxisTitle(IExcelChartWriter writer, int axisIndex)
    {
        ChartTextInfo title = null;
        TextVerticalType textDirection = TextVerticalType.horz;
        int rotation = 0;
        string text;
        SDrawing.Font font;
        SDrawing.Color color;
        bool visible;
        if (writer is IExcelChartWriter2)
        {
            (writer as IExcelChartWriter2).ExcelGetAxisTitle(s(), t(), AxisType.CategoryAxis, axisIndex, out text, out font, out color, out visible, out textDirection, out rotation);
        }
        else
        {
            writer.ExcelGetAxisTitle(s(), t(), AxisType.CategoryAxis, axisIndex, out text, out font, out color, out visible);
        }

        if (visible && !string.IsNullOrEmpty(text))
        {
            title = new ChartTextInfo();
            title.a(LinkObject.CategoryAxis);
            title.b(text);
            title.a((short)(GetFontIndex(font, color)));
            title.a(color);
            if (writer is IExcelChartWriter2)
            {
                title.a(textDirection);
                title.a(rotation);
            }
            title.a(new ChartLayoutInfo());
            title.t().a(PositionMode.MOVE_NORESIZE);
            title.t().b(PositionMode.MOVE_NORESIZE);
            if (font != null)
            {
                title.t().c((short)(text.ToCharArray().Length * GetCharWidth(font)));
                title.t().b((short)font.Height);
            }
            else
            {
                title.t().c((short)23);
                title.t().b((short)44);
            }
        }

        return title;
    }

    /// <summary>
    /// Same as the category title, but the two size values are passed in the opposite order. For
    /// writers without IExcelChartWriter2 it also attaches a new bv with a(90).
    /// </summary>
    private ChartTextInfo CreateValueAxisTitle(IExcelChartWriter writer, int axisIndex)
    {
        ChartTextInfo title = null;
        TextVerticalType textDirection = TextVerticalType.horz;
        int rotation = 0;
        string text;
        SDrawing.Font font;
        SDrawing.Color color;
        bool visible;
        if (writer is IExcelChartWriter2)
        {
            (writer as IExcelChartWriter2).ExcelGetAxisTitle(s(), t(), AxisType.ValueAxis, axisIndex, out text, out font, out color, out visible, out textDirection, out rotation);
        }
        else
        {
            writer.ExcelGetAxisTitle(s(), t(), AxisType.ValueAxis, axisIndex, out text, out font, out color, out visible);
        }

        if (visible && !string.IsNullOrEmpty(text))
        {
            title = new ChartTextInfo();
            title.a(LinkObject.ValueAxis);
            title.b(text);
            title.a((short)(GetFontIndex(font, color)));
            title.a(color);
            if (writer is IExcelChartWriter2)
            {
                title.a(textDirection);
                title.a(rotation);
            }

            title.a(new ChartLayoutInfo());
            title.t().a(PositionMode.MOVE_NORESIZE);
            title.t().b(PositionMode.MOVE_NORESIZE);
            if (font != null)
            {
                title.t().c((short)font.Height);
                title.t().b((short)(text.ToCharArray().Length * GetCharWidth(font)));
            }
            else
            {
                title.t().c((short)23);
                title.t().b((short)44);
            }

            if (!(writer is IExcelChartWriter2))
            {
                title.a(new bv());
                title.n().a(90);
            }
        }

        return title;
    }

    /// <summary>
    /// Unlike the other axis titles, this one is returned whenever it is visible, even with empty
    /// text; only its layout needs text.
    /// </summary>
    private ChartTextInfo CreateSeriesAxisTitle(IExcelChartWriter writer, int axisIndex)
    {
        TextVerticalType textDirection = TextVerticalType.horz;
        int rotation = 0;
        string text;
        SDrawing.Font font;
        SDrawing.Color color;
        bool visible;
        if (writer is IExcelChartWriter2)
        {
            (writer as IExcelChartWriter2).ExcelGetAxisTitle(s(), t(), AxisType.SeriesAxis, axisIndex, out text, out font, out color, out visible, out textDirection, out rotation);
        }
        else
        {
            writer.ExcelGetAxisTitle(s(), t(), AxisType.SeriesAxis, axisIndex, out text, out font, out color, out visible);
        }

        if (!visible)
        {
            return null;
        }

        ChartTextInfo title = new ChartTextInfo();
        title.a(LinkObject.SeriesAxis);
        title.b(text);
        title.a((short)(GetFontIndex(font, color)));
        title.a(color);
        if (writer is IExcelChartWriter2)
        {
            title.a(textDirection);
            title.a(rotation);
        }

        if (!string.IsNullOrEmpty(text))
        {
            title.a(new ChartLayoutInfo());
            title.t().a(PositionMode.MOVE_NORESIZE);
            title.t().b(PositionMode.MOVE_NORESIZE);
            if (font != null)
            {
                title.t().c((short)(text.ToCharArray().Length * GetCharWidth(font)));
                title.t().b((short)font.Height);
            }
            else
            {
                title.t().c((short)23);
                title.t().b((short)44);
            }
        }

        return title;
    }

    /// <summary>
    /// Width of "0" in the font. It is rounded up for GdiCharSet 128, 129, 134 and 136 and rounded
    /// to nearest for all others.
    /// </summary>
    private int GetCharWidth(SDrawing.Font font)
    {
        SDrawing.StringFormat format = SDrawing.StringFormat.GenericTypographic;
        format.FormatFlags |= SDrawing.StringFormatFlags.MeasureTrailingSpaces;
        SDrawing.SizeF size = a(font, format);
        int width = 0;
        if (font.GdiCharSet == 128)
        {
            width = (int)Math.Ceiling(size.Width);
        }
        else if (font.GdiCharSet == 129 || font.GdiCharSet == 134)
        {
            width = (int)Math.Ceiling(size.Width);
        }
        else if (font.GdiCharSet == 136)
        {
            width = (int)Math.Ceiling(size.Width);
        }
        else
        {
            width = (int)Math.Round(size.Width);
        }

        return width;
    }

    /// <summary>
    /// Measures "0" on a 1×1 bitmap using GDI+ when unmanaged code is permitted. Any exception sets
    /// eeh, so this object never tries again. The fallback builds a size from font.Size and
    /// font.Height through a(float).
    /// </summary>
    internal SDrawing.SizeF a(SDrawing.Font font, SDrawing.StringFormat format)
    {
        SDrawing.SizeF size = SDrawing.SizeF.Empty;
        if (!eeh)
        {
            try
            {
                var permission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                permission.Demand();

                SDrawing.Bitmap bitmap = new SDrawing.Bitmap(1, 1);
                SDrawing.Graphics graphics = SDrawing.Graphics.FromImage(bitmap);
                graphics.TextRenderingHint = SDrawing.Text.TextRenderingHint.AntiAliasGridFit;
                size = graphics.MeasureString("0", font, 999, format);
                graphics.Dispose();
                return size;
            }
            catch
            {
                eeh = true;
            }
        }

        size = new SDrawing.SizeF((float)a(font.Size), (float)a((float)font.Height));
        return size;
    }

    /// <summary>
    /// Scales by 72/96. Example: 16 gives 12.
    /// </summary>
    public static float a(float pixels)
    {
        int screenDpi = 96;
        int pointsPerInch = 72;
        return (pixels * pointsPerInch / screenDpi);
    }

    /// <summary>
    /// Returns null when the writer reports no legend. Location and size are stored in 1/4000
    /// units, and negative coordinates are clamped to 0.005, which becomes 20. Example: X 0.8 gives
    /// 3200.
    /// </summary>
    private c9 CreateLegend(IExcelChartWriter writer)
    {
        c9 legend = null;

        if (writer.ExcelGetLegend(s(), t()))
        {
            legend = new c9();
            legend.a(new ChartLayoutInfo());
            writer.ExcelGetLegendPosition(s(), t(), out SDrawing.PointF location, out SDrawing.SizeF size);
            if (!(location.IsEmpty))
            {
                if (location.X < 0)
                {
                    location.X = 0.005f;
                }
                if (location.Y < 0)
                {
                    location.Y = 0.005f;
                }

                legend.f().d((short)(Math.Round(location.X * 4000d)));
                legend.f().a((short)(Math.Round(location.Y * 4000d)));
            }

            if (!(size.IsEmpty))
            {
                legend.f().c((short)(Math.Round(size.Width * 4000d)));
                legend.f().b((short)(Math.Round(size.Height * 4000d)));
            }
            writer.ExcelGetLegendFont(s(), t(), out SDrawing.Font font, out SDrawing.Color color);
            legend.d().a((short)(GetFontIndex(font, color)));
            legend.d().a(color);
            legend.a(CreateLegendPattern(writer));
        }

        return legend;
    }

    /// <summary>
    /// An absent border or fill is replaced by an empty one, and both go into the pattern with the
    /// shadow flag.
    /// </summary>
    private Pattern CreateLegendPattern(IExcelChartWriter writer)
    {
        Pattern pattern = new Pattern();
        writer.ExcelGetLegendBorder(s(), t(), out BorderLine border, out bool showShadow);
        if (border == null)
        {
            border = CreateEmptyBorder();
        }

        writer.ExcelGetLegendArea(s(), t(), out FillInfo fill);
        if (fill == null)
        {
            fill = CreateEmptyFill();
        }

        if (border != null)
        {
            pattern.Border = border;
            pattern.ShowShadow = showShadow;
            pattern.Fill = fill;
        }

        return pattern;
    }

    /// <summary>
    /// Each wall helper stores a new line holding the writer's border and fill, replacing null ones
    /// with empty values.
    /// </summary>
    private void FillWalls(IExcelChartWriter writer, ref CategoryAxisInfo axis)
    {
        if (axis != null)
        {
            writer.ExcelGetWallBorder(s(), t(), WallType.Walls, out BorderLine border);
            axis.l().b(new c8());
            if (border == null)
            {
                border = CreateEmptyBorder();
            }
            axis.l().e().a(border);
            writer.ExcelGetWallArea(s(), t(), WallType.Walls, out FillInfo fill);
            if (fill == null)
            {
                fill = CreateEmptyFill();
            }

            axis.l().a(fill);
        }
    }

    private void FillValueAxisWalls(IExcelChartWriter writer, ref ValueAxisInfo axis)
    {
        if (axis != null)
        {
            writer.ExcelGetWallBorder(s(), t(), WallType.Walls, out BorderLine border);
            axis.n().b(new c8());
            if (border == null)
            {
                border = CreateEmptyBorder();
            }
            axis.n().e().a(border);
            writer.ExcelGetWallArea(s(), t(), WallType.Walls, out FillInfo fill);
            if (fill == null)
            {
                fill = CreateEmptyFill();
            }

            axis.n().a(fill);
        }
    }

    /// <summary>
    /// Floor data uses WallType.FloorWall and goes into the value axis's n(), where ApplyFloor
    /// reads it back.
    /// </summary>
    private void FillFloor(IExcelChartWriter writer, ref ValueAxisInfo axis)
    {
        if (axis != null)
        {
            writer.ExcelGetWallBorder(s(), t(), WallType.FloorWall, out BorderLine border);
            axis.n().b(new c8());
            if (border == null)
            {
                border = CreateEmptyBorder();
            }
            axis.n().e().a(border);
            writer.ExcelGetWallArea(s(), t(), WallType.FloorWall, out FillInfo fill);
            if (fill == null)
            {
                fill = CreateEmptyFill();
            }

            axis.n().a(fill);
        }
    }

    private View3DInfo Get3DView(IExcelChartWriter writer)
    {
        writer.ExcelGetPlotArea3DView(s(), t(), true, out View3DInfo view3D);
        return view3D;
    }

    private void WriteExtraRecords(IExcelChartWriter writer)
    {
    }

    /// <summary>
    /// Writes one label text per series, and one per stock slot for stock types, with labelIndex
    /// counting across all of them. Example: Line, a VOHLCStock with four slots, then Bar gives
    /// indexes 0, 1 to 4, and 5. A format string with id -1 gets its index looked up first.
    /// </summary>
    private void WriteDataLabels(IExcelChartWriter writer)
    {
        if (edo != null)
        {
            if (edo.Count > 0)
            {
                int seriesCount = edo.Count;
                int labelIndex = 0;
                int seriesIndex = 0;
                while (seriesIndex < seriesCount)
                {
                    SeriesCache series = edo[seriesIndex];
                    if (!(string.IsNullOrEmpty(series.LabelNumberFormat)) && series.LabelNumberFormatID == -1)
                    {
                        series.LabelNumberFormatID = GetNumberFormatIndex(series.LabelNumberFormat);
                    }

                    if (series.SeriesType == SeriesType.HLCStock || series.SeriesType == SeriesType.VOHLCStock || series.SeriesType == SeriesType.OHLCStock)
                    {
                        int stockCount = GetStockValueCount(series.StockValueList, series.StockValueReader);
                        int stockIndex = 0;
                        while (stockIndex < stockCount)
                        {
                            WriteDataLabelText(writer, series, labelIndex++);
                            stockIndex++;
                        }
                    }
                    else
                        WriteDataLabelText(writer, series, labelIndex++);

                    seriesIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Writes a title record when the writer has a title. With neither text nor formula it is
    /// flagged through d(true) and a(true). Without a writer title, a flagged record is still
    /// written for one series, exactly one series with values, or an all-pie chart (edu).
    /// </summary>
    private void WriteChartTitle(IExcelChartWriter writer)
    {
        if (writer.ExcelGetChartTitle(s(), t()))
        {
            ar titleText = new ar(this);
            ChartTextInfo title = new ChartTextInfo();
            title.a(LinkObject.Chart);
            string formula = string.Empty;
            System.IO.BinaryReader formulaReader = null;
            writer.ExcelGetChartTitleFormula(s(), t(), true, out formula, out formulaReader);
            title.a(formulaReader);
            string text;
            SDrawing.Font font;
            SDrawing.Color color;
            TextVerticalType textDirection = TextVerticalType.horz;
            int rotation = 0;
            if (writer is IExcelChartWriter2)
            {
                (writer as IExcelChartWriter2).ExcelGetChartTitle(s(), t(), out text, out font, out color, out textDirection, out rotation);
            }
            else
            {
                writer.ExcelGetChartTitle(s(), t(), out text, out font, out color);
            }

            if (writer is IExcelChartWriter2)
            {
                title.a(textDirection);
                title.a(rotation);
            }
            title.b(text);
            title.a((short)(GetFontIndex(font, color)));
            title.a(color);
            title.a(CreateChartTitlePosition(writer));
            title.a(CreateChartTitlePattern(writer));
            if (string.IsNullOrEmpty(text) && formulaReader == null)
            {
                title.d(true);
                titleText.a(true);
            }
            titleText.a(title);
            titleText.b(writer);
            f().Add(titleText);
        }
        else
        {
            if (edo != null)
            {
                if (edo.Count == 1 || CountSeriesWithValues(edo) == 1 || edu)
                {
                    ar titleText = new ar(this);
                    titleText.a(true);
                    ChartTextInfo title = new ChartTextInfo();
                    title.a(LinkObject.Chart);
                    title.d(true);
                    titleText.a(title);
                    titleText.b(writer);
                    f().Add(titleText);
                }
            }
        }
    }

    /// <summary>
    /// Counts non-null series whose ValueCount is above zero.
    /// </summary>
    private int CountSeriesWithValues(List<SeriesCache> seriesList)
    {
        int count = 0;
        foreach (SeriesCache series in seriesList)
        {
            if (series != null)
            {
                if (series.ValueCount > 0)
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Stores the title location relative to 0.5, 0.02 in 1/4000 units; the size is not stored.
    /// Example: (0.6, 0.1) gives 400 and 320.
    /// </summary>
    private ChartLayoutInfo CreateChartTitlePosition(IExcelChartWriter writer)
    {
        ChartLayoutInfo position = new ChartLayoutInfo();
        position.b(PositionMode.MOVE_NORESIZE);
        position.a(PositionMode.MOVE_NORESIZE);
        writer.ExcelGetChartTitlePos(s(), t(), out SDrawing.PointF location, out SDrawing.SizeF size);
        position.d((short)(((location.X - 0.5f)) * 4000));
        position.a((short)((location.Y - 0.02) * 4000));
        return position;
    }

    /// <summary>
    /// Automatic size is turned on, and null border and fill are replaced by empty ones.
    /// </summary>
    private Pattern CreateChartTitlePattern(IExcelChartWriter writer)
    {
        Pattern pattern = new Pattern();
        pattern.AutoSize = true;
        writer.ExcelGetChartTitleBorder(s(), t(), out BorderLine border, out bool showShadow);
        if (border == null)
        {
            border = CreateEmptyBorder();
        }
        writer.ExcelGetChartTitleArea(s(), t(), out FillInfo fill);
        if (fill == null)
        {
            fill = CreateEmptyFill();
        }

        if (fill != null)
        {
            pattern.Border = border;
            pattern.ShowShadow = showShadow;
            pattern.Fill = fill;
        }

        return pattern;
    }

    /// <summary>
    /// An empty-coloured border with no line style, the export default wherever the writer returns
    /// none.
    /// </summary>
    private BorderLine CreateEmptyBorder()
    {
        BorderLine border = new BorderLine(SDrawing.Color.Empty);
        border.Style = LineStyle.None;
        return border;
    }

    private FillInfo CreateEmptyFill()
    {
        return new FillInfo();
    }

    /// <summary>
    /// Looks up a font by index in the object from casting d().d() to aq. When the index is not
    /// positive or the lookup gives null, it tries eed when that is positive. The colour stays
    /// Empty unless a lookup sets it.
    /// </summary>
    private SDrawing.Font GetFont(int fontIndex, out SDrawing.Color color)
    {
        color = SDrawing.Color.Empty;
        SDrawing.Font font = null;
        if (fontIndex > 0)
        {
            font = ((aq)d().d()).a(fontIndex, out color);
        }

        if (font == null && eed > 0)
        {
            font = ((aq)d().d()).a(eed, out color);
        }

        return font;
    }

    /// <summary>
    /// Font index for a font and colour, from the same table object as GetFont.
    /// </summary>
    private int GetFontIndex(SDrawing.Font font, SDrawing.Color color)
    {
        return ((aq)d().d()).a(font, color);
    }

    /// <summary>
    /// Format string for a format index, from the same table.
    /// </summary>
    private string GetNumberFormat(short formatIndex)
    {
        return ((aq)d().d()).a(formatIndex);
    }

    /// <summary>
    /// Format index for a format string, used when a writer gives text with id -1.
    /// </summary>
    private int GetNumberFormatIndex(string format)
    {
        return ((aq)d().d()).b(format);
    }
}
