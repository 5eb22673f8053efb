/*
 * Parses and rebuilds the category-axis block of a BIFF8 chart. The list constructor calls
 * SetList, which walks raw records from a start index in a fixed order: axis, begin, range,
 * extension, label, font text, plot-area groups, end. It turns the known records into typed
 * records or nested structures in Items and returns how many list entries it used. ReadChart then
 * maps Items onto a new Excel2007 CategoryAxis plus the Cross and CrossCategory fields, so SetList
 * has to run before it. WriteChart goes the other way and appends records built from CategoryAxis
 * to Items in the order SetList expects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// A category axis.
    /// </summary>
    internal class CategoryAxisStructure : ChartStructure
    {
        /// <summary>
        /// Where the other axis crosses.
        /// </summary>
        public AxisLocation Cross { get; set; }

        /// <summary>
        /// The category where the other axis crosses.
        /// </summary>
        public short CrossCategory { get; set; }

        /// <summary>
        /// The category axis.
        /// </summary>
        public ChartAxis CategoryAxis { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CategoryAxisStructure(Structure parent, List<IBiff8Structure> list, int i) : base(parent, list, i)
        {
            // CrossCategory starts at 1 so that an axis with no CatSerRange record still crosses
            // at the first category; ReadChart overwrites it when that record is present.
            CrossCategory = 1;
            // Count records how many list entries SetList consumed, starting at i.
            Count = SetList(list, i);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CategoryAxisStructure(Structure parent) : base(parent)
        {
            // Same starting value as the reading constructor; WriteCatSerRange and
            // WriteAxcExtRecord read CrossCategory when they build their records.
            CrossCategory = 1;
        }

        /// <summary>
        /// Set the list.
        /// </summary>
        protected override int SetList(List<IBiff8Structure> list, int i)
        {
            // count is both the number of entries consumed so far and the offset from i of the
            // entry checked next.
            int count = 0;

            if (i <= list.Count)
            {
                BinaryReader br = null;
                // Entries arrive as raw records; each branch below checks the type, parses the
                // bytes into a typed record and wraps it for Items.
                UndefinedBiff8Structure rec = (UndefinedBiff8Structure)list[i];

                // Each check is optional and runs once, in this sequence, so a record is only
                // picked up at its expected position; for example, a CATLAB placed before a
                // CATSERRANGE leaves the CATSERRANGE unmatched.
                if (rec.Type == BiffRec.AXIS)
                {
                    Axis axis = new Axis();
                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    axis.Read(br);

                    Items.Add(CreateBiffChartRecord(axis));
                    count++;
                    // Moves rec on to the next candidate, which is at offset count from i.
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                if (rec.Type == BiffRec.BEGIN)
                {
                    Begin begin = new Begin();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    begin.Read(br);

                    Items.Add(CreateBiffChartRecord(begin));
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                if (rec.Type == BiffRec.CATSERRANGE)
                {
                    CatSerRange catSerRange = new CatSerRange();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    catSerRange.Read(br);

                    Items.Add(CreateBiffChartRecord(catSerRange));
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                if (rec.Type == BiffRec.AXCEXT)
                {
                    AxcExt axcExt = new AxcExt();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    axcExt.Read(br);

                    Items.Add(CreateBiffChartRecord(axcExt));
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // CHARTFRTINFO is counted as consumed but is neither parsed nor added to Items, so
                // ReadChart and WriteChart never see it.
                if (rec.Type == BiffRec.CHARTFRTINFO)
                {
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                if (rec.Type == BiffRec.CATLAB)
                {
                    CatLab catLab = new CatLab();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    catLab.Read(br);

                    Items.Add(CreateBiffChartRecord(catLab));
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // Ftxt is a nested structure that parses its own records from this position; a
                // Count of 0 means it took nothing and is left out.
                Ftxt ftxt = new Ftxt(this, list, i + count);
                if (ftxt.Count > 0)
                {
                    count += ftxt.Count;
                    Items.Add(ftxt);
                    rec = (UndefinedBiff8Structure)list[i + count];
                }
                // Any number of consecutive plot-area groups may follow. The loop stops when the
                // next entry is not CRTMLFRT, or when a Plotarea consumes nothing, which keeps it
                // from spinning on the same entry.
                while (rec.Type == BiffRec.CRTMLFRT)
                {
                    Plotarea plotarea = new Plotarea(this, list, i + count);
                    if (plotarea.Count <= 0)
                    {
                        break;
                    }
                    count += plotarea.Count;
                    Items.Add(plotarea);
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // The closing END is counted but not added to Items; WriteChart appends a fresh
                // End instead.
                if (rec.Type == BiffRec.END)
                {
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }


                if (br != null)
                {
                    br.Close();
                }
            }

            // Returns 0 when i is beyond list.Count.
            return count;
        }

        /// <summary>
        /// Read the chart items.
        /// </summary>
        public override void ReadChart(IExcelChartReader reader)
        {
            // chart is null when the reader does not implement IExcelChart; in that case the
            // AXCEXT range values below are applied only for date axes.
            IExcelChart chart = reader as IExcelChart;
            // A new axis is created on every call, so values from an earlier ReadChart are
            // discarded.
            CategoryAxis = new Excel2007.CategoryAxis();

            // Items are visited in the order SetList stored them, so CatSerRange is handled before
            // AxcExt, and the AxcExt case can rely on Cross and CrossCategory already being set.
            foreach (DataStructure record in Items)
            {
                if (record is BiffChartRecord)
                {
                    BiffChartRecord brec = record as BiffChartRecord;
                    IBiff8Structure rec = brec.Record;

                    switch (rec.Type)
                    {
                        case (FarPoint.Excel.BiffRec.CHARTFRTINFO):
                            break;
                        case (FarPoint.Excel.BiffRec.AXIS):
                            // Axis
                            Axis axis = rec as Axis;
                            CategoryAxis.AxisType = axis.wType;
                            break;
                        case (FarPoint.Excel.BiffRec.CATSERRANGE):
                            // CatSerRange
                            CatSerRange catSerRange = rec as CatSerRange;
                            if (catSerRange.fReverse == 1)
                            {
                                CategoryAxis.Reverse = true;
                            }
                            if (catSerRange.fBetween == 0)
                            {
                                CategoryAxis.LabelsBetweenTicks = false;
                            }
                            // catLabel 1 turns automatic label spacing on and TickLabelSpacing
                            // becomes 1. If catMark is 3, the block below turns
                            // AutoTickLabelSpacing back off and sets Major to 3.
                            if (catSerRange.catLabel == 1)
                            {
                                CategoryAxis.AutoTickLabelSpacing = true;
                            }
                            if (catSerRange.fMaxCross == 1)
                            {
                                Cross = AxisLocation.AtMaximum;
                            }
                            CrossCategory = catSerRange.catCross;
                            CategoryAxis.TickLabelSpacing = catSerRange.catLabel;

                            // A catMark of 1 keeps the automatic major unit; any larger value
                            // becomes a fixed major unit and also disables automatic label
                            // spacing.
                            if (catSerRange.catMark > 1)
                            {
                                CategoryAxis.AutoMajor = false;
                                CategoryAxis.AutoTickLabelSpacing = false;
                                CategoryAxis.Major = catSerRange.catMark;
                            }
                            break;
                        case (FarPoint.Excel.BiffRec.AXCEXT):
                            // AxcExt
                            AxcExt ax = rec as AxcExt;
                            if (ax.fDateAxis == 1)
                            {
                                ((Excel2007.CategoryAxis)CategoryAxis).DateAxis = true;
                            }
                            // Min, Max, Minor and Major from AXCEXT are applied only for a date
                            // axis whose duBase is 0, or when the chart reader reports that it
                            // cannot support cross axes; otherwise they are ignored.
                            if ((ax.fDateAxis == 1 && (short)ax.duBase == 0) || (chart != null && !chart.SupportCrossAxis()))
                            {
                                if (ax.fAutoMin == 0)
                                {
                                    CategoryAxis.AutoMin = false;
                                }
                                if (ax.fAutoMax == 0)
                                {
                                    CategoryAxis.AutoMax = false;
                                }
                                if (ax.fAutoMinor == 0)
                                {
                                    CategoryAxis.AutoMinor = false;
                                }
                                // Major from AXCEXT applies only if CatSerRange has not already
                                // fixed it; for example, an earlier catMark of 4 leaves AutoMajor
                                // false, so catMajor is ignored.
                                if (ax.fAutoMajor == 0 && CategoryAxis.AutoMajor)
                                {
                                    CategoryAxis.AutoMajor = false;
                                    CategoryAxis.Major = ax.catMajor;
                                }
                                CategoryAxis.Min = ax.catMin;
                                CategoryAxis.Max = ax.catMax;
                                CategoryAxis.Minor = ax.catMinor;
                            }

                            // An AtMaximum set from fMaxCross takes precedence. Otherwise, a
                            // non-automatic cross flag or a cross category past the first makes
                            // the crossing Custom; for example, catCross 2 with fAutoCross 1 still
                            // yields Custom.
                            if (Cross != AxisLocation.AtMaximum)
                            {
                                if (ax.fAutoCross != 1 || CrossCategory > 1)
                                {
                                    Cross = AxisLocation.Custom;
                                }
                            }

                            ((Excel2007.CategoryAxis)CategoryAxis).AutoDate = ax.fAutoDate == 1;
                            break;
                        case (FarPoint.Excel.BiffRec.CATLAB):
                            // CatLab
                            CatLab cat = rec as CatLab;
                            if (CategoryAxis is Excel2007.CategoryAxis)
                            {
                                ((Excel2007.CategoryAxis)CategoryAxis).LabelOffset = (short)cat.wOffset;
                            }
                            break;
                    }
                }
                else if (record is Structure)
                {
                    if (record is Ftxt)
                    {
                        Ftxt ft = record as Ftxt;
                        ft.Read(reader);
                        // Font, rotation and color index are copied as read. ForeColor is
                        // converted with IndexToColor only when the index is non-negative, so a
                        // negative index leaves ForeColor unchanged.
                        CategoryAxis.Font = ft.Font;
                        CategoryAxis.Rotation = ft.Rotation;
                        CategoryAxis.ColorIndex = ft.ColorIndex;
                        if (ft.ColorIndex >= 0)
                        {
                            CategoryAxis.ForeColor = IndexToColor.Convert(ft.ColorIndex);
                        }
                    }
                }
            }

            // Without an Ftxt block, or with one that yields no font, the axis gets the default
            // font, so CategoryAxis.Font is not null after ReadChart.
            if (CategoryAxis.Font == null)
            {
                CategoryAxis.Font = GetDefaultFont();
            }
        }

        /// <summary>
        /// Default font.
        /// </summary>
        private FontInfo GetDefaultFont()
        {
            FontInfo info = new FontInfo();
            // The default font is auto-scaled and its TextProperties are flagged as default.
            info.AutoScale = true;
            info.Properties = new TextProperties();
            info.Properties.Default = true;

            return info;
        }

        /// <summary>
        /// Write the chart.
        /// </summary>
        public override void WriteChart(IExcelChartWriter writer)
        {
            // Nothing is written when CategoryAxis is null. Records are appended to Items, which
            // is not cleared first, in the same order SetList reads them.
            if (CategoryAxis != null)
            {
                WriteAxisRecord();
                Items.Add(CreateBiffChartRecord(new FarPoint.Excel.Begin()));
                WriteCatSerRange();
                WriteAxcExtRecord();
                WriteCatLabRecord();
                WriteFont(writer);
                Items.Add(CreateBiffChartRecord(new FarPoint.Excel.End()));
            }            
        }

        /// <summary>
        /// Write the axis record.
        /// </summary>
        private void WriteAxisRecord()
        {
            FarPoint.Excel.Axis axis = new FarPoint.Excel.Axis();

            // The category axis always writes wType 0, whatever AxisType ReadChart stored.
            axis.wType = 0;
            Items.Add(CreateBiffChartRecord(axis));
        }

        /// <summary>
        /// Write the CatSerRange record.
        /// </summary>
        private void WriteCatSerRange()
        {
            FarPoint.Excel.CatSerRange catSerRange = new FarPoint.Excel.CatSerRange();

            catSerRange.catCross = 1;
            catSerRange.catLabel = 1;
            // catLabel takes an explicit tick label spacing first, then a fixed major unit, else
            // stays 1, and is clamped to 31999; for example, TickLabelSpacing 40000 with automatic
            // spacing off gives 31999.
            if (!CategoryAxis.AutoTickLabelSpacing && CategoryAxis.TickLabelSpacing >= 1)
            {
                catSerRange.catLabel = (short)System.Math.Min(31999, CategoryAxis.TickLabelSpacing);
            }
            else if (!CategoryAxis.AutoMajor && CategoryAxis.Major >= 1)
            {
                catSerRange.catLabel = (short)System.Math.Min(31999, CategoryAxis.Major);
            }
            // catMark mirrors ReadChart: 1 for an automatic major unit, otherwise the clamped
            // Major.
            catSerRange.catMark = 1;
            if (!CategoryAxis.AutoMajor && CategoryAxis.Major >= 1)
            {
                catSerRange.catMark = (short)System.Math.Min(31999, CategoryAxis.Major);
            }
            catSerRange.fBetween = (byte)((CategoryAxis.LabelsBetweenTicks) ? 1 : 0);
            catSerRange.fReverse = (byte)((CategoryAxis.Reverse) ? 1 : 0);
            // A CrossCategory below 1 is raised to 1, and the field itself keeps the corrected
            // value, which WriteAxcExtRecord then uses.
            if (CrossCategory < 1)
            {
                CrossCategory = 1;
            }
            catSerRange.catCross = CrossCategory;

            catSerRange.fMaxCross = (byte)((Cross == AxisLocation.AtMaximum) ? 1 : 0);

            Items.Add(CreateBiffChartRecord(catSerRange));
        }

        /// <summary>
        /// Write the AxcExt record.
        /// </summary>
        private void WriteAxcExtRecord()
        {
            // AxcExt is emitted only for the Excel2007 axis type; other ChartAxis types get no
            // extension record.
            if (CategoryAxis is Excel2007.CategoryAxis)
            {
                FarPoint.Excel.AxcExt axcExt = new FarPoint.Excel.AxcExt();
                Excel2007.CategoryAxis axis = CategoryAxis as Excel2007.CategoryAxis;
                // fAutoBase is always set, and fAutoCross only when Cross is Automatic.
                axcExt.fAutoBase = 1;
                axcExt.fAutoCross = (byte)((Cross == AxisLocation.Automatic) ? 1 : 0);
                axcExt.fAutoDate = (byte)((CategoryAxis.AutoDate) ? 1 : 0);

                if (axis.DateAxis)
                {
                    // The crossing date is shifted by the category: CrossCategory 3 with CrossDate
                    // 100 gives 102, and CrossCategory 1 keeps CrossDate unchanged.
                    axcExt.catCrossDate = (ushort)(CrossCategory - 1 + CategoryAxis.CrossDate);
                    axcExt.fDateAxis = 1;
                    axcExt.fAutoMin = (byte)((axis.AutoMin) ? 1 : 0);
                    axcExt.catMin = (ushort)axis.Min;
                    axcExt.fAutoMax = (byte)((axis.AutoMax) ? 1 : 0);
                    axcExt.catMax = (ushort)axis.Max;
                    axcExt.fAutoMinor = (byte)((axis.AutoMinor) ? 1 : 0);
                    axcExt.catMinor = (ushort)axis.Minor;
                    axcExt.fAutoMajor = (byte)((axis.AutoMajor) ? 1 : 0);
                    axcExt.catMajor = (ushort)axis.Major;
                }
                else
                {
                    // A non-date axis marks every range value as automatic and leaves the cat
                    // value fields at their defaults.
                    axcExt.fDateAxis = 0;
                    axcExt.fAutoMin = 1;
                    axcExt.fAutoMax = 1;
                    axcExt.fAutoMinor = 1;
                    axcExt.fAutoMajor = 1;
                }

                Items.Add(CreateBiffChartRecord(axcExt));
            }
        }

        /// <summary>
        /// Write the CatLab record.
        /// </summary>
        private void WriteCatLabRecord()
        {
            if (CategoryAxis is Excel2007.CategoryAxis)
            {
                Excel2007.CategoryAxis axis = CategoryAxis as Excel2007.CategoryAxis;
                // A negative LabelOffset suppresses the CatLab record entirely.
                if (axis.LabelOffset >= 0)
                {
                    FarPoint.Excel.CatLab catLab = new FarPoint.Excel.CatLab();
                    catLab.frtHeaderOld = new FarPoint.Excel.FrtHeaderOld();
                    // The header type, at and cAutoCatLabelReal are constants; only wOffset comes
                    // from the axis.
                    catLab.frtHeaderOld.rt = 0x856;
                    catLab.frtHeaderOld.grbitFrt = new FarPoint.Excel.FrtFlags();

                    catLab.wOffset = (ushort)axis.LabelOffset;
                    catLab.at = 2;
                    catLab.cAutoCatLabelReal = 0;

                    Items.Add(CreateBiffChartRecord(catLab));
                }
            }
        }

        /// <summary>
        /// Write the axis font.
        /// </summary>
        private void WriteFont(IExcelChartWriter writer)
        {
            // Font text is written only when a font is set. ColorIndex and rotation are carried
            // over, and Ftxt.Write runs before the structure is added to Items.
            if (CategoryAxis.Font != null)
            {
                Ftxt ftxt = new Ftxt(this);

                ftxt.Font = CategoryAxis.Font;
                ftxt.ColorIndex = CategoryAxis.ColorIndex;
                ftxt.Rotation = CategoryAxis.Rotation;
                ftxt.AxisType = FarPoint.Excel.AxisType.CategoryAxis;
                ftxt.Write(writer);

                Items.Add(ftxt);
            }
        }
    }
}
