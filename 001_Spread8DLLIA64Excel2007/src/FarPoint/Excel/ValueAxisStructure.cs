/*
 * Parses and rebuilds the value-axis block of a BIFF8 chart. SetList walks raw records from a
 * start index: axis, begin, ValueRange, an optional CHARTFRTINFO that is skipped, a YMult group,
 * font text, one plot-area group and an end. It stores typed records and nested structures in
 * Items and returns the number of entries used. ReadChart, which must follow SetList, maps those
 * items onto a new Excel2007 ValueAxis plus the Cross and CrossValue fields, converting log-scale
 * exponents back to values. WriteChart appends records built from ValueAxis to Items in the same
 * order, converting values back to exponents for log axes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FarPoint.Excel
{
    /// <summary>
    /// A value axis.
    /// </summary>
    internal class ValueAxisStructure : ChartStructure
    {
        /// <summary>
        /// The value where the other axis crosses.
        /// </summary>
        public double CrossValue { get; set; }

        /// <summary>
        /// Where the other axis crosses.
        /// </summary>
        public AxisLocation Cross { get; set; }

        /// <summary>
        /// The value axis.
        /// </summary>
        public ChartAxis ValueAxis { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ValueAxisStructure(Structure parent, List<IBiff8Structure> list, int i) : base(parent, list, i)
        {
            // Count records how many list entries SetList consumed, starting at i.
            Count = SetList(list, i);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ValueAxisStructure(Structure parent) : base(parent)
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

            // Returns 0 when i is beyond list.Count.
            if (i <= list.Count)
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

                if (rec.Type == BiffRec.VALUERANGE)
                {
                    ValueRange valueRange = new ValueRange();

                    br = new BinaryReader(new MemoryStream(rec.Bytes));
                    valueRange.Read(br);

                    Items.Add(CreateBiffChartRecord(valueRange));
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // CHARTFRTINFO is counted but neither parsed nor added to Items.
                if (rec.Type == BiffRec.CHARTFRTINFO)
                {
                    count++;
                    rec = (UndefinedBiff8Structure)list[i + count];
                }

                // YMult is a nested structure that parses its own records; if it consumes nothing
                // it is left out of Items, and rec is re-read at the same position.
                if (rec.Type == BiffRec.YMULT)
                {
                    YMult ym = new YMult(this, list, i + count);
                    if (ym.Count > 0)
                    {
                        count += ym.Count;
                        Items.Add(ym);
                    }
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
                // Only one plot-area group is read; rec is refreshed even when the Plotarea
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

                // END is parsed and kept in Items; ReadChart has no case for it.
                if (rec.Type == BiffRec.END)
                {
                    End end = new End();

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
            // A new axis is created on every call. The later casts to Excel2007.ValueAxis for
            // LogBase and DisplayUnit rely on it being created as that type here.
            ValueAxis = new Excel2007.ValueAxis();

            foreach (DataStructure record in Items)
            {
                if (record is BiffChartRecord)
                {
                    BiffChartRecord brec = record as BiffChartRecord;
                    IBiff8Structure rec = brec.Record;

                    switch (rec.Type)
                    {
                        case (BiffRec.AXIS):
                            // Axis
                            Axis axis = rec as Axis;
                            ValueAxis.AxisType = axis.wType;
                            break;
                        case (BiffRec.VALUERANGE):
                            // ValueRange
                            ValueRange valueRange = rec as ValueRange;
                            // Each limit is taken only when its auto flag is 0; otherwise the axis
                            // default stays. On a log axis the record holds base-10 exponents, so
                            // numMin 2 becomes Min 100 and numMajor 1 becomes Major 10.
                            if (valueRange.fAutoMin == 0)
                            {
                                ValueAxis.AutoMin = false;
                                ValueAxis.Min = (valueRange.fLog == 1) ? Math.Pow(10, valueRange.numMin) : valueRange.numMin;
                            }
                            if (valueRange.fAutoMax == 0)
                            {
                                ValueAxis.AutoMax = false;
                                ValueAxis.Max = (valueRange.fLog == 1) ? Math.Pow(10, valueRange.numMax) : valueRange.numMax;
                            }
                            if (valueRange.fAutoMinor == 0)
                            {
                                ValueAxis.AutoMinor = false;
                                ValueAxis.Minor = (valueRange.fLog == 1) ? Math.Pow(10, valueRange.numMinor) : valueRange.numMinor;
                            }
                            if (valueRange.fAutoMajor == 0)
                            {
                                ValueAxis.AutoMajor = false;
                                ValueAxis.Major = (valueRange.fLog == 1) ? Math.Pow(10, valueRange.numMajor) : valueRange.numMajor;
                            }
                            if (valueRange.fReversed == 1)
                            {
                                ValueAxis.Reverse = true;
                            }
                            if (valueRange.fLog == 1)
                            {
                                ((Excel2007.ValueAxis)ValueAxis).LogBase = true;
                            }
                            // fMaxCross takes precedence. CrossValue is set only for a Custom
                            // crossing, so with automatic crossing it keeps whatever value it
                            // already had.
                            if (valueRange.fMaxCross == 1)
                            {
                                Cross = AxisLocation.AtMaximum;
                            }
                            else if (valueRange.fAutoCross != 1)
                            {
                                Cross = AxisLocation.Custom;
                                CrossValue = valueRange.numCross;
                            }
                            break;
                    }
                }
                else if (record is Structure)
                {
                    if (record is YMult)
                    {
                        YMult ym = record as YMult;
                        // The YMult multiplier becomes the axis display unit.
                        ym.Read(reader);
                        ((Excel2007.ValueAxis)ValueAxis).DisplayUnit = ym.Multiplier;
                    }
                    else if (record is Ftxt)
                    {
                        Ftxt ft = record as Ftxt;
                        ft.Read(reader);
                        ValueAxis.Font = ft.Font;
                        ValueAxis.Rotation = ft.Rotation;
                        ValueAxis.ColorIndex = ft.ColorIndex;
                        // ForeColor is converted with IndexToColor only for a non-negative index;
                        // a negative one leaves it unchanged.
                        if (ft.ColorIndex >= 0)
                        {
                            ValueAxis.ForeColor = IndexToColor.Convert(ft.ColorIndex);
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
            // Nothing is written when ValueAxis is null. Records are appended to Items, without
            // clearing it, in the same order SetList reads them.
            if (ValueAxis != null)
            {
                WriteAxisRecord();
                Items.Add(CreateBiffChartRecord(new FarPoint.Excel.Begin()));
                WriteValueRangeRecord();
                WriteYMultRecord(writer);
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

            // wType is copied from ValueAxis.AxisType, so a type read by ReadChart is written back
            // unchanged.
            axis.wType = (short)ValueAxis.AxisType;
            Items.Add(CreateBiffChartRecord(axis));
        }

        /// <summary>
        /// Write the ValueRange record.
        /// </summary>
        private void WriteValueRangeRecord()
        {
            FarPoint.Excel.ValueRange valueRange = new FarPoint.Excel.ValueRange();

            // When ValueAxis is not the Excel2007 type, the record is still added, with its
            // default field values.
            if (ValueAxis is Excel2007.ValueAxis)
            {
                Excel2007.ValueAxis valueAxis = ValueAxis as Excel2007.ValueAxis;
                valueRange.fAutoMin = (byte)((valueAxis.AutoMin) ? 1 : 0);
                valueRange.fAutoMax = (byte)((valueAxis.AutoMax) ? 1 : 0);
                valueRange.fAutoMinor = (byte)((valueAxis.AutoMinor) ? 1 : 0);
                valueRange.fAutoMajor = (byte)((valueAxis.AutoMajor) ? 1 : 0);
                valueRange.fAutoCross = (byte)((Cross == AxisLocation.Automatic) ? 1 : 0);
                // On a log axis, Min and Max are written as base-10 exponents, the inverse of
                // ReadChart; for example, Max 1000 becomes 3. They are converted even when their
                // auto flags are set.
                valueRange.numMin = (valueAxis.LogBase) ? Math.Log10(valueAxis.Min) : valueAxis.Min;
                valueRange.numMax = (valueAxis.LogBase) ? Math.Log10(valueAxis.Max) : valueAxis.Max;
                // Minor and major units are written as 0 when automatic; otherwise they are
                // converted like the limits.
                valueRange.numMinor = (valueAxis.AutoMinor) ? 0 : ((valueAxis.LogBase) ? Math.Log10(valueAxis.Minor) : valueAxis.Minor);
                valueRange.numMajor = (valueAxis.AutoMajor) ? 0 : ((valueAxis.LogBase) ? Math.Log10(valueAxis.Major) : valueAxis.Major);
                valueRange.fReversed = (byte)((valueAxis.Reverse) ? 1 : 0);
                valueRange.fLog = (byte)((valueAxis.LogBase) ? 1 : 0);
                valueRange.fMaxCross = (byte)((Cross == AxisLocation.AtMaximum) ? 1 : 0);
                // numCross is always written from CrossValue, whatever Cross is.
                valueRange.numCross = CrossValue;
            }

            Items.Add(CreateBiffChartRecord(valueRange));
        }

        /// <summary>
        /// Write the display unit multiplier.
        /// </summary>
        /// <param name="writer"></param>
        private void WriteYMultRecord(IExcelChartWriter writer)
        {
            Excel2007.ValueAxis valueAxis = ValueAxis as Excel2007.ValueAxis;

            if (valueAxis != null)
            {
                // A display unit of 1 writes no YMult record, and zero or negative units are
                // skipped too; for example, DisplayUnit 1000 writes a record with multiplier 1000.
                if (valueAxis.DisplayUnit != 1d && valueAxis.DisplayUnit > 0d)
                {
                    YMult ym = new YMult(this);
                    ym.Multiplier = valueAxis.DisplayUnit;
                    ym.Write(writer);
                    Items.Add(ym);
                }
            }
        }

        /// <summary>
        /// Write the axis font.
        /// </summary>
        private void WriteFont(IExcelChartWriter writer)
        {
            // Font text is written only when a font is set; rotation, axis type and color index
            // are carried over, and Ftxt.Write runs before the structure is added to Items.
            if (ValueAxis.Font != null)
            {
                Ftxt ftxt = new Ftxt(this);

                ftxt.Font = ValueAxis.Font;
                ftxt.Rotation = ValueAxis.Rotation;
                ftxt.AxisType = FarPoint.Excel.AxisType.ValueAxis;
                ftxt.ColorIndex = ValueAxis.ColorIndex;
                ftxt.Write(writer);

                Items.Add(ftxt);
            }
        }
    }
}
