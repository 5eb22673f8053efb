/*
 * Translates the axis-formatting block of a BIFF8 chart stream into a ChartFormat and back. On
 * load, the constructor calls InitFormats, which walks the raw record list from a start index. It
 * parses each recognised record, in a fixed sequence, into the inherited formats list and returns
 * how many list entries it consumed. BuildFromRecords later turns those parsed records into a
 * fresh ChartFormat and sets the ifmt and axisOn fields. On save, Write rebuilds records from the
 * ChartFormat in the same sequence the reader expects, with the AxisLine side id written before
 * each LineFormat to tie it to a border.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel
{
    internal class AxisFormatContainer : Container
    {
        /// <summary>
        /// Container-level axis line flag. It starts true and is cleared on read only by a bottom
        /// (id 0) line format that has the axis flag clear and no line style. On write, when false,
        /// it forces the bottom line format to no line.
        /// </summary>
        private bool axisOn;
        /// <summary>
        /// Number format index taken from the IFmtRecord. -1 means none was read or set, and in
        /// that case CreateIFMTRecord writes a record only for a value axis.
        /// </summary>
        private int ifmt;
        /// <summary>
        /// Built by BuildFromRecords or supplied through SetChartFormat. Write emits nothing while
        /// it is null.
        /// </summary>
        private ChartFormat m_chartFormat;
        /// <summary>
        /// Write-only axis kind, consulted only by CreateIFMTRecord and only when no number format
        /// index is set.
        /// </summary>
        private AxisType axistyle;

        /// <summary>
        /// Parsing constructor: records start at lOffset in aList. mLineOffset receives the number
        /// of list entries this container consumed, so the caller can skip past them.
        /// </summary>
        public AxisFormatContainer(BiffChart chart, List<IBiff8Structure> aList, int lOffset)
            : base(chart, aList, lOffset)
        {
            axisOn = true;
            ifmt = -1;
            mLineOffset = InitFormats(aList, lOffset);
        }

        /// <summary>
        /// Empty container for the save path; its formats are produced later by Write from a
        /// ChartFormat set through SetChartFormat.
        /// </summary>
        public AxisFormatContainer(BiffChart chart)
            : base(chart)
        {
            axisOn = true;
            ifmt = -1;
        }
        
        public bool IsAxisLineOn()
        {
            return axisOn;
        }
        
        public void AxisLineOn(bool axisOn)
        {
            this.axisOn = axisOn;
        }
    
        public ChartFormat GetChartFormat()
        {
            return m_chartFormat;
        }
        
        public void SetChartFormat(ChartFormat chartFormat)
        {
            this.m_chartFormat = chartFormat;
        }

        internal AxisType AxisType
        {
            set { this.axistyle = value; }
        }

        internal int NumberFormat
        {
            get { return ifmt; }
            set { ifmt = value; }
        }

        /// <summary>
        /// Each check looks only at the current entry and runs once in a fixed order: number
        /// format, tick, font, line pairs, area, frame, shape props, text props. A record type that
        /// appears out of that order is left unconsumed. The return value counts list entries, not
        /// bytes: it advances by one per simple record, or by the length a nested container
        /// reports. Example: IFMT, TICK, AXISLINE, LINEFORMAT followed by an unrelated record
        /// returns 4. The list must hold an entry after the last consumed one, because each step
        /// reads the next index.
        /// </summary>
        protected override int InitFormats(List<IBiff8Structure> biff, int i)
        {
            int offset = 0;

            // A start index past the end of the list consumes nothing and returns 0.
            if(i > biff.Count)
                return offset;

            BinaryReader reader = null;

            // Every entry is expected to still be an UndefinedBiff8Structure holding raw bytes;
            // the cast throws for any other type.
            UndefinedBiff8Structure undefined = (UndefinedBiff8Structure)biff[i];

            if (undefined.Type == BiffRec.IFMTRECORD)
            {
                IFmtRecord ifmt = new IFmtRecord();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                ifmt.Read(reader);
                formats.Add(BuildRecord(ifmt));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.TICK)
            {
                Tick tick = new Tick();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                tick.Read(reader);
                formats.Add(BuildRecord(tick));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.FONTX)
            {
                FontX fontx = new FontX();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                fontx.Read(reader); 
                formats.Add(BuildRecord(fontx));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            // Each pass takes an optional AxisLine and then an optional LineFormat, so the pairs
            // stay in list order. BuildFromRecords relies on that order to give each LineFormat
            // the side id of the AxisLine before it.
            while (undefined.Type == BiffRec.AXISLINE ||
                    undefined.Type == BiffRec.LINEFORMAT)
            {
                AxisLine axisLine = null;
                LineFormat lineFormat = null;
                if (undefined.Type == BiffRec.AXISLINE)
                {
                    axisLine = new AxisLine();
                    reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                    axisLine.Read(reader);
                    formats.Add(BuildRecord(axisLine));
                    offset++;
                    undefined = (UndefinedBiff8Structure)biff[i + offset];
                }

                if (undefined.Type == BiffRec.LINEFORMAT)
                {              
                    lineFormat = new LineFormat();
                    reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                    lineFormat.Read(reader);
                    formats.Add(BuildRecord(lineFormat));
                    offset++;
                    undefined = (UndefinedBiff8Structure)biff[i + offset];
                }
            }

            if (undefined.Type == BiffRec.AREAFORAMT)
            {
                AreaFormat areafmt = new AreaFormat();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                areafmt.Read(reader);
                formats.Add(BuildRecord(areafmt));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            Frame frame;
            // The frame is a nested container that parses its own run of entries. It is added to
            // formats, and the offset advanced, only when its reported length is non-zero.
            if (undefined.Type == BiffRec.GELFRAME)
            {
                frame = new Frame(this, biff, i + offset);
                if (frame.GetByteLength() > 0)
                {
                    offset += frame.GetByteLength();
                    formats.Add(frame);
                }
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }


            // Shape-properties runs are also nested containers, and several may follow one
            // another.
            while (undefined.Type == BiffRec.SHAPEPROPSSTREAM)
            {
                ShapePropsContainer shapeProps = new ShapePropsContainer(this, biff, i + offset);
                if (shapeProps.GetByteLength() > 0)
                {
                    offset += shapeProps.GetByteLength();
                    formats.Add(shapeProps);
                }
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.TEXTPROPSSTREAM)
            {
                TextPropsStream textProp = new TextPropsStream();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                textProp.Read(reader);
                formats.Add(BuildRecord(textProp));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];

                // Continuation records after the text-properties stream are kept as separate
                // records, in order, right after it.
                while (undefined.Type == BiffRec.CONTINUEFRT12)
                {
                    ContinueFrt12 continueFrt12 = new ContinueFrt12(undefined.Size);
                    reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                    continueFrt12.Read(reader);
                    formats.Add(BuildRecord(continueFrt12));

                    offset++;
                    undefined = (UndefinedBiff8Structure)biff[i + offset];
                }
            }

            if (reader != null)
            {
                reader.Close();
            }

            return offset;
        }
  
        /// <summary>
        /// Walks formats in parse order and rebuilds m_chartFormat from scratch, so the order
        /// matters. linefmt carries the id of the last AxisLine to the LineFormat after it. The
        /// Frame, parsed after the AreaFormat, then refines or discards the fill the AreaFormat set
        /// up.
        /// </summary>
        public override void BuildFromRecords(IExcelChartReader builder)
        {
            m_chartFormat = new ChartFormat();
            // Stays -1 until an AxisLine is seen. A LineFormat that arrives while it is -1, or
            // with any id above 3, produces a border that is attached to no side.
            short linefmt = -1;

            foreach (Record record in formats)
            {
                if (record is CommonRecord)
                {
                    CommonRecord commonRec = record as CommonRecord;
                    IBiff8Structure chartRecord = commonRec.Record;
                    BiffRec type = chartRecord.Type;
                    switch (type)
                    {
                        case BiffRec.IFMTRECORD:
                             IFmtRecord ifmt = chartRecord as IFmtRecord;
                             this.ifmt = ifmt.ifmt;
                            break;
                        case BiffRec.TICK:
                            Tick tick = chartRecord as Tick;
                            // A non-zero minor tick type turns minor gridlines on. A zero major
                            // tick type or label type turns the matching setting off; non-zero
                            // leaves whatever the new ChartFormat holds.
                            if (tick.tktMinor != 0)
                            {
                                m_chartFormat.ShowMinorGridLines(true);
                            }
                            if (tick.tktMajor == 0)
                            {
                                m_chartFormat.ShowMajorGridLines(false);
                            }
                            if (tick.tlt == 0)
                            {
                                m_chartFormat.ShowAxisLine(false);
                            }
                            m_chartFormat.ForeRGB = tick.icvTextColor;
                            if (tick.trot == 255) // stack letters on top of each other.
                            {
                                m_chartFormat.VerticalTextType = TextVerticalType.wordArtVert;
                                m_chartFormat.RotationDegree = 0;
                            }
                            else
                            {
                                // Any other byte is a rotation, converted by
                                // Get360RotationFromByte; CreateTickRecord converts it back with
                                // GetTickFromRotation for horizontal text.
                                m_chartFormat.VerticalTextType = TextVerticalType.horz;
                                m_chartFormat.RotationDegree = BiffUtil.Get360RotationFromByte(tick.trot);
                            }
                            break;
                        case BiffRec.FONTX:
                            FontX fontx = chartRecord as FontX;
                            m_chartFormat.FontIndex = (short)fontx.iFont;
                           break;
                        case BiffRec.AXISLINE:
                            AxisLine axisLine = chartRecord as AxisLine;
                            linefmt = axisLine.id;
                            break;
                        case BiffRec.LINEFORMAT:
                            LineFormat lineformat = chartRecord as LineFormat;
                            ChartBorder border = new ChartBorder();
                            // A line counts as switched off only when the axis flag is clear and
                            // the style is None together. For the bottom side (id 0) this also
                            // clears the container-level axisOn, which CreateLineFormats then uses
                            // to write the bottom line as off again.
                            if (!(lineformat.fAxisOn) && (lineformat.lns == LineStyle.None))
                            {
                                border.SetLineOn(false);
                                if (linefmt == 0)
                                {
                                    axisOn = false;
                                }
                            }
                            border.SetBorderLine(new BorderLine());
                            border.GetBorderLine().LineColor = lineformat.icvLineColor;
                            border.GetBorderLine().Style = (LineStyle)lineformat.lns;
                            // The stored weight is scaled by 1.5 for the border width.
                            // FillLineFormat reverses it only by capping at 2 and truncating:
                            // weight 1 reads as 1.5 and writes back as 1, and weight 2 reads as 3
                            // and writes back as 2.
                            border.GetBorderLine().Width = (lineformat.we * 1.5f);

                            // Side ids follow the mapping CreateLineFormats writes: 0 bottom, 1
                            // left, 2 right, 3 top. Only the top border also records the
                            // automatic-color flag.
                            if (linefmt == 0)
                            {
                                m_chartFormat.BottomBorder = border;
                            }
                            else if (linefmt == 1)
                            {
                                m_chartFormat.LeftBorder = border;
                            }
                            else if (linefmt == 2)
                            {
                                m_chartFormat.RightBorder = border;
                            }
                            else if (linefmt == 3)
                            {
                                m_chartFormat.TopBorder = border;
                                m_chartFormat.TopBorder.SetAutoColor(lineformat.fAuto);
                            }
                            break;
                        case BiffRec.AREAFORAMT:
                            AreaFormat areaFormat = chartRecord as AreaFormat;
                            // When fAuto is set, no FillInfo is created. When fAuto is clear, a
                            // FillInfo is created, but its colors are copied only when the fill
                            // pattern is non-zero.
                            m_chartFormat.AreaAutomatic = areaFormat.fAuto;
                            if (!areaFormat.fAuto)
                            {
                                FillInfo fillInfo = new FillInfo();
                                if (areaFormat.fls != 0) // background fill
                                {
                                    fillInfo.BackColor = areaFormat.rgbBack.color;
                                    fillInfo.ForeColor = areaFormat.rgbFore.color;
                                }
                                m_chartFormat.BackgroundFillInfo = fillInfo;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (record is Frame)
                {
                    // The frame reads its own nested records first, so its fill type and colors
                    // are available. It can only adjust a FillInfo that the AreaFormat already
                    // created.
                    Frame frame = record as Frame;
                    frame.ReadRecords(builder);
                    if (m_chartFormat.BackgroundFillInfo != null)
                    {
                        // A solid fill keeps only the foreground: the back color is cleared and
                        // the fore color replaced when the frame has one. A gradient copies the
                        // shading style and any non-empty colors. Any other frame fill drops the
                        // background fill entirely.
                        if (frame.GetFill())
                        {
                            m_chartFormat.BackgroundFillInfo.BackColor = System.Drawing.Color.Empty;
                            System.Drawing.Color foreRGB = frame.Forecolor;
                            if(!foreRGB.IsEmpty)
                                m_chartFormat.BackgroundFillInfo.ForeColor = frame.Forecolor;
                        }
                        else if (frame.IsGradient())
                        {
                            m_chartFormat.BackgroundFillInfo.ShadingStyle = frame.GetShadingStyle();
                            System.Drawing.Color foreRGB = frame.Forecolor;
                            if (!foreRGB.IsEmpty)
                                m_chartFormat.BackgroundFillInfo.ForeColor = frame.Forecolor;
                            if (!frame.Backcolor.IsEmpty)
                                m_chartFormat.BackgroundFillInfo.BackColor = frame.Backcolor;
                        }
                        else
                        {
                            m_chartFormat.BackgroundFillInfo = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends records to formats in the order InitFormats reads them, from number format
        /// through frame. Text and shape property streams are not produced here, and nothing is
        /// written while no ChartFormat is set.
        /// </summary>
        public override void Write(IExcelChartWriter writer)
        {
            if (m_chartFormat != null)
            {
                CreateIFMTRecord();
                CreateTickRecord();
                CreateFontXRecord();
                CreateLineFormats();
                CreateAreaFormats();
                CreateFrame(writer);
            }
        }

        void CreateIFMTRecord()
        {
            IFmtRecord ifmt = new IFmtRecord();

            // -1 marks no number format. A set index is written as-is, cast to an unsigned 16-bit
            // value.
            if (this.ifmt != -1)
            {
                ifmt.ifmt = (ushort)this.ifmt;
                formats.Add(BuildRecord(ifmt));
            }
            else if (axistyle == AxisType.ValueAxis)
            {
                //"GENERAL" FORMAT FOR Value Axis Label Format
                formats.Add(BuildRecord(ifmt));
            }                       
        }
        void CreateTickRecord()
        {
            Excel.Tick tick = new Tick();
            // Major is written as 2, minor as 1 and the label type as 3 when on, and 0 when off.
            // The reader only tests these for zero versus non-zero.
            tick.tktMajor = (byte)(m_chartFormat.ShowMajorGridLines() ? 0x02 : 0x00);
            tick.tktMinor = (byte)(m_chartFormat.ShowMinorGridLines() ? 0x01 : 0x00);
            tick.tlt = (byte)(m_chartFormat.ShowAxisLine() ? 0x03 : 0x00);
            tick.wBkgMode = (byte)1; // Opaque
            tick.rgb = new LongRGB();
            tick.rgb.color = m_chartFormat.ForeRGB;
            tick.icvTextColor = m_chartFormat.ForeRGB;
            // The rotation byte depends on text direction. Both word-art vertical types become
            // stacked (255), which the reader maps back to wordArtVert only. Horizontal text uses
            // RotationDegree. The east-Asian, Mongolian and plain vertical types are written as 90
            // degrees, and vert270 as -90. For any other type no trot value is assigned.
            if (m_chartFormat.VerticalTextType == TextVerticalType.wordArtVert ||
                     m_chartFormat.VerticalTextType == TextVerticalType.wordArtVertRtl) 
            { // 255 = stack letters vertically
                tick.trot = (byte)0xff;
            }
            else if (m_chartFormat.VerticalTextType == TextVerticalType.horz)
            {
                tick.trot = (byte)BiffUtil.GetTickFromRotation(m_chartFormat.RotationDegree);
            }
            else if (m_chartFormat.VerticalTextType == TextVerticalType.eaVert ||
                     m_chartFormat.VerticalTextType == TextVerticalType.mongolianVert ||
                     m_chartFormat.VerticalTextType == TextVerticalType.vert)
            {
                tick.trot = (byte)BiffUtil.GetTickFromRotation(90);
            }
            else if (m_chartFormat.VerticalTextType == TextVerticalType.vert270)
            {
                tick.trot = (byte)BiffUtil.GetTickFromRotation(-90);
            }
            formats.Add(BuildRecord(tick));
        }
        void CreateFontXRecord()
        {
            // FontIndex -1 means no font was set, so no FontX record is written.
            if (m_chartFormat.FontIndex != -1)
            {
                FontX fontx = new FontX();
                fontx.iFont = (ushort)m_chartFormat.FontIndex;
                formats.Add(BuildRecord(fontx));
            }
        }
        /// <summary>
        /// Writes one AxisLine/LineFormat pair per non-null border, with side ids 0 bottom, 1 left,
        /// 2 right and 3 top, so BuildFromRecords can map them back. The reused locals are replaced
        /// with new objects for each side.
        /// </summary>
        void CreateLineFormats()
        {
            AxisLine axisLine = null;
            LineFormat lineFormat = null;
         
            if (m_chartFormat.BottomBorder != null)
            {
                axisLine = new AxisLine();
                axisLine.id = (short)0;
                lineFormat = new LineFormat();
                // The bottom side takes its axis flag from the container-level axisOn rather than
                // from the border. It is written with no line and no automatic format when either
                // the border line or axisOn is off.
                lineFormat.fAxisOn = axisOn;
                if (m_chartFormat.BottomBorder.GetBorderLine() != null)
                {
                    FillLineFormat(lineFormat, m_chartFormat.BottomBorder.GetBorderLine());
                }
                else
                {
                    FillLineFormat(lineFormat);
                }
                if (!m_chartFormat.BottomBorder.LineOn() || !axisOn)
                {
                    lineFormat.fAuto = false;
                    lineFormat.lns = LineStyle.None;
                }
                formats.Add(BuildRecord(axisLine));
                formats.Add(BuildRecord(lineFormat));
            }
            if (m_chartFormat.LeftBorder != null)
            {
                axisLine = new AxisLine();
                axisLine.id = (short)1;
                lineFormat = new LineFormat();
                // The other sides take the axis flag from the border's own line state. A
                // switched-off border gets style None but keeps its other settings.
                lineFormat.fAxisOn = m_chartFormat.LeftBorder.LineOn();
                if (m_chartFormat.LeftBorder.GetBorderLine() != null)
                {
                    FillLineFormat(lineFormat, m_chartFormat.LeftBorder.GetBorderLine());
                }
                else
                {
                    FillLineFormat(lineFormat);
                }
                if (!m_chartFormat.LeftBorder.LineOn())
                {
                    lineFormat.lns = LineStyle.None;
                }
                formats.Add(BuildRecord(axisLine));
                formats.Add(BuildRecord(lineFormat));
            }
            if (m_chartFormat.RightBorder != null)
            {
                axisLine = new AxisLine();
                axisLine.id = (short)2;
                lineFormat = new LineFormat();
                lineFormat.fAxisOn = m_chartFormat.RightBorder.LineOn();
                if (m_chartFormat.RightBorder.GetBorderLine() != null)
                {
                    FillLineFormat(lineFormat, m_chartFormat.RightBorder.GetBorderLine());
                }
                else
                {
                    FillLineFormat(lineFormat);
                }
                if (!m_chartFormat.RightBorder.LineOn())
                {
                    lineFormat.lns = LineStyle.None;
                }
                formats.Add(BuildRecord(axisLine));
                formats.Add(BuildRecord(lineFormat));
            }
            if (m_chartFormat.TopBorder != null)
            {
                axisLine = new AxisLine();
                axisLine.id = (short)3;
                lineFormat = new LineFormat();
                lineFormat.fAxisOn = m_chartFormat.TopBorder.LineOn();
                if (m_chartFormat.TopBorder.GetBorderLine() != null)
                {
                    FillLineFormat(lineFormat, m_chartFormat.TopBorder.GetBorderLine());
                }
                else
                {
                    FillLineFormat(lineFormat);
                }
                if (!m_chartFormat.TopBorder.LineOn())
                {
                    lineFormat.lns = LineStyle.None;
                }
                formats.Add(BuildRecord(axisLine));
                formats.Add(BuildRecord(lineFormat));
            }
        }
        /// <summary>
        /// Copies one color into both the palette color and the RGB field. Width is capped at 2 and
        /// truncated to whole units, so 1.5 becomes 1 and 3 becomes 2. A null BorderLine leaves the
        /// LineFormat untouched.
        /// </summary>
        void FillLineFormat(LineFormat lineFormat, BorderLine borderLine)
        {
            if (borderLine != null)
            {
                lineFormat.icvLineColor = borderLine.LineColor;
                lineFormat.lns = borderLine.Style;
                lineFormat.we = (short)Math.Min(2f, borderLine.Width);
                lineFormat.rgb = new LongRGB();
                lineFormat.rgb.color = borderLine.LineColor;
            }
        }
        /// <summary>
        /// Used when a border has no BorderLine. The record gets a new LongRGB and, only when its
        /// axis flag is set, is marked as automatic color and automatic format.
        /// </summary>
        void FillLineFormat(LineFormat lineFormat)
        {
            lineFormat.rgb = new LongRGB();
            if (lineFormat.fAxisOn)
            {
                lineFormat.fAutoCo = true;
                lineFormat.fAuto = true;
            }
        }
        /// <summary>
        /// An AreaFormat is written only when a top border exists. With a FillInfo, the area is
        /// non-automatic with pattern 1. For flat shading, EmptyColors drops it to pattern 0 with
        /// empty colors, and only the foreground is copied; for other shading both colors are
        /// copied. Without a FillInfo the area is automatic with pattern 0, which BuildFromRecords
        /// reads back as no FillInfo.
        /// </summary>
        void CreateAreaFormats()
        {
            if (m_chartFormat.TopBorder != null)
            {
                AreaFormat areaFormat;
                areaFormat = new AreaFormat();
                areaFormat.rgbFore = new LongRGB();
                areaFormat.rgbBack = new LongRGB();
                if (m_chartFormat.BackgroundFillInfo != null)
                {
                    areaFormat.fAuto = false;
                    areaFormat.fls = 1; // Pattern

                    if (m_chartFormat.BackgroundFillInfo.ShadingStyle == FarPoint.Excel.ShadingStyle.None)
                    {
                        if (m_chartFormat.BackgroundFillInfo.EmptyColors)
                        {
                            areaFormat.fls = 0;
                            areaFormat.rgbBack.color = System.Drawing.Color.Empty;
                            areaFormat.icvBackColor = System.Drawing.Color.Empty;
                            areaFormat.icvBackColor = System.Drawing.Color.Empty;
                            areaFormat.icvForeColor = System.Drawing.Color.Empty;
                        }
                        System.Drawing.Color foreRGB = m_chartFormat.BackgroundFillInfo.ForeColor;
                        if (!foreRGB.IsEmpty)
                        {
                            areaFormat.icvForeColor = m_chartFormat.BackgroundFillInfo.ForeColor;
                            areaFormat.rgbFore.color = m_chartFormat.BackgroundFillInfo.ForeColor;
                        }
                    }
                    else
                    {
                        System.Drawing.Color foreRGB = m_chartFormat.BackgroundFillInfo.ForeColor;
                        if (!foreRGB.IsEmpty)
                        {
                            areaFormat.icvForeColor = m_chartFormat.BackgroundFillInfo.ForeColor;
                            areaFormat.rgbFore.color = m_chartFormat.BackgroundFillInfo.ForeColor;
                        }

                        if (m_chartFormat.BackgroundFillInfo.BackColor.IsEmpty)
                        {
                            areaFormat.rgbBack.color = System.Drawing.Color.Empty;
                            areaFormat.icvBackColor = System.Drawing.Color.Empty;
                        }
                        else
                        {
                            areaFormat.icvBackColor = m_chartFormat.BackgroundFillInfo.BackColor;
                            areaFormat.rgbBack.color = m_chartFormat.BackgroundFillInfo.BackColor;
                        }
                    }
                }
                else
                {
                    areaFormat.fls = 0;// Solid;
                    areaFormat.fAuto = true;
                    areaFormat.rgbBack.color = System.Drawing.Color.Empty;
                    areaFormat.icvBackColor = System.Drawing.Color.Empty;
                    areaFormat.icvBackColor = System.Drawing.Color.Empty;
                    areaFormat.icvForeColor = System.Drawing.Color.Empty;
                }
                formats.Add(BuildRecord(areaFormat));
            }
        }
        /// <summary>
        /// A Frame is added only when a FillInfo exists and has colors. In the EmptyColors case,
        /// CreateAreaFormats writes pattern 0 and no colors instead. The frame builds its own
        /// records from the fill colors and shading style.
        /// </summary>
        void CreateFrame(IExcelChartWriter writer)
        {
            if (m_chartFormat.BackgroundFillInfo != null)
            {
                if (!m_chartFormat.BackgroundFillInfo.EmptyColors)
                {
                    Frame frame = new Frame(this);
                    frame.Forecolor = m_chartFormat.BackgroundFillInfo.ForeColor;
                    frame.Backcolor = m_chartFormat.BackgroundFillInfo.BackColor;
                    frame.SetShadingStyle(m_chartFormat.BackgroundFillInfo.ShadingStyle);
                    frame.BuildFromFill(writer);
                    formats.Add(frame);
                }
            }
        }
   }
}
