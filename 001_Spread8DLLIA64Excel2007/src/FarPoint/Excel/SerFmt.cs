using System;
using System.IO;
using System.Drawing;

namespace FarPoint.Excel
{
    /// <summary>
    /// The SerFmt record specifies options that are common to all charts.
    /// </summary>
    [CLSCompliant(false)]
    public class SerFmt : IBiff8Structure
    {
        private bool smoothedLine;
        private bool bubbles3D;
        private bool arShadow;

        /// <summary>
        /// Specifies whether the lines on the chart have been smoothed.
        /// </summary>
        public bool fSmoothedLine
        {
            get { return smoothedLine; }
            set { smoothedLine = value; }
        }

        /// <summary>
        /// Specifies whether the bubble chart has a 3-D effect.
        /// </summary>
        public bool f3DBubbles
        {
            get { return bubbles3D; }
            set { bubbles3D = value; }
        }

        /// <summary>
        /// Specifies whether AutoArea is set to ar_shadow.
        /// </summary>
        public bool fArShadow
        {
            get { return arShadow; }
            set { arShadow = value; }
        }
        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            short options = reader.ReadInt16();
            smoothedLine = ((options & 0x0001) == 0x0001);
            bubbles3D = ((options & 0x0002) == 0x0002);
            arShadow = ((options & 0x0004) == 0x0004);
        }

        public void Write(BinaryWriter writer)
        {
            short options = 0;
            if (smoothedLine)
            {
                options |= 0x0001;
            }
            if (bubbles3D)
            {
                options |= 0x0002;
            }
            if (arShadow)
                options |= 0x0004;
            writer.Write(options);
        }

        public BiffRec Type { get { return BiffRec.SERFMT; } }
        public int Size { get { return 2; } }

        #endregion

    }

    /// <summary>
    /// The MarkerFormat record specifies the formatting for the markers on
    /// an auto marker series or for markers on other point types.
    /// </summary>
    [CLSCompliant(false)]
    public class MarkerFormat : IBiff8Structure
    {
        private LongRGB foreRgb;
        private LongRGB backRgb;
        private MarkerType markerType;

        private bool auto;
        private byte notShowInterior;
        private byte notShowBorder;
        private short foreColorIndex;
        private short backColorIndex;
        private uint minimumSize;

        /// <summary>
        /// Specifies the color of the marker border.
        /// </summary>
        public LongRGB rgbFore
        {
            get { return foreRgb; }
            set { foreRgb = value; }
        }

        /// <summary>
        /// Specifies the color of the marker interior.
        /// </summary>
        public LongRGB rgbBack
        {
            get { return backRgb; }
            set { backRgb = value; }
        }

        /// <summary>
        /// Specifies the marker style.
        /// </summary>
        public MarkerType imk
        {
            get { return markerType; }
            set { markerType = value; }
        }

        /// <summary>
        /// Specifies whether the marker type is automatic.
        /// </summary>
        public bool fAuto
        {
            get { return auto; }
            set { auto = value; }
        }

        /// <summary>
        /// Specifies whether the interior of the marker is shown.
        /// 0, Marker is shown.
        /// 1, Marker is not shown.
        /// </summary>

        public byte fNotShowInt
        {
            get { return notShowInterior; }
            set { notShowInterior = value; }
        }

        /// <summary>
        /// Specifies whether the border of the marker is shown.
        /// 0, Marker border is shown.
        /// 1, Marker border is not shown.
        /// </summary>
        public byte fNotShowBrd
        {
            get { return notShowBorder; }
            set { notShowBorder = value; }
        }

        private const int DefaultColorIndex = 32;
        private const int AutoForeColorIndex = 0x004D;
        private const int AutoBackColorIndex = 0x004E;

        /// <summary>
        /// Specifies the Colour defined in the PALETTE table.
        /// </summary>
        public System.Drawing.Color icvForeColor
        {
            get
            {
                if (foreColorIndex == AutoForeColorIndex)
                {
                    return Color.Empty;
                }
                if (foreColorIndex == DefaultColorIndex)
                {
                    return Color.Empty;
                }
                return Biff8Palette.GetColor(foreColorIndex);
            }

            set
            {
                foreColorIndex = (short)(Biff8Palette.GetIndex(value, DefaultColorIndex));
            }
        }

        internal void ApplyForeColor(Color color, int index)
        {
            int colorIndex = 0x20 + index;
            if (color.IsEmpty)
            {
                color = Biff8Palette.GetColor(colorIndex);
            }
            if (foreRgb == null)
            {
                foreRgb = new LongRGB();
            }
            foreRgb.color = color;
            foreColorIndex = (short)Biff8Palette.GetIndex(color, colorIndex);
        }

        /// <summary>
        /// Specifies the colour index of the background part of the marker.
        /// </summary>
        public System.Drawing.Color icvBackColor
        {
            get
            {
                if (backColorIndex == AutoBackColorIndex)
                {
                    return Color.Empty;
                }
                return Biff8Palette.GetColor(backColorIndex);
            }

            set
            {
                backColorIndex = (short)(Biff8Palette.GetIndex(value, AutoBackColorIndex));
            }
        }

        internal void ApplyBackColor(Color color)
        {
            backColorIndex = foreColorIndex;
            if (backRgb == null)
                backRgb = new LongRGB();
            backRgb.color = color;
        }

        /// <summary>
        /// Specifies the minimum size of the marker.
        /// </summary>
        public uint minSize
        {
            get { return minimumSize; }
            set { minimumSize = value; }
        }


        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            foreRgb = new LongRGB();
            foreRgb.Read(reader);
            backRgb = new LongRGB();
            backRgb.Read(reader);
            markerType = (MarkerType)reader.ReadUInt16();
            short options = reader.ReadInt16();
            fAuto = ((options & 0x0001) == 0x0001);
            fNotShowInt = (byte)((options & 0x0010) >> 4);
            fNotShowBrd = (byte)((options & 0x0020) >> 5);
            foreColorIndex = reader.ReadInt16();
            backColorIndex = reader.ReadInt16();
            minimumSize = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            if (foreRgb != null)
            {
                foreRgb.Write(writer);
            }
            if (backRgb != null)
            {
                backRgb.Write(writer);
            }
            writer.Write((short)markerType);
            int options = 0;
            if (auto)
            {
                options |= 0x0001;
            }
            options |= fNotShowInt << 4;
            options |= fNotShowBrd << 5;
            writer.Write((short)options);
            writer.Write(foreColorIndex);
            writer.Write(backColorIndex);
            writer.Write(minimumSize);
        }

        public BiffRec Type { get { return BiffRec.MARKERFORMAT; } }
        public int Size
        {
            get
            {
                return foreRgb.Size + backRgb.Size + 2 /*type*/
                        + 2 /*options*/ + 2 /*foreColor*/
                        + 2 /*backColor*/ + 4 /*minSize*/;
            }
        }

        #endregion
    }

    /// <summary>
    /// The AttachedLabel record specifies the formatting and content of a data label.
    /// </summary>
    [CLSCompliant(false)]
    public class AttachedLabel : IBiff8Structure
    {
        private byte showValue;
        private byte showPercent;
        private byte showLabelAndPerc;
        private byte showLabel;
        private byte showBubbleSizes;
        private byte showSeriesName;

        /// <summary>
        /// Specifies whether to show the value in the data label.
        /// </summary>
        public byte fShowValue
        {
            get { return showValue; }
            set { showValue = value; }
        }

        /// <summary>
        /// Specifies whether to show the percentage in the data label.
        /// </summary>
        public byte fShowPercent
        {
            get { return showPercent; }
            set { showPercent = value; }
        }

        /// <summary>
        /// Specifies whether to show the label and percentage in the data label.
        /// </summary>
        public byte fShowLabelAndPerc
        {
            get { return showLabelAndPerc; }
            set { showLabelAndPerc = value; }
        }

        /// <summary>
        /// Specifies whether to show the label in the data label.
        /// </summary>
        public byte fShowLabel
        {
            get { return showLabel; }
            set { showLabel = value; }
        }

        /// <summary>
        /// Specifies whether to show the bubble sizes in the data label.
        /// </summary>
        public byte fShowBubbleSizes
        {
            get { return showBubbleSizes; }
            set { showBubbleSizes = value; }
        }

        /// <summary>
        /// Specifies whether to show the series name in the data label.
        /// </summary>
        public byte fShowSeriesName
        {
            get { return showSeriesName; }
            set { showSeriesName = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            short options = reader.ReadInt16();
            fShowValue = (byte)(options & 0x0001);
            fShowPercent = (byte)((options & 0x0002) >> 1);
            showLabelAndPerc = (byte)((options & 0x0004) >> 2);
            fShowLabel = (byte)((options & 0x0010) >> 4);
            fShowBubbleSizes = (byte)((options & 0x0020) >> 5);
            fShowSeriesName = (byte)((options & 0x0040) >> 6);
        }

        public void Write(BinaryWriter writer)
        {
            int options = 0;
            options = fShowValue | (fShowPercent << 1) | (showLabelAndPerc << 2)
                | (fShowLabel << 4) | (fShowBubbleSizes << 5) | (fShowSeriesName << 6);
            writer.Write((short)options);
        }

        public BiffRec Type { get { return BiffRec.ATTACHEDLABEL; } }
        public int Size { get { return 2; } }

        #endregion
    }

    /// <summary>
    /// With a Continue record, this group represents an XmlTkChain structure.
    /// See MS spec section 2.4.153 for details.
    /// </summary>
    [CLSCompliant(false)]
    public class CrtMlFrt : IBiff8Structure
    {
        private FrtHeader header;
        private int recordSize;
        private int totalSize;
        private XmlTkChain chain;

        /// <summary>
        /// Specifies a FRT header.
        /// </summary>
        public FrtHeader frtHeader
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Specifies the size in bytes of the record. does not include the crtMlFrtHdr or frtHeader structures.
        /// </summary>
        public int cb
        {
            get { return recordSize; }
            set
            {
                if (value > 2147483627)
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                }
                else
                {
                    recordSize = value;
                }
            }
        }

        /// <summary>
        /// This structure specifies the XmlTkChain structure that is the remaining size of the XmlTkChain structure 
        /// when combined with the data in the Continue records that follow.
        /// </summary>
        public XmlTkChain xmltkChain
        {
            get { return chain; }
            set { chain = value; }
        }

        /// <summary>
        /// Initialize crtMlFrt structure.
        /// </summary>
        /// <param name="size"></param>
        public CrtMlFrt(int size) : base()
        {
            totalSize = size;
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            header = new FrtHeader();
            header.Read(reader);
            recordSize = reader.ReadInt32();
            if (recordSize >= totalSize)
            {
                recordSize = totalSize - header.Size - 8;
            }
            chain = new XmlTkChain(recordSize);
            chain.Read(reader);
            int unitSels = reader.ReadInt32();
        }

        /// <summary>
        /// Write the structure to the writer.
        /// </summary>
        /// <param name="writer">The binary writer to write to.</param>
        public void Write(BinaryWriter writer)
        {
            if (header != null)
            {
                header.Write(writer);
            }
            writer.Write(recordSize);
            if (chain != null)
            {
                chain.Write(writer);
            }
            writer.Write((int)0);
        }

        public BiffRec Type { get { return BiffRec.CRTMLFRT; } }
        public int Size { get { return header.Size + 4 + chain.Size; } }
        #endregion
    }

    /// <summary>
    /// With a CrtMlFrt record, this group represents an XmlTkChain structure.
    /// </summary>
    [CLSCompliant(false)]
    public class CrtMlFrtContinue : IBiff8Structure
    {
        private int totalSize;
        private FrtHeader header;
        private XmlTkChain chain;

        /// <summary>
        /// Specifies the FRT header.
        /// </summary>
        public FrtHeader FrtHeaderField
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Specifies the XmlTkChain structure that is the remaining size of the XmlTkChain  
        /// structure when combined with the data in the CrtMlFrt record and any preceding crtMlFrtContinue records.
        /// </summary>
        public XmlTkChain xmltkChain
        {
            get { return chain; }
            set { chain = value; }
        }

        /// <summary>
        /// Initialize crtmlFrtContinue.
        /// </summary>
        /// <param name="size"></param>
        public CrtMlFrtContinue(int size) : base()
        {
            totalSize = size;
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            header = new FrtHeader();
            header.Read(reader);
            int m_RemainingCbValue = totalSize - header.Size;
            chain = new XmlTkChain(m_RemainingCbValue);
            chain.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            if (header != null)
            {
                header.Write(writer);
            }
            if (chain != null)
            {
                chain.Write(writer);
            }
        }

        public BiffRec Type { get { return BiffRec.CRTMLFRTCONTINUE; } }
        public int Size { get { return header.Size + chain.Size; } }

        #endregion
    }

    /// <summary>
    /// Used with the Chart Data table(0x1063).  It specifies the position of the 
    /// Chart Data Table in the Series Data table.
    /// </summary>
    [CLSCompliant(false)]
    public class SerToCrt : IBiff8StructureOptimizedSupport
    {
        private ushort index;

        /// <summary>
        /// Specifies the index of the Chart Data Table object (0x1063) to use when drawing the chart.
        /// </summary>
        public ushort id
        {
            get { return index; }
            set { index = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            index = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(index);
        }

        public int Read(byte[] buffer, int offset)
        {
            index = (ushort)((buffer[offset++]) | ((buffer[offset++])<<8));
            return offset;
        }

        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        public BiffRec Type { get { return BiffRec.SERTOCRT; } }
        public int Size { get { return 2; } }

        #endregion
    }

    /// <summary>
    /// Used with the series (0x1003) record. It specifies the series to which the 
    /// chart group belongs, that is, what types of chart can be mixed in 
    /// any one type of chart (for example, a bar chart group and a line chart group).
    /// </summary>
    [CLSCompliant(false)]
    public class SerParent : IBiff8Structure
    {
        private ushort seriesIndex;

        /// <summary>
        /// Specifies the index of the chart group.
        /// </summary>
        public ushort series
        {
            get { return seriesIndex; }
            set { seriesIndex = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            seriesIndex = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(seriesIndex);
        }

        public BiffRec Type { get { return BiffRec.SERPARENT; } }
        public int Size { get { return 2; } }

        #endregion
    }

    /// <summary>
    ///  Used with the series(0x1003) record. It specifies a trend or moving 
    ///  average line for a series of points on a chart.
    /// </summary>
    [CLSCompliant(false)]
    public class SerAuxTrend : IBiff8Structure
    {
        private TrendLineType trendType;
        private byte order;
        private double intercept;
        private bool showEquation;
        private bool showRSquared;
        private double forecast;
        private double backcast;

        /// <summary>
        /// Specifies the type of trend or moving average line.
        /// </summary>
        public TrendLineType regt {
            get { return trendType; }
            set { trendType = value; }
        }

        /// <summary>
        /// Specifies the order of polynomial fit.
        /// </summary>
        public byte ordUser {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Specifies the number to use as the y-intercept of the trend line.
        /// </summary>
        public double numIntercept {
            get { return intercept; }
            set { intercept = value; }
        }

        /// <summary>
        /// Specifies whether the equation for this trend line is formatted and displayed on the chart.
        /// </summary>
        public bool fEquation {
            get { return showEquation; }
            set { showEquation = value; }
        }

        /// <summary>
        /// Specifies whether the R-squared value for this trend line is calculated 
        /// and formatted for display on the chart.
        /// </summary>
        public bool fRSquared {
            get { return showRSquared; }
            set { showRSquared = value; }
        }

        /// <summary>
        /// Specifies the number of units that the trend line is extended into the future.
        /// </summary>
        public double numForeCast {
            get { return forecast; }
            set { forecast = value; }
        }

        /// <summary>
        /// Specifies the number of units that the trend line is extended into the past.
        /// </summary>
        public double numBackCast {
            get { return backcast; }
            set { backcast = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            trendType = (TrendLineType)reader.ReadByte();
            order = reader.ReadByte();
            intercept = reader.ReadDouble();
            showEquation = ((reader.ReadByte() & 0x0001) == 0x0001);
            showRSquared = ((reader.ReadByte() & 0x0001) == 0x0001);
            forecast = reader.ReadDouble();
            backcast = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)trendType);
            writer.Write(order);
            writer.Write(intercept);
            if (showEquation)
            {
                writer.Write((byte)1);
            }
            else
            {
                writer.Write((byte)0);
            }
            if (showRSquared)
            {
                writer.Write((byte)1);
            }
            else
            {
                writer.Write((byte)0);
            }
            writer.Write(forecast);
            writer.Write(backcast);
        }

        public BiffRec Type { get { return BiffRec.SERAUXTREND; } }
        public int Size { get { return 28; } }

        #endregion
    }

    /// <summary>
    /// Used with the SerAuxErrBar (0x105B) record. It specifies the error bar values on a chart data series
    /// </summary>
    [CLSCompliant(false)]
    public class SerAuxErrBar : IBiff8Structure
    {
        private byte seriesType;
        private ErrBarType source;
        private byte teeTop;
        private double errorValue;
        private ushort valueCount;
        /// <summary>
        /// Specifies the index of the series to which this error bar is applied.
        /// </summary>
        public byte sertm {
            get { return seriesType; }
            set { seriesType = value; }
        }

        /// <summary>
        /// Specifies the source of error values for an error bar.
        /// </summary>
        public ErrBarType ebsrc {
            get { return source; }
            set { source = value; }
        }

 
        /// <summary>
        /// Specifies whether the upper error bar is shown.
        /// </summary>
        public byte fTeeTop {
            get { return teeTop; }
            set { teeTop = value; }
        }

        /// <summary>
        /// Specifies the value of the error bar.
        /// </summary>
        public double numValue {
            get { return errorValue; }
            set { errorValue = value; }
        }
 
        /// <summary>
        /// Specifies the number of values in the error bar.
        /// </summary>
        public ushort cnum {
            get { return valueCount; }
            set { valueCount = value; }
        }

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            seriesType = reader.ReadByte();
            source = (ErrBarType)reader.ReadByte();
            teeTop = reader.ReadByte();
            reader.ReadByte(); //Unused, MUST be 0x01.
            errorValue = reader.ReadDouble();
            valueCount = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(seriesType);
            writer.Write((byte)source);
            writer.Write(teeTop);
            writer.Write((byte)1); //Unused
            writer.Write(errorValue);
            writer.Write(valueCount);
        }

        public BiffRec Type { get { return BiffRec.SERAUXERRBAR; } }
        public int Size { get { return 14; } }
    }

    /// <summary>
    /// LegendException record, if it exists.  If it does not exist, the legend, and all of its series 
    /// behave in a default manner specified by Excel.
    /// </summary>
    [CLSCompliant(false)]
    public class LegendException : IBiff8Structure
    {
        private ushort seriesIndex;
        private byte deleted;
        private byte hasLabel;
        /// <summary>
        /// An Unsigned integer that specifies the index of the substream representing the series
        /// in the overlay containing the legend entry preceding this record in the substream.
        /// </summary>
        public ushort iss {
            get { return seriesIndex; }
            set { seriesIndex = value; }
        }


        /// <summary>
        /// Specifies whether the series corresponding to this record is deleted from the legend.
        /// </summary>
        public byte fDeleted {
            get { return deleted; }
            set { deleted = value; }
        }

        /// <summary>
        /// Specifies whether the series has its own label in the legend.
        /// </summary>
        public byte  fLabel{
            get { return hasLabel; }
            set { hasLabel = value; }
        }

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            seriesIndex = reader.ReadUInt16();
            int options = reader.ReadInt16();
            deleted = (byte)(options & 0x01);
            hasLabel = (byte)((options & 0x02 ) >> 1);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(seriesIndex);    
            int options = 0;
            options = deleted | (hasLabel << 1);
            writer.Write((short)options);
        }

        public BiffRec Type { get { return BiffRec.LEGENDEXCEPTION; } }
        public int Size { get { return 4; } }
    }

    #region old
    /// <summary>
    /// A record type that was used in Biff5 that allows wrapped records (FrtHeader).
    /// </summary>
    [CLSCompliant(false)]
    public class FrtWrapper : IBiff8Structure
    {
        private FrtHeaderOld frtHOld;
        private IBiff8Structure wrappedRecord;
        private byte[] padding;

        /// <summary>
        /// Specifies a FRT header.
        /// </summary>
        public FrtHeaderOld FrtHOld
        {
            get { return frtHOld; }
            set { frtHOld = value; }
        }

        /// <summary>
        /// Specifies the record that is wrapped in an FrtHeader.
        /// </summary>
        public IBiff8Structure WrappedRecord
        {
            get { return wrappedRecord; }
            set { wrappedRecord = value; }
        }

        /// <summary>
        /// Specifies filler bytes to pad a wrapped record that is 
        /// too small to 4 bytes (contiguous with the wrapped record).
        /// </summary>
        public byte[] FrtWrapperPadding
        {
            get { return padding; }
            set { padding = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            frtHOld = new FrtHeaderOld();
            frtHOld.Read(reader);
            BiffRecordHeader id = new BiffRecordHeader();
            id.Read(reader);
            byte[] data = reader.ReadBytes(id.Length);
            wrappedRecord = new UndefinedBiff8Structure(id.Length, id.Type, data);
        }

        internal int Read(byte[] buffer, int offset)
        {
            frtHOld = new FrtHeaderOld();
            offset = frtHOld.ReadFromBuffer(buffer, offset);
            BiffRecordHeader id = new BiffRecordHeader();
            offset = id.Read(buffer, offset);
            
            int size = id.Length;
            byte[] data = new byte[size];
            Array.Copy(buffer, offset, data, 0, size);
            offset += size;
            wrappedRecord = new UndefinedBiff8Structure(size, id.Type, data);
            return offset;
        }

        /// <summary>
        /// Write the structure to the writer.
        /// </summary>
        /// <param name="writer">The binary writer to write to.</param>
        public void Write(BinaryWriter writer)
        {
            if (frtHOld != null)
            {
                frtHOld.Write(writer);
            }
            if (wrappedRecord != null)
            {
                BiffRecordHeader len = new BiffRecordHeader();
                len.Type = wrappedRecord.Type;
                len.Length = (short)wrappedRecord.Size;
                len.Write(writer);
                wrappedRecord.Write(writer);
            }

            int paddingLength;
            if (wrappedRecord == null || wrappedRecord.Size >= 4)
            {
                paddingLength = 0;
            }
            else
            {
                paddingLength = 4 - wrappedRecord.Size;
            }

            byte[] paddingBytes = new byte[paddingLength];
            if (paddingBytes.Length > 0)
            {
                writer.Write(paddingBytes);
            }
        }

        public BiffRec Type { get { return BiffRec.FRTWRAPPER; } }
        public int Size
        {
            get
            {
                int api = 0;
                if (wrappedRecord != null && wrappedRecord.Size < 4)
                {
                    api = 4 - wrappedRecord.Size;
                }

                int hSize = 0;
                if (frtHOld != null)
                {
                    hSize = frtHOld.Size;
                }

                return hSize + (4 + wrappedRecord.Size) + api;
            }
        }

        #endregion
    }
    #endregion

    #region TextProperties
    /// <summary>
    /// The Text record specifies the layout and display of text on a chart.
    /// </summary>
    [CLSCompliant(false)]
    public class Text : IBiff8Structure
    {
        private byte horizontalAlignment;
        private byte verticalAlignment;
        private ushort backgroundMode;
        private LongRGB textRgb;
        private int left;
        private int top;
        private int width;
        private int height;

        private byte autoColor;
        private byte showKey;
        private byte showValue;
        private byte autoText;
        private byte generated;
        private byte deleted;
        private byte autoMode;
        private byte showLabelAndPerc;
        private byte showPercent;
        private byte showBubbleSizes;
        private byte showLabel;

        private short textColorIndex;
        private byte labelPlacement;
        private byte readingOrder;
        private ushort rotation;

        /// <summary>
        /// Horizontal alignment style.
        /// </summary>
        public byte at
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; }
        }

        /// <summary>
        /// Vertical alignment style.
        /// </summary>
        public byte vat
        {
            get { return verticalAlignment; }
            set { verticalAlignment = value; }
        }

        /// <summary>
        /// Specifies how characters behind the text should be interpreted.
        /// </summary>
        public ushort wBkgMode
        {
            get { return backgroundMode; }
            set { backgroundMode = value; }
        }

        /// <summary>
        /// Specifies the colour of the text.
        /// </summary>

        public LongRGB rgbText
        {
            get { return textRgb; }
            set { textRgb = value; }
        }

        /// <summary>
        /// Specifies the left edge of the rectangle in which the text is displayed.
        /// </summary>
        public int x
        {
            get { return left; }
            set
            {
                if ((value < 0) || (value > 32767))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                }
                else
                {
                    left = value;
                }
            }
        }

        /// <summary>
        /// Specifies the top edge of the rectangle in which the text is displayed.
        /// </summary>
        public int y
        {
            get { return top; }
            set
            {
                if ((value < 0) || (value > 32767))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                }
                else
                {
                    top = value;
                }
            }
        }

        /// <summary>
        /// Specifies the width of the rectangle in which the text is displayed.
        /// </summary>
        public int dx
        {
            get { return width; }
            set
            {
                if ((value < 0) || (value > 32767))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                }
                else
                {
                    width = value;
                }
            }
        }

        /// <summary>
        /// Specifies the height of the rectangle in which the text is displayed.
        /// </summary>
        public int dy
        {
            get { return height; }
            set
            {
                if ((value < 0) || (value > 32767))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRange"));
                }
                else
                {
                    height = value;
                }
            }
        }

        /// <summary>
        /// Specifies whether the color of the text is automatic.
        /// </summary>
        public byte fAutoColor
        {
            get { return autoColor; }
            set { autoColor = value; }
        }

        /// <summary>
        /// Specifies whether to display the legend key.
        /// </summary>
        public byte fShowKey
        {
            get { return showKey; }
            set { showKey = value; }
        }

        /// <summary>
        /// Specifies whether to display a value that corresponds to the text.
        /// </summary>
        public byte fShowValue
        {
            get { return showValue; }
            set { showValue = value; }
        }

        /// <summary>
        /// Specifies how text is wrapped in its rectangle.
        /// </summary>
        public byte fAutoText
        {
            get { return autoText; }
            set { autoText = value; }
        }

        /// <summary>
        /// Specifies that the text is generated and not input by a user.
        /// </summary>
        public byte fGenerated
        {
            get { return generated; }
            set { generated = value; }
        }

        /// <summary>
        /// Specifies whether to display the text.
        /// </summary>
        public byte fDelete
        {
            get { return deleted; }
            set { deleted = value; }
        }

        /// <summary>
        /// Specifies how the text object is sized.
        /// </summary>
        public byte fAutoMode
        {
            get { return autoMode; }
            set { autoMode = value; }
        }

        /// <summary>
        /// Specifies whether to display label and percentage in the data label.
        /// </summary>
        public byte fShowLabelAndPerc
        {
            get { return showLabelAndPerc; }
            set { showLabelAndPerc = value; }
        }

        /// <summary>
        /// Specifies whether to display percentage in the data label.
        /// </summary>
        public byte fShowPercent
        {
            get { return showPercent; }
            set { showPercent = value; }
        }

        /// <summary>
        /// Specifies whether to display bubble size in the data label.
        ///  If this value is 1, the fvalue bit MUST also be 1.
        /// </summary>
        public byte fShowBubbleSizes
        {
            get { return showBubbleSizes; }
            set { showBubbleSizes = value; }
        }

        /// <summary>
        /// Specifies whether to display label in the data label.
        /// </summary>
        public byte fShowLabel
        {
            get { return showLabel; }
            set { showLabel = value; }
        }


        /// <summary>
        /// Specifies the colour of the text itself.
        /// </summary>
        public System.Drawing.Color icvTextColor
        {
            get { return Biff8Palette.GetColor(textColorIndex); }
            set { textColorIndex = (short)(Biff8Palette.GetIndex(value, 0)); }
        }

        /// <summary>
        /// Specifies the data label placement.
        /// </summary>
        public byte dlp
        {
            get { return labelPlacement; }
            set { labelPlacement = value; }
        }

        /// <summary>
        /// Specifies the reading order of the text.
        /// </summary>
        public byte iReadingOrder
        {
            get { return readingOrder; }
            set { readingOrder = value; }
        }

        /// <summary>
        /// Specifies the counterclockwise rotation of text.
        /// </summary>
        public ushort trot
        {
            get { return rotation; }
            set { rotation = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            horizontalAlignment = reader.ReadByte();
            verticalAlignment = reader.ReadByte();
            backgroundMode = reader.ReadUInt16();
            textRgb = new LongRGB();
            textRgb.Read(reader);
            left = reader.ReadInt32();
            top = reader.ReadInt32();
            width = reader.ReadInt32();
            height = reader.ReadInt32();
            int options = reader.ReadInt16();
            autoColor = (byte)(options & 0x0001);
            showKey = (byte)((options & 0x0002) >> 1);
            showValue = (byte)((options & 0x0004) >> 2);
            autoText = (byte)((options & 0x0010) >> 4);
            generated = (byte)((options & 0x0020) >> 5);
            deleted = (byte)((options & 0x0040) >> 6);
            autoMode = (byte)((options & 0x0080) >> 7);
            showLabelAndPerc = (byte)((options & 0x0800) >> 11);
            showPercent = (byte)((options & 0x1000) >> 12);
            showBubbleSizes = (byte)((options & 0x2000) >> 13);
            showLabel = (byte)((options & 0x4000) >> 14);
            textColorIndex = reader.ReadInt16();
            options = reader.ReadInt16();
            labelPlacement = (byte)(options & 0x000F);
            readingOrder = (byte)((options & 0x6000) >> 14);
            rotation = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(horizontalAlignment);
            writer.Write(verticalAlignment);
            writer.Write(backgroundMode);
            if (textRgb != null)
            {
                textRgb.Write(writer);
            }
            writer.Write(left);
            writer.Write(top);
            writer.Write(width);
            writer.Write(height);

            int options = 0;
            options = autoColor | (showKey << 1) | (showValue << 2) | (autoText << 4) | (generated << 5) | (deleted << 6) | (autoMode << 7) 
                    | (showLabelAndPerc << 11) | (showPercent << 12) | (showBubbleSizes << 13) | (showLabel << 14);
            writer.Write((short)options);
            writer.Write(textColorIndex);
            options = 0;
            options |= labelPlacement;
            options |= (int)(readingOrder << 14);
            writer.Write((short)options);
            writer.Write(rotation);
        }

        public BiffRec Type { get { return BiffRec.TEXT; } }
        public int Size
        {
            get
            {
                return 4 /*horiz + vert + bg mode*/
                    + textRgb.Size /*rgbText*/
                    + 4 /*x*/
                    + 4 /*y*/
                    + 4 /*dx*/
                    + 4 /*dy*/
                    + 2 /*options*/
                    + 2 /*text color index*/
                    + 2 /*label placement and reading order*/
                    + 2 /*rotation*/
                ;
            }
        }

        #endregion
    }
    #endregion

    #region Position
    /// <summary>
    /// The Pos record specifies the position of an object in a chart.
    /// </summary>
    [CLSCompliant(false)]
    public class Pos : IBiff8StructureOptimizedSupport
    {
        private PositionMode topLeftMode;
        private PositionMode bottomRightMode;
        private short left;
        private short top;
        private short right;
        private short bottom;
        /// <summary>
        /// Specifies the layout mode of the upper-left corner of the bounding rectangle of the object.
        /// </summary>
        public PositionMode mdTopLt
        {
            get { return topLeftMode; }
            set { topLeftMode = value; }
        }

        /// <summary>
        /// Specifies the layout mode of the lower-right corner of the bounding rectangle of the object.
        /// </summary>
        public PositionMode mdBotRt
        {
            get { return bottomRightMode; }
            set { bottomRightMode = value; }
        }

        /// <summary>
        /// Specifies the x coordinate of the upper-left corner of the bounding rectangle of the object.
        /// </summary>
        public short x1
        {
            get { return left; }
            set { left = value; }
        }

        /// <summary>
        /// Specifies the y coordinate of the upper-left corner of the bounding rectangle of the object.
        /// </summary>
        public short y1
        {
            get { return top; }
            set { top = value; }
        }

        /// <summary>
        /// Specifies the x coordinate of the bottom-right corner of the bounding rectangle of the object.
        /// </summary>
        public short x2
        {
            get { return right; }
            set { right = value; }
        }

        /// <summary>
        /// Specifies the y coordinate of the bottom-right corner of the bounding rectangle of the object.
        /// </summary>
        public short y2
        {
            get { return bottom; }
            set { bottom = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            topLeftMode = (PositionMode)reader.ReadUInt16();
            bottomRightMode = (PositionMode)reader.ReadUInt16();
            left = reader.ReadInt16();
            reader.ReadInt16();
            top = reader.ReadInt16();
            reader.ReadInt16();
            right = reader.ReadInt16();
            reader.ReadInt16();
            bottom = reader.ReadInt16();
            reader.ReadInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((short)topLeftMode);
            writer.Write((short)bottomRightMode);
            writer.Write(left);
            writer.Write((short)0);
            writer.Write(top);
            writer.Write((short)0);
            writer.Write(right);
            writer.Write((short)0);
            writer.Write(bottom);
            writer.Write((short)0);
        }

        public int Read(byte[] buffer, int offset)
        {
            topLeftMode = (PositionMode)(((ushort)(buffer[offset++])) | (((ushort)(buffer[offset++]))<<8));
            bottomRightMode = (PositionMode)(((ushort)(buffer[offset++])) | (((ushort)(buffer[offset++]))<<8));
            left = (short)((buffer[offset++]) | ((buffer[offset])) << 8);
            offset += 3;
            top = (short)((buffer[offset++]) | ((buffer[offset])) << 8);
            offset += 3;
            right = (short)((buffer[offset++]) | ((buffer[offset])) << 8);
            offset += 3;
            bottom = (short)((buffer[offset++]) | ((buffer[offset])) << 8);
            offset += 3;
            return offset;
        }

        public int Write(byte[] buffer, int offset)
        {
            throw new NotSupportedException();
        }

        public BiffRec Type { get { return BiffRec.POS; } }
        public int Size { get { return 20; } }

        #endregion
    }
    #endregion

    #region ALRuns

    /// <summary>
    /// The AlRuns record specifies the rich-text (formatting) info for text.
    /// </summary>
    [CLSCompliant(false)]
    public class AlRuns : IBiff8Structure
    {
        private ushort runCount;
        private FormatRun[] runs;

        /// <summary>
        /// Specifies the number of cFormat records; 3 &lt;= cRuns &lt;= 256.
        /// </summary>
        public ushort cRuns
        {
            get { return runCount; }
            set
            {
                if ((value < 3) || (value > 256))
                {
                        throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.OutOfRange"));
                }
                else
                {
                    runCount = value;
                }
            }
        }

        /// <summary>
        /// Specifies an array of cFormat records.
        /// </summary>
        public FormatRun[] rgRuns
        {
            get { return runs; }
            set { runs = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            runCount = reader.ReadUInt16();
            
            System.Collections.Generic.List<FormatRun> runBuilder = new System.Collections.Generic.List<FormatRun>();
            for (int i = 0; i < runCount; i++)
            {
                FormatRun item = new FormatRun();
                item.Read(reader);
                runBuilder.Add(item);
            }
            runs = runBuilder.ToArray();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(runCount);
            foreach (FormatRun item in runs)
                item.Write(writer);
        }

        public BiffRec Type { get { return BiffRec.ALRUNS; } }
        public int Size { get { return 2 + new FormatRun().Size * runs.Length; } }

        #endregion
    }
    #endregion

    #region ObjectLink

    /// <summary>
    /// The ObjectLink record specifies a link to the values of a series or data point.
    /// </summary>
    [CLSCompliant(false)]
    public class ObjectLink : IBiff8Structure
    {
        private ushort linkObject;
        private ushort linkVar1;
        private ushort linkVar2;

        /// <summary>
        /// Specifies what to link to the object.
        /// </summary>
        public ushort wLinkObj
        {
            get { return linkObject; }
            set { linkObject = value; }
        }

        /// <summary>
        /// Specifies which instance of the object to link to.
        /// </summary>
        public ushort wLinkVar1
        {
            get { return linkVar1; }
            set
            {
                if ((linkObject == 4) && (value > 254))
                {
                    throw new ArgumentOutOfRangeException(ExceptionStrings.ResourceManager.GetString("PriraLio.WLinkVarlFieldOutOfRange"));
                }
                else
                {
                    linkVar1 = value;
                }
            }
        }

        /// <summary>
        /// Specifies which value to link to the object.
        /// </summary>
        public ushort wLinkVar2
        {
            get { return linkVar2; }
            set { linkVar2 = value; }
        }

        #region [IBiff8Structure implementation]

        /// <summary>
        /// Read the structure from the reader.
        /// </summary>
        /// <param name="reader">The binary reader to read from.</param>

        public void Read(BinaryReader reader)
        {
            linkObject = reader.ReadUInt16();
            linkVar1 = reader.ReadUInt16();
            linkVar2 = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(linkObject);
            writer.Write(linkVar1);
            writer.Write(linkVar2);
        }

        public BiffRec Type { get { return BiffRec.OBJECTLINK; } }
        public int Size { get { return 6; } }

        #endregion
    }

    #endregion
}
