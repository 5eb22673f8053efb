/*
 * Parses and rebuilds the series-axis block of a BIFF8 chart. SetList consumes an axis, begin,
 * CatSerRange, font text, at most one plot-area group and an end record from the raw list, stores
 * typed records and nested structures in Items, and returns how many entries it used. ReadChart
 * maps those items onto a new Excel2007 SeriesAxis, so it has to follow SetList. WriteChart
 * appends freshly built records to Items in the same order. There are no extension, label or
 * crossing fields here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// A series axis.
    /// </summary>
    internal class SeriesAxisStructure : ChartStructure
    {
        /// <summary>
        /// The series axis.
        /// </summary>
        public ChartAxis SeriesAxis { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SeriesAxisStructure(Structure parent, List<IBiff8Structure> list, int i) : base(parent, list, i)
        {
            // Count records how many list entries SetList consumed, starting at i.
            Count = SetList(list, i);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SeriesAxisStructure(Structure parent) : base(parent)
        {
        }

        /// <summary>
        /// Set the list.
        /// </summary>
        protected override int SetList(List<IBiff8Structure> list, int i)
        {
            // count is both the number of entries consumed and the offset from i of the entry
            // checked next.
            int count = 0;

            // Returns 0 when i is not a valid index into list.
            if (i < list.Count)
            {
                BinaryReader br = null;
                UndefinedBiff8Structure rec = (UndefinedBiff8Structure)list[i];

                // Records match only in this fixed order; an absent record is skipped and the next
                // check looks at the same entry.
                if (rec.Type == BiffRec.AXIS)
                {
                    Axis axis = new Axis();
                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    axis.Read(br);

                    Items.Add(CreateBiffChartRecord(axis));
                    count++;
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

                // Ftxt parses its own records from this position; a Count of 0 means it took
                // nothing and is left out.
                Ftxt ftxt = new Ftxt(this, list, i + count);
                if (ftxt.Count > 0)
                {
                    count += ftxt.Count;
                    Items.Add(ftxt);
                    rec = (UndefinedBiff8Structure)list[i + count];
                }
                // Only one plot-area group is read here; rec is re-read even when the Plotarea
                // consumed nothing.
                if (rec.Type == BiffRec.CRTMLFRT)
                {
                    Plotarea plotarea = new Plotarea(this, list, i + count);
                    if (plotarea.Count > 0)
                    {
                        count += plotarea.Count;
                        Items.Add(plotarea);
                    }
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // END is parsed and kept in Items; ReadChart has no case for it and passes over
                // it.
                if (rec.Type == BiffRec.END)
                {
                    FarPoint.Excel.End end = new FarPoint.Excel.End();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    end.Read(br);

                    Items.Add(CreateBiffChartRecord(end));

                    count++;
                }

                if (br != null)
                {
                    br.Close();
                }
            }

            return count;
        }

        /// <summary>
        /// Read the chart items.
        /// </summary>
        public override void ReadChart(IExcelChartReader reader)
        {
            // A new axis is created on every call, discarding values from an earlier ReadChart.
            SeriesAxis = new Excel2007.SeriesAxis();

            foreach (DataStructure record in Items)
            {
                if (record is BiffChartRecord)
                {
                    BiffChartRecord brec = record as BiffChartRecord;
                    IBiff8Structure rec = brec.Record;

                    switch (rec.Type)
                    {
                        case (FarPoint.Excel.BiffRec.AXIS):
                            // Axis
                            Axis axis = rec as Axis;
                            SeriesAxis.AxisType = axis.wType;
                            break;                           
                        case (FarPoint.Excel.BiffRec.CATSERRANGE):
                            // CatSerRange
                            CatSerRange catSerRange = rec as CatSerRange;
                            if (catSerRange.fReverse == 1)
                            {
                                SeriesAxis.Reverse = true;
                            }
                            // catLabel 1 means automatic label spacing. For example, catLabel 1
                            // with catMark 4 gives Major 4, with AutoMajor and
                            // AutoTickLabelSpacing both ending false.
                            if (catSerRange.catLabel == 1)
                            {
                                SeriesAxis.AutoTickLabelSpacing = true;
                            }
                            SeriesAxis.TickLabelSpacing = catSerRange.catLabel;
                            // Major takes catMark unconditionally, including the value 1, while
                            // AutoMajor changes only when catMark exceeds 1.
                            SeriesAxis.Major = catSerRange.catMark;

                            if (catSerRange.catMark > 1)
                            {
                                SeriesAxis.AutoMajor = false;
                                SeriesAxis.AutoTickLabelSpacing = false;
                            }
                            break;
                    }
                }
                else if (record is Structure)
                {
                    if (record is Ftxt)
                    {
                        Ftxt ft = record as Ftxt;
                        // ForeColor is converted with IndexToColor only for a non-negative index;
                        // a negative one leaves it unchanged.
                        ft.Read(reader);
                        SeriesAxis.Font = ft.Font;
                        SeriesAxis.Rotation = ft.Rotation;
                        SeriesAxis.ColorIndex = ft.ColorIndex;
                        if (ft.ColorIndex >= 0)
                        {
                            SeriesAxis.ForeColor = IndexToColor.Convert(ft.ColorIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write the chart.
        /// </summary>
        public override void WriteChart(IExcelChartWriter writer)
        {
            // Nothing is written when SeriesAxis is null; records are appended to Items without
            // clearing it.
            if (SeriesAxis != null)
            {
                WriteAxisRecord();
                Items.Add(CreateBiffChartRecord(new FarPoint.Excel.Begin()));
                WriteCatSerRange();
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

            // The series axis always writes wType 2, whatever AxisType ReadChart stored.
            axis.wType = 2;
            Items.Add(CreateBiffChartRecord(axis));
        }

        /// <summary>
        /// Write the CatSerRange record.
        /// </summary>
        private void WriteCatSerRange()
        {
            FarPoint.Excel.CatSerRange catSerRange = new FarPoint.Excel.CatSerRange();

            // catCross stays 1, and no crossing flag is written for this axis.
            catSerRange.catCross = 1;
            catSerRange.catLabel = 1;
            // catLabel uses an explicit tick label spacing first, then a fixed major unit, else 1,
            // clamped to 31999.
            if (!SeriesAxis.AutoTickLabelSpacing && SeriesAxis.TickLabelSpacing >= 1)
            {
                catSerRange.catLabel = (short)System.Math.Min(31999, SeriesAxis.TickLabelSpacing);
            }
            else if (!SeriesAxis.AutoMajor && SeriesAxis.Major >= 1)
            {
                catSerRange.catLabel = (short)System.Math.Min(31999, SeriesAxis.Major);
            }
            // catMark is 1 for an automatic major unit, otherwise the clamped Major; for example,
            // Major 5 with AutoMajor off gives 5.
            catSerRange.catMark = 1;
            if (!SeriesAxis.AutoMajor && SeriesAxis.Major >= 1)
            {
                catSerRange.catMark = (short)System.Math.Min(31999, SeriesAxis.Major);
            }
            catSerRange.fBetween = (byte)((SeriesAxis.LabelsBetweenTicks) ? 1 : 0);
            catSerRange.fReverse = (byte)((SeriesAxis.Reverse) ? 1 : 0);

            Items.Add(CreateBiffChartRecord(catSerRange));
        }

        /// <summary>
        /// Write the axis font.
        /// </summary>
        private void WriteFont(IExcelChartWriter writer)
        {
            // Font text is written only when a font is set; rotation and axis type are carried
            // over, and Ftxt.Write runs before the structure is added to Items.
            if (SeriesAxis.Font != null)
            {
                Ftxt ftxt = new Ftxt(this);

                ftxt.Font = SeriesAxis.Font;
                ftxt.Rotation = SeriesAxis.Rotation;
                ftxt.AxisType = FarPoint.Excel.AxisType.SeriesAxis;
                ftxt.Write(writer);

                Items.Add(ftxt);
            }
        }
    }
}
