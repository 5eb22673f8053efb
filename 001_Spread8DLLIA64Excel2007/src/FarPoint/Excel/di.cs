/*
 * Turns one block of BIFF8 chart-group records into chart settings and rebuilds that block from
 * settings. The record-list constructor walks the raw records from a start index and wraps each
 * recognized record, or multi-record block, into the inherited ChartFrtInfoCollection.
 * ReadFromExcelChart then turns that collection into a SeriesCache, legend, 3D view and plot-area
 * list. WriteToExcelChart appends records rebuilt from those values. Parsing and writing share one
 * record order: format, begin, type, link, series list, 3D, legend, drop bars, lines, default
 * text, data format, end. Reading depends on that order, so the 3D record and the stock-type test
 * see the series type already set by the type record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
namespace FarPoint.Excel
{
    //------------------------------------------------------------------
    internal class di : n
    {
        /// <summary>
        /// Set to true only when the parser consumes a Chart3D record; it is exposed through F3D.
        /// </summary>
        private bool m_3D;
        private bool m_Vertical;
        /// <summary>
        /// Only the VaryColors property reads or writes this field; the parsed chart-format vary
        /// flag goes to the series cache instead.
        /// </summary>
        private bool m_originalvarycolors;
        /// <summary>
        /// Becomes true once a drop-bar block with a positive size is parsed; the reader uses it to
        /// tell high-low-close charts from the open and volume stock variants.
        /// </summary>
        private bool m_HLC;
        /// <summary>
        /// Consumed only on write, where it is handed to the legend as its default-position flag.
        /// </summary>
        private bool m_IsDefaultChart;
        private int m_ibidslSeries;
        /// <summary>
        /// Starts true in both constructors, is overwritten from the radar record's axis-label flag
        /// when reading, and is written back as fRdrAxLab.
        /// </summary>
        private bool m_ShowRadarLabels;
        /// <summary>
        /// Set only by ReadFromExcelChart when a radar or filled-radar record is met; there is no
        /// setter.
        /// </summary>
        private bool m_IsRadar;
        /// <summary>
        /// Replaced by a new cache at the start of every ReadFromExcelChart. Several write methods
        /// dereference it without a null check, so it must be assigned, by reading or through
        /// SeriesCollection, before WriteToExcelChart runs.
        /// </summary>
        private SeriesCache m_seriescollection;
        /// <summary>
        /// Null unless a legend block was read or a legend was assigned; GetLegend writes a legend
        /// only when this is non-null.
        /// </summary>
        private ChartLegend m_Legend;
        /// <summary>
        /// Null unless a Chart3D record was read or the property was set. On write, a null value
        /// suppresses the 3D record and lets the bar overlap be written.
        /// </summary>
        private View3DInfo m_View3DInfo;
        /// <summary>
        /// Created lazily by AddPlotArea, so it stays null when no type record adds a plot area,
        /// for example a chart with only a surface or bar-of-pie record.
        /// </summary>
        private List<PlotAreaType> m_plotareatypes;

        #region Properties
        public bool F3D
        {
            get
            {
                return this.m_3D;
            }
            set
            {
                this.m_3D = value;
            }
        }
        public bool VaryColors
        {
            get
            {
                return this.m_originalvarycolors;
            }
            set
            {
                this.m_originalvarycolors = value;
            }
        }
        public bool Vertical
        {
            get
            {
                return this.m_Vertical;
            }
            set
            {
                this.m_Vertical = value;
            }
        }
        /// <summary>
        /// Write-only: the value only affects the legend position chosen in GetLegend.
        /// </summary>
        public bool IsDefaultChart
        {
            set
            {
                this.m_IsDefaultChart = value;
            }
        }
        public ChartLegend Legend
        {
            get
            {
                return this.m_Legend;
            }
            set
            {
                this.m_Legend = value;
            }
        }
        public View3DInfo View3DInfo
        {
            get
            {
                return this.m_View3DInfo;
            }
            set
            {
                this.m_View3DInfo = value;
            }
        }
        public bool FShowRadarLabels
        {
            get
            {
                return this.m_ShowRadarLabels;
            }
            set
            {
                this.m_ShowRadarLabels = value;
            }
        }
        public bool IsRadar
        {
            get
            {
                return this.m_IsRadar;
            }
        }
        public SeriesCache SeriesCollection
        {
            get
            {
                return this.m_seriescollection;
            }
            set
            {
                this.m_seriescollection = value;
            }
        }
        /// <summary>
        /// Each plot area type appears at most once, in the order it was first seen; the list is
        /// null before the first one is added.
        /// </summary>
        internal List<PlotAreaType> PlotAreaTypes
        {
            get
            {
                return this.m_plotareatypes;
            }
        }
        #endregion
        //--------------------------------------------------------------
        public di(a1 workbook, List<IBiff8Structure> boffilecol, int start)
            : base(workbook,boffilecol,start)
        {
            // Horizontal bars and hidden radar labels only come from parsed records, so both flags
            // start true before parsing.
            this.m_Vertical = true;
            this.m_ShowRadarLabels = true;
            // Parses right away; the count of records consumed from start is kept in the inherited
            // iChartFrtInfoStart field.
            this.iChartFrtInfoStart = this.GetChartFrtInfoStart(boffilecol, start);
        }

        /// <summary>
        /// Builds an instance for writing: only the same two defaults are set and no records are
        /// parsed.
        /// </summary>
        public di(a1 workbook) : base(workbook)
        {
            this.m_Vertical = true;
            this.m_ShowRadarLabels = true;
        }
        //--------------------------------------------------------------
        protected override int GetChartFrtInfoStart(List<IBiff8Structure> boffilecol, int start)
        {
            // length counts the records consumed so far; inside the chain below, start + length is
            // the index of the record under inspection.
            int length = 0;
            // When start lies past the end of the list, nothing is read and zero is returned.
            if (start <= boffilecol.Count)
            {
                // One reader variable is shared by all fixed-size record reads below and is closed
                // after the chain if any record was read.
                BinaryReader biffread = null;
                UndefinedBiff8Structure biffrec = (UndefinedBiff8Structure)boffilecol[start];
                // Each record type is tested once, in this fixed order. An absent type is skipped,
                // and the same record is tested against the next type. A record that arrives out
                // of this order matches none of the later tests, so consumption stops there.
                if (biffrec.Type == BiffRec.CHARTFORMAT)
                {
                    ChartFormat fmat = new ChartFormat();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    fmat.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(fmat));
                    ++length;
                    // Advances to the next record so the following test sees it; every consuming
                    // branch repeats this step.
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // The Begin marker is counted but not stored; WriteToExcelChart adds its own Begin
                // record.
                if (biffrec.Type == BiffRec.BEGIN)
                {
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[(start + length)];
                }
                // Each chart-type record found, such as Bar, Line, Pie, Area or Scatter, is stored
                // as a CHARTFRTINFO wrapper for ReadFromExcelChart to switch on by type.
                if (biffrec.Type == BiffRec.BAR)
                {
                    Bar bar = new Bar();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    bar.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(bar));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.LINE)
                {
                    Line line = new Line();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    line.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(line));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.BOPPOP)
                {
                    BopPop bopPop = new BopPop();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    bopPop.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(bopPop));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.BOPPOPCUSTOM)
                {
                    // Unlike the other records, BopPopCustom is sized from the raw record size
                    // before it is read.
                    BopPopCustom bopCustom = new BopPopCustom(biffrec.Size);
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    bopCustom.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(bopCustom));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.PIE)
                {
                    Pie pie = new Pie();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    pie.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(pie));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.AREA)
                {
                    Area area = new Area();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    area.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(area));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.SCATTER)
                {
                    Scatter scatter = new Scatter();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    scatter.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(scatter));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.RADAR)
                {
                    Radar radar = new Radar();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    radar.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(radar));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.RADATAREA)
                {
                    RadarArea radararea = new RadarArea();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    radararea.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(radararea));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.SURF)
                {
                    Surf surf = new Surf();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    surf.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(surf));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // Stored, but ReadFromExcelChart has no case for it; the writer always emits a
                // fresh default CrtLink.
                if (biffrec.Type == BiffRec.CRTLINK)
                {
                    CrtLink crtlink = new CrtLink();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    crtlink.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(crtlink));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.SERIESLIST)
                {
                    SeriesList serieslst = new SeriesList();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    serieslst.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(serieslst));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                if (biffrec.Type == BiffRec.CHART3D)
                {
                    Chart3D chart3D = new Chart3D();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    chart3D.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(chart3D));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                    // Marks the chart as 3D; the 3D settings themselves are applied later in
                    // ReadFromExcelChart through GetView3DInfo.
                    this.m_3D = true;
                }
                if (biffrec.Type == BiffRec.LEGEND)
                {
                    // Multi-record blocks such as the legend are parsed by their own object from
                    // the current index. Their Size is added to length as the number of records
                    // consumed. A zero Size adds nothing and leaves the index where it was.
                    cj legend = new cj(this, boffilecol, (start + length));
                    if (legend.Size > 0)
                    {
                        length = (length + (legend.Size));
                        this.ChartFrtInfoCollection.Add(legend);
                    }
                    biffrec = (UndefinedBiff8Structure)boffilecol[(start + length)];
                }
                // This record is counted and skipped without being stored.
                if (biffrec.Type == BiffRec.CHARTFRTINFO)
                {
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // Drop-bar blocks can repeat; each block with a positive size is stored and sets
                // m_HLC. The reader later treats the first stored block as the up bar and the
                // second as the down bar.
                while (biffrec.Type == BiffRec.DROPBAR)
                {
                    cd dropbar = new cd(this, boffilecol, (start + length));
                    if (dropbar.Size > 0)
                    {
                        length = (length + (dropbar.Size));
                        this.ChartFrtInfoCollection.Add(dropbar);
                        this.m_HLC = true;
                    }
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // CrtLine and LineFormat records may alternate, and the loop runs while either one
                // appears. A CrtLine followed by its LineFormat is stored in that order, which the
                // reader needs to attach the format to the preceding line.
                while ((biffrec.Type == BiffRec.CRTLINE) || (biffrec.Type == BiffRec.LINEFORMAT))
                {
                    if (biffrec.Type == BiffRec.CRTLINE)
                    {
                        biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                        CrtLine crtLine = new CrtLine();
                        crtLine.Read(biffread);
                        this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(crtLine));
                        ++length;
                        biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                    }
                    if (biffrec.Type == BiffRec.LINEFORMAT)
                    {
                        biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                        LineFormat lineformat = new LineFormat();
                        lineformat.Read(biffread);
                        this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(lineformat));
                        ++length;
                        biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                    }
                }
                // Default-text blocks can repeat; each one with a positive size is stored and
                // advances the index by its size.
                while (biffrec.Type == BiffRec.DEFAULTTEXT)
                {
                    blz defaulttext = new blz(this, boffilecol, (start + length));
                    if (defaulttext.Size > 0)
                    {
                        length = (length + (defaulttext.Size));
                        this.ChartFrtInfoCollection.Add(defaulttext);
                    }
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // Stored for completeness; ReadFromExcelChart has no case for this record type.
                if (biffrec.Type == BiffRec.DATALABEXTCONTENTS)
                {
                    DataLabExtContents datalabextcont = new DataLabExtContents();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    datalabextcont.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(datalabextcont));
                    ++length;
                    biffrec = (UndefinedBiff8Structure)boffilecol[start + length];
                }
                // Only one data-format block is parsed, after the drop bars and lines. When the
                // reader reaches it, the series type, high-line flag and drop bars are therefore
                // already set.
                if (biffrec.Type == BiffRec.DATAFORMAT)
                {
                    cn data = new cn(this, boffilecol, (start + length));
                    if (data.Size > 0)
                    {
                        length = (length + (data.Size));
                        this.ChartFrtInfoCollection.Add(data);
                    }
                    biffrec = (UndefinedBiff8Structure)boffilecol[(start + length)];
                }
                // Shape-property blocks can repeat and are consumed the same way as the other
                // multi-record blocks.
                while (biffrec.Type == BiffRec.SHAPEPROPSSTREAM)
                {
                    ag ap = new ag(this, boffilecol, (start + length));
                    if (ap.Size > 0)
                    {
                        length = (length + (ap.Size));
                        this.ChartFrtInfoCollection.Add(ap);
                    }
                    biffrec = (UndefinedBiff8Structure)boffilecol[(start + length)];
                }
                // End is stored and counted but there is no advance, because nothing further
                // belongs to this block.
                if (biffrec.Type == BiffRec.END)
                {
                    End end = new End();
                    biffread = new BinaryReader(new MemoryStream(biffrec.Bytes));
                    end.Read(biffread);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(end));
                    ++length;
                }
                if (biffread != null)
                {
                    biffread.Close();
                }
            }
            // Example: ChartFormat, Begin, Bar, CrtLink, End in sequence gives 5; a block that is
            // only an End record gives 1.
            return length;
        }
        //--------------------------------------------------------------
        public override void ReadFromExcelChart(IExcelChartReader reader)
        {
            // Each call starts from an empty cache, so series settings from an earlier call do not
            // carry over; m_Legend, m_plotareatypes and the flags are not reset here.
            this.m_seriescollection = new SeriesCache();
            // Drop-bar blocks arrive in up-then-down order; this flag sends the first one to
            // UpBarInfo and later ones to DownBarInfo.
            bool firstbar = true;
            // These two flags remember which kind of CrtLine was seen last, so a LineFormat that
            // follows can be attached to the right line.
            bool highlow = false;
            bool highlowcross = false;
            // Records are processed in the order the parser stored them, because later cases
            // depend on state set by earlier ones: series type, high line and drop bars.
            foreach (t structure in this.ChartFrtInfoCollection)
            {
                if (structure is CHARTFRTINFO)
                {
                    CHARTFRTINFO frtinfo = structure as CHARTFRTINFO;
                    switch (frtinfo.Biff8Rec.Type)
                    {
                        case BiffRec.CHARTFORMAT:
                            ChartFormat format = frtinfo.Biff8Rec as ChartFormat;
                            // The chart-format index is carried over unchanged; the vary-colors
                            // flag is only ever switched on here, never off.
                            this.m_seriescollection.SeriesTypeIndex = format.icrt;
                            if (format.fVaried == 1)
                                this.m_seriescollection.VaryColors = true;
                            break;
                        case BiffRec.BAR:
                            Bar bar = frtinfo.Biff8Rec as Bar;
                            // fTranspose 1 means horizontal bars, so Vertical is cleared; nothing
                            // in this method sets it back to true.
                            if (bar.fTranspose == 1)
                                this.Vertical = false;
                            this.m_seriescollection.Percent = bar.f100 == 1 ? true : false;
                            if (bar.fStacked == 1)
                                this.m_seriescollection.SeriesType = SeriesType.StackedBar;
                            else
                                this.m_seriescollection.SeriesType = SeriesType.ClusteredBar;
                            // Percentages become fractions: pcGap 150 gives GapWidth 1.5, and
                            // pcOverlap -50 gives -0.5. GapDepth starts at 1.5 and is replaced by
                            // the 3D record's gap when a Chart3D record follows.
                            this.m_seriescollection.GapWidth = bar.pcGap / 100f;
                            this.m_seriescollection.PcOverlap = bar.pcOverlap / 100f;
                            this.m_seriescollection.GapDepth = 1.5f;
                            // Bar, line and area charts all use the Y plot area; AddPlotArea
                            // ignores the duplicate when more than one appears.
                            this.AddPlotArea(PlotAreaType.YPlotArea);
                            break;
                        case BiffRec.LINE:
                            Line line = frtinfo.Biff8Rec as Line;
                            this.m_seriescollection.Percent = line.f100 == 1 ? true : false;
                            if (line.fStacked == 1)
                                this.m_seriescollection.SeriesType = SeriesType.StackedLine;
                            else
                                this.m_seriescollection.SeriesType = SeriesType.Line;
                            // Line charts mark the shared series pattern as a line pattern before
                            // any data-format block reads into it.
                            this.m_seriescollection.SeriesPattern.IsLinePattern = true;
                            this.AddPlotArea(PlotAreaType.YPlotArea);
                            break;
                        case BiffRec.BOPPOP:
                            BopPop bppoop = frtinfo.Biff8Rec as BopPop;
                            // Pie of pie is the default; pst 2 switches it to bar of pie. No plot
                            // area is added for this record.
                            this.m_seriescollection.SeriesType = SeriesType.PieOfPie;
                            if (bppoop.pst == 2)
                            {
                                this.m_seriescollection.SeriesType = SeriesType.BarOfPie;
                            }
                            break;
                        case BiffRec.PIE:
                            Pie pie = frtinfo.Biff8Rec as Pie;
                            this.m_seriescollection.SeriesPattern.StartAngle = pie.anStart;
                            // pcDonut 0 means a plain pie; otherwise the chart is a doughnut and
                            // pcDonut 50 gives PieHoleSize 0.5.
                            if (pie.pcDonut == 0)
                            {
                                this.m_seriescollection.SeriesType = SeriesType.Pie;
                                this.AddPlotArea(PlotAreaType.PiePlotArea);
                            }
                            else
                            {
                                this.m_seriescollection.SeriesType = SeriesType.Doughnut;
                                this.m_seriescollection.SeriesPattern.PieHoleSize = pie.pcDonut / 100f;
                                this.AddPlotArea(PlotAreaType.DoughnutPlotArea);
                            }
                            break;
                        case BiffRec.AREA:
                            Area area = frtinfo.Biff8Rec as Area;
                            this.m_seriescollection.Percent = area.f100 == 1 ? true : false;
                            if (area.fStacked == 1)
                                this.m_seriescollection.SeriesType = SeriesType.StackedArea;
                            else
                                this.m_seriescollection.SeriesType = SeriesType.Area;
                            this.AddPlotArea(PlotAreaType.YPlotArea);
                            break;
                        case BiffRec.SCATTER:
                            Scatter scatter = frtinfo.Biff8Rec as Scatter;
                            if (scatter.fBubbles == 1)
                            {
                                this.m_seriescollection.SeriesType = SeriesType.Bubble;
                                // The bubble ratio is scaled by 400: pcBubbleSizeRatio 100 gives
                                // BubbleSize 0.25, and the writer multiplies by 400 again.
                                this.m_seriescollection.SeriesPattern.BubbleSize = scatter.pcBubbleSizeRatio / 400f;
                                // Only wBubbleSize 1 sets SizeRepresentArea; the writer emits 2
                                // when it is false.
                                this.m_seriescollection.SeriesPattern.SizeRepresentArea = scatter.wBubbleSize == 1 ? true : false;
                                this.m_seriescollection.SeriesPattern.FInvertNeg = scatter.fShowNegBubbles == 1 ? true : false;
                            }
                            else
                            {
                                // A scatter record without bubbles is read as a scatter with
                                // lines.
                                this.m_seriescollection.SeriesType = SeriesType.ScatterLine;
                            }
                            this.AddPlotArea(PlotAreaType.XYPlotArea);
                            break;
                        case BiffRec.RADAR:
                            Radar radar = frtinfo.Biff8Rec as Radar;
                            this.m_seriescollection.SeriesType = SeriesType.Radar;
                            // Radar and filled radar both take the axis-label flag from their
                            // record and share the radar plot area.
                            this.m_ShowRadarLabels = radar.fRdrAxLab == 1 ? true : false;
                            this.m_IsRadar = true;
                            this.AddPlotArea(PlotAreaType.RadarPlotArea);
                            break;
                        case BiffRec.RADATAREA:
                            RadarArea rdata = frtinfo.Biff8Rec as RadarArea;
                            this.m_seriescollection.SeriesType = SeriesType.FillRadar;
                            this.m_ShowRadarLabels = rdata.fRdrAxLab == 1 ? true : false;
                            this.m_IsRadar = true;
                            this.AddPlotArea(PlotAreaType.RadarPlotArea);
                            break;
                        case BiffRec.SURF:
                            Surf surf = frtinfo.Biff8Rec as Surf;
                            // fFillSurface 0 gives the wireframe type; no plot area is added for
                            // surfaces.
                            if (surf.fFillSurface == 0)
                            {
                                this.m_seriescollection.SeriesType = SeriesType.SurfaceWireFrame;
                            }
                            else
                            {
                                this.m_seriescollection.SeriesType = SeriesType.Surface;
                            }
                            break;
                        case BiffRec.CHART3D:
                            Chart3D file = frtinfo.Biff8Rec as Chart3D;
                            // This runs after the type-record case, so GetView3DInfo sees the
                            // chosen series type and can turn a non-clustered ClusteredBar into
                            // Bar.
                            this.View3DInfo = this.GetView3DInfo(file);
                            break;
                        case BiffRec.SERIESLIST:
                            SeriesList serieslist = frtinfo.Biff8Rec as SeriesList;
                            this.m_ibidslSeries = serieslist.cser;
                            break;
                        case BiffRec.CRTLINE:
                            CrtLine cline = frtinfo.Biff8Rec as CrtLine;
                            // Both flags are cleared on every CrtLine, so a LineFormat is attached
                            // to the most recent CrtLine only.
                            highlow = false;
                            highlowcross = false;
                            // id 0 marks drop lines and id 1 marks high-low lines; any other id
                            // sets neither flag, so a LineFormat after it is ignored.
                            if (cline.id == 0)
                            {
                                this.m_seriescollection.DropLine = true;
                                highlow = true;
                            }
                            else if (cline.id == 1)
                            {
                                this.m_seriescollection.HighLine = true;
                                highlowcross = true;
                            }
                            break;
                        case BiffRec.LINEFORMAT:
                            {
                                LineFormat lf = frtinfo.Biff8Rec as LineFormat;
                                // An automatic line format leaves the border null, and the writer
                                // then emits a no-border format for that line.
                                if ((highlow == true) && (lf.fAuto == false))
                                {
                                    this.m_seriescollection.DropLineBorder = new BorderLine();
                                    this.m_seriescollection.DropLineBorder.LineColor = lf.icvLineColor;
                                    this.m_seriescollection.DropLineBorder.Style = lf.lns;
                                    this.m_seriescollection.DropLineBorder.Width = lf.we;
                                }
                                else if ((highlowcross == true) && (lf.fAuto == false))
                                {
                                    this.m_seriescollection.HighBorderLine = new BorderLine();
                                    this.m_seriescollection.HighBorderLine.LineColor = lf.icvLineColor;
                                    this.m_seriescollection.HighBorderLine.Style = lf.lns;
                                    this.m_seriescollection.HighBorderLine.Width = lf.we;
                                }
                            }
                            break;
                    }
                }
                // Multi-record blocks are dispatched by concrete type, and each reads its own
                // records through the same reader.
                if (structure is a1)
                {
                    if (structure is cj)
                    {
                        cj legend = structure as cj;
                        legend.ReadFromExcelChart(reader);
                        this.m_Legend = legend.GetLegend();
                    }
                    if (structure is cd)
                    {
                        cd dropbar = structure as cd;
                        dropbar.ReadFromExcelChart(reader);
                        // Only the first drop bar becomes the up bar; every later one, including
                        // any third, overwrites DownBarInfo.
                        if (firstbar)
                        {
                            this.m_seriescollection.UpBarInfo = dropbar.GetDropBar();
                            firstbar = false;
                        }
                        else
                        {
                            this.m_seriescollection.DownBarInfo = dropbar.GetDropBar();
                        }

                    }
                    if (structure is cn)
                    {
                        cn data = structure as cn;
                        // The data block is given the shared series pattern before the stock test
                        // and before it reads, so its values land in the cache's pattern.
                        data.SetSeriesPattern(this.m_seriescollection.SeriesPattern);
                        // A Line chart with a high-low line becomes a stock chart. Without drop
                        // bars it is HLCStock. With drop bars it is OHLCStock when both up and
                        // down bars exist and have neither border nor fill, otherwise VOHLCStock.
                        // For example, an up bar with a fill gives VOHLCStock.
                        if ((this.m_seriescollection.SeriesType == SeriesType.Line) && this.m_seriescollection.HighLine)
                        {
                            if (this.m_HLC)
                            {
                                if ((this.m_seriescollection.DownBarInfo != null) && this.m_seriescollection.DownBarInfo.IsNoBorder && (this.m_seriescollection.DownBarInfo.IsNoFill && (this.m_seriescollection.UpBarInfo != null)) && (this.m_seriescollection.UpBarInfo.IsNoBorder && this.m_seriescollection.UpBarInfo.IsNoFill))
                                {
                                    this.m_seriescollection.SeriesType = SeriesType.OHLCStock;
                                }
                                else
                                {
                                    this.m_seriescollection.SeriesType = SeriesType.VOHLCStock;
                                }
                            }
                            else
                            {
                                this.m_seriescollection.SeriesType = SeriesType.HLCStock;
                            }
                        }
                        // The block reads only after the series type is final, so its settings
                        // apply to the stock type when one was chosen.
                        data.ReadFromExcelChart(reader);
                    }
                }
            }
        }
        //--------------------------------------------------------------
        void AddPlotArea(PlotAreaType type)
        {
            // The list is created on first use, so PlotAreaTypes is null for charts that never add
            // a plot area.
            if (this.m_plotareatypes == null)
            {
                this.m_plotareatypes = new List<PlotAreaType>();
            }
            // Duplicates are dropped, so several series types sharing a plot area record it once.
            if (!this.m_plotareatypes.Contains(type))
            {
                this.m_plotareatypes.Add(type);
            }
        }
        //--------------------------------------------------------------
        View3DInfo GetView3DInfo(Chart3D chart3D)
        {
            // A null record yields a null view, which the writer treats as a 2D chart.
            View3DInfo view3D = null;
            if (chart3D != null)
            {
                view3D = new View3DInfo();
                view3D.Cluster = chart3D.fCluster;
                // A bar chart read as clustered becomes a plain bar when the 3D record says it is
                // not clustered; Get3DChart writes fCluster 1 only for ClusteredBar, so the round
                // trip keeps the distinction.
                if ((this.m_seriescollection.SeriesType == SeriesType.ClusteredBar) && (chart3D.fCluster == 0))
                {
                    this.m_seriescollection.SeriesType = SeriesType.Bar;
                }
                view3D.F3DScaling = chart3D.f3DScaling;
                view3D.FWalls2D = chart3D.fWalls2D;
                view3D.pcDepth = chart3D.pcDepth;
                view3D.pcDist = chart3D.pcDist;
                view3D.pcGap = chart3D.pcGap;
                // The 3D gap replaces the bar default as a fraction: pcGap 150 gives GapDepth 1.5.
                this.m_seriescollection.GapDepth = chart3D.pcGap / 100f;
                view3D.FPerspective = chart3D.fPerspective;
                view3D.pcHeigh = chart3D.pcHeigh;
                view3D.FNotPieChart = chart3D.fNotPieChart;
                view3D.anElev = chart3D.anElev;
                view3D.anRot = chart3D.anRot;
            }
            return view3D;
        }
        //--------------------------------------------------------------
        public override void WriteToExcelChart(IExcelChartWriter writer)
        {
            // Appends records in the same order GetChartFrtInfoStart consumes them, so a written
            // block can be parsed back. Each helper reads m_seriescollection, so the series cache
            // must be set first.
            this.GetChartFormat();
            // Begin sits between the chart format and the type record, matching the parser, which
            // expects it right after ChartFormat.
            this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(new Begin()));
            this.GetChartType();
            this.GetCrtLink();
            this.GetSeriesList();
            this.Get3DChart();
            this.GetLegend(writer);
            this.GetDropBar(writer);
            this.GetLine();
            this.GetDftText(writer);
            this.GetData(writer);
            this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(new End()));
        }
        //--------------------------------------------------------------
        void GetChartFormat()
        {
            ChartFormat format = new ChartFormat();
            format.icrt = this.m_seriescollection.SeriesTypeIndex;
            // VaryColors is written as 1 or 0 into fVaried, the field the reader checks against 1.
            format.fVaried = (byte)(this.m_seriescollection.VaryColors ? 1 : 0);
            this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(format));
        }
        //--------------------------------------------------------------
        void GetChartType()
        {
            // At most one branch writes a type record; series types found in no branch, such as
            // PieOfPie or BarOfPie, write none.
            if (this.m_seriescollection.SeriesType == SeriesType.Bar || this.m_seriescollection.SeriesType == SeriesType.StackedBar || this.m_seriescollection.SeriesType == SeriesType.ClusteredBar || this.m_seriescollection.SeriesType == SeriesType.StackedBar100)
            {
                Bar bar = new Bar();
                // Orientation comes from the series cache's own Vertical flag: true writes
                // fTranspose 0, false writes 1.
                bar.fTranspose = this.m_seriescollection.Vertical ? (byte)0 : (byte)1;
                bar.f100 = this.m_seriescollection.Percent ? (byte)1 : (byte)0;
                bar.fStacked = (this.m_seriescollection.SeriesType == SeriesType.StackedBar || this.m_seriescollection.SeriesType == SeriesType.StackedBar100) ? (byte)1 : (byte)0;
                // Inverse of the read scale with rounding: GapWidth 1.5 gives pcGap 150.
                bar.pcGap = (ushort)Math.Round((double)(this.m_seriescollection.GapWidth * 100.0f));
                // Overlap is written only for 2D charts; with 3D info it keeps the Bar record's
                // default value.
                if (this.View3DInfo == null)
                {
                    bar.pcOverlap = (short)Math.Round((double)(this.m_seriescollection.PcOverlap * 100.0f));
                }
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(bar));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Line || this.m_seriescollection.SeriesType == SeriesType.StackedLine || this.m_seriescollection.SeriesType == SeriesType.StackedLine100)
            {
                Line line = new Line();
                line.f100 = this.m_seriescollection.Percent ? (byte)1 : (byte)0;
                // Every type in this branch except plain Line is written as stacked; the 100% flag
                // comes from Percent, not from the type.
                line.fStacked = (this.m_seriescollection.SeriesType == SeriesType.Line) ? (byte)0 : (byte)1;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(line));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.HLCStock || this.m_seriescollection.SeriesType == SeriesType.OHLCStock || this.m_seriescollection.SeriesType == SeriesType.VOHLCStock)
            {
                // Stock charts write a default Line record, and the reader rebuilds the stock type
                // from that line plus the high-low line.
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(new Line()));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Pie || this.m_seriescollection.SeriesType == SeriesType.Doughnut)
            {
                Pie pie = new Pie();
                // The start angle is rounded to whole units, for example 90.4 gives 90.
                pie.anStart = (ushort)Math.Round((double)this.m_seriescollection.SeriesPattern.StartAngle);
                // pcDonut is set only for a doughnut with a positive hole: PieHoleSize 0.5 gives
                // 50. Otherwise the Pie default is kept.
                if (this.m_seriescollection.SeriesType == SeriesType.Doughnut && (this.m_seriescollection.SeriesPattern.PieHoleSize > 0.0f))
                    pie.pcDonut = (ushort)Math.Round((double)(this.m_seriescollection.SeriesPattern.PieHoleSize * 100.0f));
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(pie));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Area || this.m_seriescollection.SeriesType == SeriesType.StackedArea || this.m_seriescollection.SeriesType == SeriesType.StackedArea100)
            {
                Area area = new Area();
                area.f100 = this.m_seriescollection.Percent ? (byte)1 : (byte)0;
                area.fStacked = (this.m_seriescollection.SeriesType == SeriesType.Area) ? (byte)0 : (byte)1;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(area));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Bubble)
            {
                Scatter scatter = new Scatter();
                if (this.m_seriescollection.SeriesPattern.BubbleSize > 0.0f)
                {
                    // Inverse of the read scale, truncated and capped at 300: BubbleSize 0.25
                    // gives 100, and 1.0 gives 400, which is capped to 300. A non-positive size
                    // falls back to 100.
                    scatter.pcBubbleSizeRatio = (ushort)Math.Min(300, this.m_seriescollection.SeriesPattern.BubbleSize * 400f);
                }
                else
                {
                    scatter.pcBubbleSizeRatio = (ushort)100;
                }
                scatter.fBubbles = 1;
                // SizeRepresentArea true writes 1, the value the reader turns back into true;
                // false writes 2.
                scatter.wBubbleSize = this.m_seriescollection.SeriesPattern.SizeRepresentArea ? (ushort)1 : (ushort)2;
                scatter.fShowNegBubbles = this.m_seriescollection.SeriesPattern.FInvertNeg ? (byte)1 : (byte)0;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(scatter));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Scatter || this.m_seriescollection.SeriesType == SeriesType.ScatterLine || this.m_seriescollection.SeriesType == SeriesType.ScatterSmoothLine)
            {
                Scatter scatter = new Scatter();
                // Plain scatter types write fixed bubble fields with fBubbles 0, which the reader
                // maps to ScatterLine.
                scatter.pcBubbleSizeRatio = (ushort)100;
                scatter.fBubbles = 0;
                scatter.wBubbleSize = (ushort)1;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(scatter));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Radar || this.m_seriescollection.SeriesType == SeriesType.RadarMaker)
            {
                Radar radar = new Radar();
                // Radar with or without markers writes one Radar record carrying the axis-label
                // flag.
                radar.fRdrAxLab = this.m_ShowRadarLabels ? (byte)1 : (byte)0;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(radar));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.FillRadar)
            {
                RadarArea radararea = new RadarArea();
                radararea.fRdrAxLab = this.m_ShowRadarLabels ? (byte)1 : (byte)0;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(radararea));
            }
            else if (this.m_seriescollection.SeriesType == SeriesType.Surface || this.m_seriescollection.SeriesType == SeriesType.SurfaceWireFrame)
            {
                Surf surf = new Surf();
                // Wireframe writes fFillSurface 0 and a filled surface writes 1, mirroring the
                // read test.
                surf.fFillSurface = (this.m_seriescollection.SeriesType == SeriesType.SurfaceWireFrame) ? (byte)0 : (byte)1;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(surf));
            }
        }
        //--------------------------------------------------------------
        void GetSeriesList()
        {
            SeriesList ser = new SeriesList();
            // Only VOHLCStock writes a series list, with four entries numbered 1 to 4; other types
            // write none.
            if (this.m_seriescollection.SeriesType == SeriesType.VOHLCStock)
            {
                ser.cser = 4;
                ser.rgiser = new ushort[4];
                for (ushort i = 0; i < 4; i++)
                {
                    ser.rgiser[i] = (ushort)(i + 1);
                }
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(ser));
            }
        }
        //--------------------------------------------------------------
        void GetCrtLink()
        {
            // A default CrtLink is always written, whatever the chart type.
            CrtLink crtlink = new CrtLink();
            this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(crtlink));
        }
        //--------------------------------------------------------------
        void Get3DChart()
        {
            // The 3D record is written only when 3D info exists and the series type passes
            // Is3DSupported.
            if ((this.View3DInfo != null) && this.Is3DSupported(this.m_seriescollection.SeriesType))
            {
                Chart3D chart3D = new Chart3D();
                // Depth is clamped to 1..2000: 0 becomes 1, 2500 becomes 2000 and 100 stays 100.
                if (this.View3DInfo.pcDepth < 1)
                {
                    chart3D.pcDepth = 1;
                }
                else if (this.View3DInfo.pcDepth > 2000)
                {
                    chart3D.pcDepth = 2000;
                }
                else
                {
                    chart3D.pcDepth = this.View3DInfo.pcDepth;
                }
                // Scaling, 2D walls and height are fixed values here rather than the ones read
                // from the file.
                chart3D.f3DScaling = 1;
                chart3D.fWalls2D = 0;
                chart3D.pcDist = this.View3DInfo.pcDist;
                // GapDepth is scaled back by truncation rather than rounding: 1.5 gives 150 and
                // 1.499 gives 149.
                chart3D.pcGap = (ushort)(this.m_seriescollection.GapDepth * 100f);
                chart3D.pcHeigh = 100;
                // Doughnut is rejected by Is3DSupported, so in practice only Pie writes
                // fNotPieChart 0.
                if (this.m_seriescollection.SeriesType == SeriesType.Pie || this.m_seriescollection.SeriesType == SeriesType.Doughnut)
                {
                    chart3D.fNotPieChart = 0;
                }
                else
                {
                    chart3D.fNotPieChart = 1;
                }
                chart3D.anElev = this.View3DInfo.anElev;
                chart3D.anRot = this.View3DInfo.anRot;
                // Only ClusteredBar writes fCluster 1, matching the read path that turns
                // non-clustered bars into Bar.
                if (this.m_seriescollection.SeriesType == SeriesType.ClusteredBar)
                {
                    chart3D.fCluster = 1;
                }
                else
                {
                    chart3D.fCluster = 0;
                }
                chart3D.fPerspective = this.View3DInfo.FPerspective;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(chart3D));
            }
        }
        //--------------------------------------------------------------
        bool Is3DSupported(SeriesType type)
        {
            // Returns false for ten types: bubble, stacked and 100% stacked line, the three
            // scatter kinds, radar, radar with markers, filled radar and doughnut. Every other
            // type, including plain Line, counts as 3D capable.
            if ((type != SeriesType.Bubble) && (type != SeriesType.StackedLine) && (type != SeriesType.StackedLine100) && (type != SeriesType.Scatter) && ((type != SeriesType.ScatterLine) && (type != SeriesType.ScatterSmoothLine) && ((type != SeriesType.Radar) && (type != SeriesType.RadarMaker))) && ((type != SeriesType.FillRadar) && (type != SeriesType.Doughnut)))
            {
                return true;
            }
            return false;
        }
        //--------------------------------------------------------------
        void GetLegend(IExcelChartWriter writer)
        {
            // The legend block is filled from m_Legend, told whether this is a default chart,
            // written, and then appended in the legend's place in the order.
            if (this.m_Legend != null)
            {
                cj legend = new cj(this);
                legend.SetLegend(this.m_Legend);
                legend.SetDefaultPos(this.m_IsDefaultChart);
                legend.WriteToExcelChart(writer);
                this.ChartFrtInfoCollection.Add(legend);
            }
        }
        //--------------------------------------------------------------
        void GetDropBar(IExcelChartWriter writer)
        {
            // Drop bars are written only for VOHLCStock, up before down, which matches the order
            // the reader assigns them in.
            if ((this.m_seriescollection != null) && (this.m_seriescollection.SeriesType == SeriesType.VOHLCStock))
            {
                this.GetUpBar(writer);
                this.GetDownBar(writer);
            }
        }
        //--------------------------------------------------------------
        void GetUpBar(IExcelChartWriter writer)
        {
            // Nothing is written when the cache has no up-bar settings, so the block count can be
            // zero, one or two.
            if ((this.m_seriescollection != null) && (this.m_seriescollection.UpBarInfo != null))
            {
                cd dropbar = new cd(this);
                DropBarInfo info = this.m_seriescollection.UpBarInfo;
                dropbar.SetDropBar(info);
                dropbar.WriteToExcelChart(writer);
                this.ChartFrtInfoCollection.Add(dropbar);
            }
        }
        //--------------------------------------------------------------
        void GetDownBar(IExcelChartWriter writer)
        {
            // The down bar follows the up bar, so a reader that sees only one block takes it as
            // the up bar.
            if ((this.m_seriescollection != null) && (this.m_seriescollection.DownBarInfo != null))
            {
                cd dropbar = new cd(this);
                DropBarInfo info = this.m_seriescollection.DownBarInfo;
                dropbar.SetDropBar(info);
                dropbar.WriteToExcelChart(writer);
                this.ChartFrtInfoCollection.Add(dropbar);
            }
        }
        //--------------------------------------------------------------
        void GetLine()
        {
            CrtLine crtline = new CrtLine();
            LineFormat lineformat = new LineFormat();
            // Drop lines write CrtLine id 0 followed by a LineFormat, the pairing the reader
            // expects.
            if (this.m_seriescollection.DropLine)
            {
                crtline.id = 0;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(crtline));
                if (this.m_seriescollection.DropLineBorder != null)
                {
                    lineformat.icvLineColor = this.m_seriescollection.DropLineBorder.LineColor;
                    lineformat.rgb = new LongRGB();
                    lineformat.rgb.color = this.m_seriescollection.DropLineBorder.LineColor;
                    lineformat.lns = this.m_seriescollection.DropLineBorder.Style;
                    // Width is capped at 2 and then truncated to short: 3.5 gives 2, and 1.5 gives
                    // 1.
                    lineformat.we = (short)Math.Min(2f, this.m_seriescollection.DropLineBorder.Width);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(lineformat));
                }
                else
                {
                    this.SetNoBorder(lineformat);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(lineformat));
                }
            }
            // Every stock type writes CrtLine id 1, the high-low line the reader uses to detect a
            // stock chart.
            if (this.m_seriescollection.SeriesType == SeriesType.HLCStock || this.m_seriescollection.SeriesType == SeriesType.OHLCStock || this.m_seriescollection.SeriesType == SeriesType.VOHLCStock)
            {
                crtline.id = 1;
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(crtline));
                if (this.m_seriescollection.HighBorderLine != null)
                {
                    lineformat.icvLineColor = this.m_seriescollection.HighBorderLine.LineColor;
                    lineformat.rgb = new LongRGB();
                    lineformat.rgb.color = this.m_seriescollection.HighBorderLine.LineColor;
                    lineformat.lns = this.m_seriescollection.HighBorderLine.Style;
                    lineformat.we = (short)Math.Min(2f, this.m_seriescollection.HighBorderLine.Width);
                    this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(lineformat));
                    // With an explicit high-low border the method ends here, so the no-border
                    // fallback below is skipped.
                    return;
                }
                this.SetNoBorder(lineformat);
                this.ChartFrtInfoCollection.Add(new CHARTFRTINFO(lineformat));
            }
        }
        //--------------------------------------------------------------
        void SetNoBorder(LineFormat lineformat)
        {
            // Fills the format with width -1, a solid style, empty colours and automatic colour;
            // the writer uses it for lines with no stored border.
            if (lineformat != null)
            {
                lineformat.we = -1;
                lineformat.lns = LineStyle.Solid;
                lineformat.icvLineColor = Color.Empty;
                lineformat.fAutoCo = true;
                lineformat.rgb = new LongRGB();
                lineformat.rgb.color = Color.Empty;
            }
        }
        //--------------------------------------------------------------
        void SetNoLine(LineFormat lineformat)
        {
            if (lineformat != null)
            {
                lineformat.we = -1;
                lineformat.lns = LineStyle.None;
                lineformat.icvLineColor = Color.Empty;
                lineformat.fAutoCo = true;
                lineformat.rgb = new LongRGB();
                lineformat.rgb.color = Color.Empty;
            }
        }
        //--------------------------------------------------------------
        void GetDftText(IExcelChartWriter writer)
        {
            // Only HLCStock writes default text: two blocks with indexes 0 and 1, each with ID 4.
            if ((this.m_seriescollection != null) && (this.m_seriescollection.SeriesType == SeriesType.HLCStock))
            {
                blz dftext;
                for (int i = 0; i < 2; i++)
                {
                    dftext = new blz(this);
                    dftext.SetIndex(i);
                    dftext.SetID(4);
                    dftext.WriteToExcelChart(writer);
                    this.ChartFrtInfoCollection.Add(dftext);
                }
            }
        }
        //--------------------------------------------------------------
        void GetData(IExcelChartWriter writer)
        {
            // A data-format block is written only for 3D bubbles, plain scatter and the three
            // stock types; other series types get none.
            cn data = new cn(this);
            data.IsShowChartInfo(true);
            // Bubble and scatter charts pass the shared series pattern to the block, and plain
            // scatter also turns on colour checking.
            if (((this.m_seriescollection.SeriesType == SeriesType.Bubble) && this.m_seriescollection.SeriesPattern.Bubbles3D) || (this.m_seriescollection.SeriesType == SeriesType.Scatter))
            {
                data.SetSeriesPattern(this.m_seriescollection.SeriesPattern);
                if (this.m_seriescollection.SeriesType == SeriesType.Scatter)
                {
                    data.SetCheckColor(true);
                }
                if (this.m_seriescollection.SeriesType == SeriesType.ScatterSmoothLine)
                {
                    data.GetDataChartItem().SmoothLine = true;
                }
                data.WriteToExcelChart(writer);
                this.ChartFrtInfoCollection.Add(data);
            }
            else if ((this.m_seriescollection.SeriesType == SeriesType.HLCStock) || (this.m_seriescollection.SeriesType == SeriesType.OHLCStock) || (this.m_seriescollection.SeriesType == SeriesType.VOHLCStock))
            {
                // Stock charts hand the whole cache to the block and reset its item: new pattern,
                // border with empty colour and width -1 and style None, default fill, no markers
                // and marker size 3.
                data.SetCollection(this.m_seriescollection);
                data.SetBigPattern(new Pattern());
                data.GetDataChartItem().Border = new BorderLine(Color.Empty, -1f);
                data.GetDataChartItem().Border.Style = LineStyle.None;
                data.GetDataChartItem().Fill = new FillInfo();
                data.GetDataChartItem().LineMarker = MarkerType.None;
                data.GetDataChartItem().MarkSize = 3;
                data.WriteToExcelChart(writer);
                this.ChartFrtInfoCollection.Add(data);
            }
        }
    }
}
