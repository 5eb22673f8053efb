/*
 * Reads and writes the fill formatting of a chart area that is stored as BIFF chart records. When
 * reading, the constructor calls ReadRecords, which joins a run of GELFRAME records and their
 * CONTINUE records into one buffer and parses it as a GelFrame child. If IsChartStreamRecord
 * accepts what follows, it also parses an ExcelFrame child. ReadProperties then walks the children
 * and hands the GelFrame's primary property table to OnDrawOptions, which sets the solid and
 * gradient flags, the two colors and the shading style, and lets each ExcelFrame read its own
 * properties. WriteProperties goes the other way: it builds a new GelFrame from the current colors
 * and shading style and appends it to the children.
 */
using FarPoint.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// Contains changes to predefined colors, dimensions, and other attributes of the chart object or any other chart-related object.
	/// </summary>
	internal class ChartAreaFormatDrawingContainer : ExcelDrawingContainerImp
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ChartAreaFormatDrawingContainer"/> class. 
		/// </summary>
		/// <param name="reader">The ExcelChartReader associated with the workbook.</param>
		public ChartAreaFormatDrawingContainer(ExcelChartReader reader, List<IBiff8Structure> recs, int index)
			: base(reader, recs, index)
		{
            // Parsing happens during construction, so the container is filled once it exists; the
            // stored value is how many entries of recs, counted from index, this container used.
            ConsumedRecellRecordsCount = ReadRecords(recs, index);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartAreaFormatDrawingContainer"/> class. 
        /// </summary>
        /// <param name="reader">The ExcelChartReader associated with the workbook.</param>
        public ChartAreaFormatDrawingContainer(ExcelChartReader reader)
            : base(reader)
        {
        }

		/// <summary>
		/// reads the storage for the shape.
		/// </summary>
		/// <param name="recs">The records to read from.</param>
		protected override int ReadRecords(List<IBiff8Structure> recs, int index)
		{
            // This count is both the return value and the offset from index of the record being
            // looked at, so every step that accepts a record must increase it.
            int consumedRecordCount = 0;

            // Starting past the end of the list consumes nothing and adds no children.
            if (index >= recs.Count)
            {
                return consumedRecordCount;
            }

            // Set to true only when the first record is a GELFRAME whose OfficeArt header names a
            // ShapeProperties record; when it is false, the GELFRAME and CONTINUE records are
            // still skipped and counted, but their bytes are dropped.
            bool gelFrameDataRecordsAvailable = false;
            BinaryReader br = null;
            List<byte[]> byteList = null;
            int size = 0;
            // The records examined here are expected to be UndefinedBiff8Structure, because the
            // cast throws for any other record type.
            UndefinedBiff8Structure uds = (UndefinedBiff8Structure)recs[index+consumedRecordCount];
            if (uds.Type == BiffRec.GELFRAME)
            {
                byteList = new List<byte[]>();
                OfficeArtRecordHeader rh = new OfficeArtRecordHeader();
                // This reader is used only to read the header at the start of the first record so
                // its type can be checked; the full data is parsed later from the joined buffer.
                br = new BinaryReader(new MemoryStream(uds.Bytes));
                rh.Read(br);
                gelFrameDataRecordsAvailable = rh.recType == OfficeArtRecordType.ShapeProperties;
            }

            //--------------ExcelFrame_GelFrame Reading-------------
            uds = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
            // Each pass takes one GELFRAME and then every CONTINUE right after it; the loop stops
            // at the first record that is neither. For example, GELFRAME, CONTINUE, GELFRAME, END
            // uses three records and stops on END.
            while (uds.Type == BiffRec.GELFRAME)
            {
                if (gelFrameDataRecordsAvailable)
                {
                    // The property data is split across records, so the pieces are kept in order
                    // and their lengths are added up to size one contiguous buffer.
                    byteList.Add(uds.Bytes);
                    size += uds.Bytes.Length;
                }

                consumedRecordCount++;
                uds = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
                while (uds.Type == BiffRec.CONTINUE)
                {
                    if (gelFrameDataRecordsAvailable)
                    {
                        byteList.Add(uds.Bytes);
                        size += uds.Bytes.Length;
                    }

                    consumedRecordCount++;
                    uds = (UndefinedBiff8Structure)recs[index + consumedRecordCount];
                }
            }

            // byteList is null when the first record is not a GELFRAME and empty when the header
            // check failed, so in both cases no GelFrame child is added.
            if (byteList != null && byteList.Count > 0)
            {
                byte[] data = new byte[size];
                // size is reused here as the write offset. With pieces of 20 and 12 bytes, the
                // first copy starts at 0, the second at 20, and the buffer is 32 bytes.
                size = 0;
                // byteList may have 2 items with a continue
                foreach (byte[] b in byteList)
                {
                    Array.Copy(b, 0, data, size, b.Length);
                    size += b.Length;
                }
                br = new BinaryReader(new MemoryStream(data));
                // The GelFrame is given the combined length of all pieces, not the length of the
                // first record alone.
                GelFrame gf = new GelFrame(data.Length);
                gf.Read(br);
                // It is stored as a ChartsheetBiff8ChartObject so that ReadProperties can find it
                // and check its SourceRecord type.
                this.Children.Add(ConvertToBiff8ChartObject(gf) as ChartsheetBiff8ChartObject);
            }
            
            //--------------Excel_Frame Reading-----------------
            if (IsChartStreamRecord(recs, index + consumedRecordCount, 2, BiffRec.PICF))
            {
                // The ExcelFrame starts reading just after the gel frame records. It is kept, and
                // its records counted, only when it used at least one record.
                ExcelFrame ef = new ExcelFrame(this, recs, index + consumedRecordCount);
                if (ef.ConsumedRecellRecordsCount > 0)
                {
                    consumedRecordCount += ef.ConsumedRecellRecordsCount;
                    this.Children.Add(ef);
                }
            }
            //-----------------------------------------------
            if (br != null)
            {
                br.Close();
            }

            // The caller uses this count to move past everything this container read.
            return consumedRecordCount;
		}

        /// <summary>
        /// Must run after ReadRecords has filled Children. A GELFRAME child's primary property
        /// table is applied to this object's fill fields, and ExcelFrame children read their own
        /// properties. If there are several GelFrame children, the properties of a later one
        /// override those of an earlier one.
        /// </summary>
        public override void ReadProperties(IExcelChartReader reader)
        {
            foreach (ChartRecord rec in this.Children)
            {
                
                if (rec is ChartsheetBiff8ChartObject)
                {
                    ChartsheetBiff8ChartObject gelFramerecord = ((ChartsheetBiff8ChartObject)rec);
                    IBiff8Structure gelFrame = gelFramerecord.SourceRecord;
                    BiffRec type = gelFrame.Type;
                    if (type == BiffRec.GELFRAME)
                    {
                        GelFrame gf = (gelFrame) as GelFrame;
                        // A GelFrame without a primary table, or without its property list, leaves
                        // every fill field at its current value.
                        if (gf.OPT1 != null && gf.OPT1.fopt != null)
                        {
                            OfficeArtRGFOPTE opt1PropertyTable = gf.OPT1.fopt;
                            OnDrawOptions(opt1PropertyTable);
                        }
                    }
                }
                
                if (rec is ExcelFrame && rec is ExcelFrame)
                {
                    ((ExcelFrame)rec).ReadProperties(reader);
                   
                }
            }
        }

        /// <summary>
        /// Every property is optional. An absent color or opacity leaves its field unchanged, and
        /// absent gradient extents, angle and focus count as 0. The back color can depend on
        /// _color1, so the fill color and its opacity must be applied first.
        /// </summary>
        private void OnDrawOptions(OfficeArtRGFOPTE opt1PropertyTable)
        {
            // The palette is looked up once and then cached; it stays null when no ChartWorkbook
            // ancestor exists, so the lookup is tried again on the next call.
            if (_palette == null)
            {
                LoadPalette();
            }

            // FOPT:fillType
            MsoFillType fillType = MsoFillType.MSO_FILL_SOLID;
            // When fFilled is absent, the fill type defaults to solid for the shading calculation,
            // but CheckFillType is not called, so neither flag changes.
            OfficeArtRGFOPTE.Property fFilled = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.fFilled);
            if (fFilled != null)
            {
                fillType = (MsoFillType)fFilled.Value;
                CheckFillType(fillType);
            }

            // FOPT:fillColor
            OfficeArtRGFOPTE.Property fillColor = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillColor);
            if (fillColor != null)
            {
                _color1 = ConvertVal(fillColor.Value, _palette);
            }

            // FOPT:fillOpacity
            OfficeArtRGFOPTE.Property fillOpacity = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillOpacity);
            int opacity;
            if (fillOpacity != null)
            {
                // The value is converted by GetFixedPoint1616 and then scaled to 0–255 with
                // truncation, so a fraction of 0.5 gives 127.
                opacity = (int)(MemoryUtility.GetFixedPoint1616(fillOpacity.Value) * 255);
                // A result of 0 or 255 leaves the color's alpha unchanged; only partial opacity
                // replaces it.
                if (opacity > 0 && opacity < 255)
                {
                    _color1 = GetColorWithOpacity(_color1, opacity);
                }
            }

            // FOPT:fillBackColor
            OfficeArtRGFOPTE.Property fillBackColor = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillBackColor);
            if (fillBackColor != null)
            {
                // _color1 is passed in because the back color can be given as a darker or lighter
                // shade of the fill color.
                _color2 = ConvertVal(fillBackColor.Value, _color1, _palette);
            }

            // FOPT:fillBackOpacity
            OfficeArtRGFOPTE.Property fillBackOpacity = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillBackOpacity);
            if (fillBackOpacity != null)
            {
                opacity = (int)(MemoryUtility.GetFixedPoint1616(fillBackOpacity.Value) * 255);
                if (opacity > 0 && opacity < 255)
                {
                    _color2 = GetColorWithOpacity(_color2, opacity);
                }
            }

            // The four fill-to extents are kept as raw integers, and GetShadingType compares them
            // against fixed values.
            int fillToLeft = 0;
            OfficeArtRGFOPTE.Property toLeft = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillToLeft);
            if (toLeft != null)
            {
                fillToLeft = toLeft.Value;
            }

            int fillToTop = 0;
            OfficeArtRGFOPTE.Property top = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillToTop);
            if (top != null)
            {
                fillToTop = top.Value;
            }

            int fillToRight = 0;
            OfficeArtRGFOPTE.Property toRight = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillToRight);
            if (toRight != null)
            {
                fillToRight = toRight.Value;
            }

            int fillToBottom = 0;
            OfficeArtRGFOPTE.Property toBottom = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillToBottom);
            if (toBottom != null)
            {
                fillToBottom = toBottom.Value;
            }

            int fillAngle = 0;
            OfficeArtRGFOPTE.Property angle = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillAngle);
            if (angle != null)
            {
                fillAngle = angle.Value;
            }

            int fillFocus = 0;
            OfficeArtRGFOPTE.Property focus = opt1PropertyTable.GetProperty(OfficeArtFOPTEOPID.FillFocus);
            if (focus != null)
            {
                fillFocus = focus.Value;
            }
            // The shading style is recomputed every time; it becomes None unless _gradient has
            // been set.
            _shadingStyle = GetShadingType(fillType, fillAngle, fillFocus, fillToLeft, fillToTop, fillToRight, fillToBottom);
        }

        /// <summary>
        /// Climbs the Parent chain through ExcelChartReader objects until it reaches a
        /// ChartWorkbook. A parent that is not an ExcelChartReader ends the climb without a
        /// palette.
        /// </summary>
        private void LoadPalette()
        {
            ExcelChartReader parent = Parent as ExcelChartReader;
            while (parent != null && !(parent is ChartWorkbook))
            {
                parent = parent.Parent as ExcelChartReader;
            }

            ChartWorkbook workbook = parent as ChartWorkbook;
            if (workbook != null)
            {
                _palette = workbook.GetPalette();
            }
        }

        /// <summary>
        /// Only ever sets flags to true, never back to false. A solid type sets _fillSolid;
        /// pattern, texture and picture types change nothing; any other type counts as a gradient.
        /// </summary>
        private void CheckFillType(MsoFillType fillType)
        {
            switch (fillType)
            {
                case MsoFillType.MSO_FILL_SOLID:
                    _fillSolid = true;
                    break;
                case MsoFillType.MSO_FILL_PATTERN:
                case MsoFillType.MSO_FILL_TEXTURE:
                case MsoFillType.MSO_FILL_PICTURE:
                    // pattern, texture and image fills aren't supported
                    break;
                default:
                    _gradient = true;
                    break;
            }
        }

        /// <summary>
        /// The top byte of val chooses how the low three bytes are read. For SysRGB and Standard,
        /// red is the lowest byte, so low bytes 0xFF, 0x80 and 0x00 give R=255, G=128 and B=0.
        /// </summary>
        private Color ConvertVal(int val, byte[,] palette)
        {
            Color retColor = Color.Empty;
            // Widening to long before masking stops the shift from sign-extending when the top bit
            // is set, so colorType is always between 0 and 255.
            int colorType = (int)(((long)val & 0xFF000000) >> 24);
            switch ((ColorType)colorType)
            {
                case ColorType.SysRGB:
                case ColorType.Standard:
                    {
                        int r = val & 0xFF;
                        int g = (val & 0xFF00) >> 8;
                        int b = (val & 0xFF0000) >> 16;
                        retColor = Color.FromArgb(r, g, b);
                        break;
                    }
                // For a scheme color, the low 24 bits are looked up through GetWorkbookColor with
                // the cached palette, which is null when no workbook was found.
                case ColorType.SchemeRGB:
                    int color = 0xFFFFFF & val;
                    retColor = ShadingStyleUtils.GetWorkbookColor(color, 255, palette);
                    break;
                case ColorType.SysIndex:
                    int index = 0xFFFFFF & val;
                    // Only system indexes 1 and 17 are mapped to colors; any other index, and any
                    // type not listed, gives Color.Empty.
                    if (index == 1)
                    {
                        retColor = Color.Black;
                    }
                    else if (index == 17)
                    {
                        retColor = Color.White;
                    }
                    break;
                default:
                    break;
            }
            
            return retColor;
        }

        /// <summary>
        /// Used for the back color. Here a SysIndex value describes a shade of the given fill color
        /// rather than a system color: bits 16–23 hold a factor, flag 0x0100 darkens and flag
        /// 0x0200 lightens, and with neither flag the result is Color.Empty. All other types go
        /// through the plain conversion.
        /// </summary>
        private Color ConvertVal(int val, Color fillColor, byte[,] palette)
        {
            Color retColor = Color.Empty;
            
            int colorType = (int)(((long)val & 0xFF000000) >> 24);
            if (ColorType.SysIndex == (ColorType)colorType) 
            {
                // Example with a factor of 128: darkening uses 1 - 128/255 ≈ 0.498, and lightening
                // uses 2 - 2 × 0.502 ≈ 0.996.
                int factor = (0x00FF0000 & val) >> 16;
                if ((0x0100&val) == 0x0100)
                {
                    retColor = ControlPaint.Dark(fillColor, 1f - factor / 255f);
                }
                else if ((0x0200 & val) == 0x0200)
                {
                    retColor = ControlPaint.Light(fillColor, 2f - 2f * (factor / 255f));
                }
            }
            else
            {
                retColor = ConvertVal(val, palette);
            }
            return retColor;
        }

        private Color GetColorWithOpacity(Color c, int opacity)
        {
            // Keeps the RGB values and replaces the alpha. Color.FromArgb throws for an alpha
            // outside 0–255, but the callers here only pass values from 1 to 254.
            return Color.FromArgb(opacity, c);
        }

        /// <summary>
        /// Any fill that is not a gradient gives None. Linear shade types map exact angles
        /// directly, so 90 gives Horizontal and 45 gives DiagonalUp, and any other angle goes to
        /// ConvertShadingType. Shape and center types decide by the fill-to extents and the focus.
        /// </summary>
        private ShadingStyle GetShadingType(MsoFillType fillType, int fillAngle, int fillFocus, int fillToLeft, int fillToTop, int fillToRight, int fillToBottom)
        {
            ShadingStyle retType = ShadingStyle.None;

            if (_gradient)
            {
                // The angle is converted with GetFixedPoint1616 before the exact float comparisons
                // below, so only exact values such as 90 or -45 match.
                float tempAngles = MemoryUtility.GetFixedPoint1616(fillAngle);
                if (fillType == MsoFillType.MSO_FILL_SHADE_SCALE || fillType == MsoFillType.MSO_FILL_SHADE)//msoFillShade and msoFillShadeScale
                {
                    if (tempAngles == 0 || tempAngles == 180 || tempAngles == -180)
                    {
                        retType = ShadingStyle.Vertical;
                    }
                    else if (tempAngles == -90 || tempAngles == 90 || tempAngles == 270)
                    {
                        retType = ShadingStyle.Horizontal;
                    }
                    else if (tempAngles == -45 || tempAngles == 135 || tempAngles == 315)
                    {
                        retType = ShadingStyle.DiagonalDown;
                    }
                    else if (tempAngles == -135 || tempAngles == 45 || tempAngles == 225)
                    {
                        retType = ShadingStyle.DiagonalUp;
                    }
                    else
                    {
                        retType = ConvertShadingType(tempAngles);
                    }
                }
                else if (fillType == MsoFillType.MSO_FILL_SHADE_SHAPE || fillType == MsoFillType.MSO_FILL_SHADE_CENTER)//msoFillShadeShape and msoFillShadeCenter
                {
                    // When all four extents equal 0x8000, a focus of 100 gives FromCenter, a focus
                    // of 0 gives FromCorner, and any other focus leaves the style as None.
                    if (fillToLeft == 0x8000 && fillToTop == 0x8000 && fillToRight == 0x8000 && fillToBottom == 0x8000)
                    {
                        if (fillFocus == 100)
                        {
                            retType = ShadingStyle.FromCenter;
                        }
                        else if (fillFocus == 0)
                        {
                            retType = ShadingStyle.FromCorner;
                        }
                    }
                    else if (fillToLeft == 0 && fillToTop == 0 && fillToRight == 0 && fillToBottom == 0)
                    {
                        // Extents that are all 0, or all 0x10000, give DiagonalUp; the two mixed
                        // patterns in between give DiagonalDown.
                        retType = ShadingStyle.DiagonalUp;
                    }
                    else if (fillToLeft == 0x10000 && fillToTop == 0 && fillToRight == 0x10000 && fillToBottom == 0)
                    {
                        retType = ShadingStyle.DiagonalDown;
                    }
                    else if (fillToLeft == 0 && fillToTop == 0x10000 && fillToRight == 0 && fillToBottom == 0x10000)
                    {
                        retType = ShadingStyle.DiagonalDown;
                    }
                    else if (fillToLeft == 0x10000 && fillToTop == 0x10000 && fillToRight == 0x10000 && fillToBottom == 0x10000)
                    {
                        retType = ShadingStyle.DiagonalUp;
                    }
                    else
                    {
                        retType = ConvertShadingType(tempAngles);
                    }
                }
                else
                {
                    retType = ConvertShadingType(tempAngles);
                }
            }

            return retType;
        }

        /// <summary>
        /// Works on remainders. Multiples of 180 give Vertical and other multiples of 90 give
        /// Horizontal. Otherwise an |angle % 180| above 90 gives DiagonalUp and one below 90 gives
        /// DiagonalDown. Examples: 30 gives DiagonalDown, 120 gives DiagonalUp, and -120 gives
        /// |-120| = 120, so DiagonalUp, because C# % keeps the sign of the dividend.
        /// </summary>
        private ShadingStyle ConvertShadingType(float angle)
        {
            ShadingStyle retType = ShadingStyle.None;
            if (angle % 180 == 0)
            {
                retType = ShadingStyle.Vertical;
            }
            else
            {
                if (angle % 90 == 0)
                {
                    retType = ShadingStyle.Horizontal;
                }
                else
                {
                    if (Math.Abs(angle % 180) > 90)
                    {
                        retType = ShadingStyle.DiagonalUp;
                    }
                    else if (Math.Abs(angle % 180) < 90)
                    {
                        retType = ShadingStyle.DiagonalDown;
                    }
                }
            }

            return retType;
        }

        //-------------------------------
        // Interfaces
        public override void WriteProperties(IExcelChartWriter writer)
        {
            // Writing only appends a newly generated GelFrame child to Children and does not use
            // the writer argument. Each call appends another GelFrame.
            GenerateContainer();
        }

        private void GenerateContainer()
        {
            GelFrame gelFrameRecord = new GelFrame();
            // The counts and byte lengths are fixed here instead of being computed from the lists.
            // OPT1 declares 30 entries in 180 bytes, six per entry, which matches the 30 entries
            // that GenerateOPT1Props returns, so changing either list means updating these
            // arguments.
            gelFrameRecord.OPT1 = GenerateGelFrDefaultKeyList(30, 180); //creating OPT1 Struct, i.e. add KeysList and their values.
            gelFrameRecord.OPT2 = GenerateGelFrDefaultTKeyList(10, 60);//creating OPT2 Struct, i.e. add KeysList and their values.    
            // The record size is the sum of the sizes of the two property tables.
            gelFrameRecord.Size = gelFrameRecord.OPT1.Size + gelFrameRecord.OPT2.Size;
            Children.Add(ConvertToBiff8ChartObject(gelFrameRecord));
        }

        private OfficeArtFOPT GenerateGelFrDefaultKeyList(int size, int length)
        {
            OfficeArtFOPT fopt = new OfficeArtFOPT();
            OfficeArtRecordHeader rh = new OfficeArtRecordHeader();
            fopt.rh = rh;
            rh.recVer = 3;
            // size goes into both the header's instance field and the table's property count, and
            // length goes into both the header length and the table size, so the two must describe
            // the same list.
            rh.recInstance = (ushort)size; // # of records
            rh.recType = OfficeArtRecordType.ShapeProperties;
            rh.recLen = (uint)(length);

            OfficeArtRGFOPTE opt1PropertyTable = new OfficeArtRGFOPTE();
            fopt.fopt = opt1PropertyTable;
            opt1PropertyTable.PropertyCount = (uint)size;
            opt1PropertyTable.PropertyTableSize = (uint)(length);
            opt1PropertyTable.rgfopte = GenerateOPT1Props();
            return fopt;
        }

        private OfficeArtTertiaryFOPT GenerateGelFrDefaultTKeyList(int size, int length)
        {
            OfficeArtTertiaryFOPT tfopt = new OfficeArtTertiaryFOPT();
            OfficeArtRecordHeader rh = new OfficeArtRecordHeader();
            tfopt.rh = rh;
            rh.recVer = 3;
            rh.recInstance = (ushort)size; // # of records
            rh.recType = OfficeArtRecordType.ShapeProperties;
            rh.recLen = (uint)(length);

            OfficeArtRGFOPTE opt2PropertyTable = new OfficeArtRGFOPTE();
            tfopt.fopt = opt2PropertyTable;
            opt2PropertyTable.PropertyCount = (uint)size;
            opt2PropertyTable.PropertyTableSize = (uint)(length);
            opt2PropertyTable.rgfopte = GenerateOPT2Props();
            return tfopt;
        }

        private OfficeArtFOPTE[] GenerateOPT1Props()
        {
            List<OfficeArtFOPTE> list = new List<OfficeArtFOPTE>();
            
            // Fill Style
            OfficeArtFOPTE pFilled = new OfficeArtFOPTE() { opid = (ushort)OfficeArtFOPTEOPID.fFilled, op = _shadingStyle == ShadingStyle.None ? 0 : 7 };
            // fFilled is written as 0 when there is no shading style and as 7 otherwise, whatever
            // the value of _fillSolid.
            list.Add(pFilled);

            // The color is packed by GetColorVal, so its alpha is left out here and written
            // separately as the opacity below.
            OfficeArtFOPTE pFillColor = new OfficeArtFOPTE() { opid = (ushort)OfficeArtFOPTEOPID.FillColor, op = GetColorVal(_color1) };
            list.Add(pFillColor);

            // The opacity comes from the color's alpha: an alpha of 255 gives 1.0, and the alpha
            // of Color.Empty is 0, so an unset color is written fully transparent.
            OfficeArtFOPTE pFillOpacity = new OfficeArtFOPTE() { opid = (ushort)OfficeArtFOPTEOPID.FillOpacity, op = MemoryUtility.GetFixed1616(_color1.A / 255.0f) };
            list.Add(pFillOpacity);

            OfficeArtFOPTE pFillBackColor = new OfficeArtFOPTE() { opid = (ushort)OfficeArtFOPTEOPID.FillBackColor, op = GetColorVal(_color2) };
            list.Add(pFillBackColor);

            OfficeArtFOPTE pFillBackOpacity = new OfficeArtFOPTE() { opid = (ushort)OfficeArtFOPTEOPID.FillBackOpacity, op = MemoryUtility.GetFixed1616(_color2.A / 255.0f) };
            list.Add(pFillBackOpacity);

            OfficeArtFOPTE pFillCrMod = new OfficeArtFOPTE() { opid = (ushort)(389), op = 0x100000F4 };
            list.Add(pFillCrMod);

            // Entries marked with fBid and fComplex are written with only those flags set and no
            // op value.
            OfficeArtFOPTE pFillBlip = new OfficeArtFOPTE() { opid = (ushort)(390), fBid = true, fComplex = true };
            list.Add(pFillBlip);

            OfficeArtFOPTE pFillBlipName = new OfficeArtFOPTE() { opid = (ushort)(391), fBid = true, fComplex = true};
            list.Add(pFillBlipName);

            OfficeArtFOPTE pFillBlipFlags = new OfficeArtFOPTE() { opid = (ushort)(392) };
            list.Add(pFillBlipFlags);
            OfficeArtFOPTE pFillWidth = new OfficeArtFOPTE() { opid = (ushort)(393) };
            list.Add(pFillWidth);
            OfficeArtFOPTE pFillHeight = new OfficeArtFOPTE() { opid = (ushort)(394) };
            list.Add(pFillHeight);

            // The angle is the reverse of the read mapping, taken from GetGradientAngle and
            // converted to fixed point. This is the only OPT1 entry besides fFilled that depends
            // on the shading style.
            OfficeArtFOPTE pFillAngle = new OfficeArtFOPTE() { opid = (ushort)(395), op = MemoryUtility.GetFixed1616(GetGradientAngle(_shadingStyle)) };
            list.Add(pFillAngle);

            // The focus is always written as 100, even for FromCorner.
            OfficeArtFOPTE pFillFocus = new OfficeArtFOPTE() { opid = (ushort)(396), op = 100 };
            list.Add(pFillFocus);

            OfficeArtFOPTE pFillToLeft = new OfficeArtFOPTE() { opid = (ushort)(397) };
            list.Add(pFillToLeft);
            OfficeArtFOPTE pFillToTop = new OfficeArtFOPTE() { opid = (ushort)(398) };
            list.Add(pFillToTop);
            OfficeArtFOPTE pFillToRight = new OfficeArtFOPTE() { opid = (ushort)(399) };
            list.Add(pFillToRight);
            OfficeArtFOPTE pFillToBottom = new OfficeArtFOPTE() { opid = (ushort)(400) };
            list.Add(pFillToBottom);

            OfficeArtFOPTE pFillRectLeft = new OfficeArtFOPTE() { opid = (ushort)(401) };
            list.Add(pFillRectLeft);
            OfficeArtFOPTE pFillRectTop = new OfficeArtFOPTE() { opid = (ushort)(402) };
            list.Add(pFillRectTop);
            OfficeArtFOPTE pFillRectRight = new OfficeArtFOPTE() { opid = (ushort)(403) };
            list.Add(pFillRectRight);
            OfficeArtFOPTE pFillRectBottom = new OfficeArtFOPTE() { opid = (ushort)(404) };
            list.Add(pFillRectBottom);
            OfficeArtFOPTE pFillDzType = new OfficeArtFOPTE() { opid = (ushort)(405) };
            list.Add(pFillDzType);
            OfficeArtFOPTE pFillShadePreset = new OfficeArtFOPTE() { opid = (ushort)(406) };
            list.Add(pFillShadePreset);

            OfficeArtFOPTE pFillShadeColors = new OfficeArtFOPTE() { opid = (ushort)(407), fBid = true, fComplex = true };
            list.Add(pFillShadeColors);

            OfficeArtFOPTE pFillOriginX = new OfficeArtFOPTE() { opid = (ushort)(408) };
            list.Add(pFillOriginX);
            OfficeArtFOPTE pFillOriginY = new OfficeArtFOPTE() { opid = (ushort)(409) };
            list.Add(pFillOriginY);
            OfficeArtFOPTE pFillShapeOriginX = new OfficeArtFOPTE() { opid = (ushort)(410) };
            list.Add(pFillShapeOriginX);
            OfficeArtFOPTE pFillShapeOriginY = new OfficeArtFOPTE() { opid = (ushort)(411) };
            list.Add(pFillShapeOriginY);

            OfficeArtFOPTE pFillShadeType = new OfficeArtFOPTE() { opid = (ushort)(412), op = 0x40000003 };
            list.Add(pFillShadeType);

            OfficeArtFOPTE pFillStyleBooleans = new OfficeArtFOPTE() { opid = (ushort)(447), op = 0x1F001C };
            list.Add(pFillStyleBooleans);

            return list.ToArray();
        }

        private OfficeArtFOPTE[] GenerateOPT2Props()
        {
            // None of these entries depends on this object's state, so every write produces the
            // same OPT2 table.
            List<OfficeArtFOPTE> list = new List<OfficeArtFOPTE>();

            OfficeArtFOPTE fillColorExt = new OfficeArtFOPTE() { opid = (ushort)(414), op = -1 };
            list.Add(fillColorExt);

            OfficeArtFOPTE reserved415 = new OfficeArtFOPTE() { opid = (ushort)(415), op = -1 };
            list.Add(reserved415);

            OfficeArtFOPTE fillColorExtMod = new OfficeArtFOPTE() { opid = (ushort)(416), op = 0x20000000 };
            list.Add(fillColorExtMod);

            OfficeArtFOPTE reserved417 = new OfficeArtFOPTE() { opid = (ushort)(417) };
            list.Add(reserved417);

            OfficeArtFOPTE fillBackColorExt = new OfficeArtFOPTE() { opid = (ushort)(418), op = -1 };
            list.Add(fillBackColorExt);

            OfficeArtFOPTE reserved419 = new OfficeArtFOPTE() { opid = (ushort)(419), op = -1 };
            list.Add(reserved419);

            OfficeArtFOPTE fillBackColorExtMod = new OfficeArtFOPTE() { opid = (ushort)(420), op = 0x20000000 };
            list.Add(fillBackColorExtMod);

            OfficeArtFOPTE reserved421 = new OfficeArtFOPTE() { opid = (ushort)(421), op = -1 };
            list.Add(reserved421);

            OfficeArtFOPTE reserved422 = new OfficeArtFOPTE() { opid = (ushort)(422), op = -1 };
            list.Add(reserved422);

            OfficeArtFOPTE reserved423 = new OfficeArtFOPTE() { opid = (ushort)(423), op = -1 };
            list.Add(reserved423);

            OfficeArtFOPTE fillStyleBooleans = new OfficeArtFOPTE() { opid = (ushort)(447), op = 0x600000 };
            list.Add(fillStyleBooleans);

            return list.ToArray();
        }

        /// <summary>
        /// DiagonalUp gives -135, Horizontal gives -90, Vertical and any unlisted style give 0, and
        /// DiagonalDown, FromCorner and FromCenter give -45. Read back as a linear shade, -135,
        /// -90, 0 and -45 map again to DiagonalUp, Horizontal, Vertical and DiagonalDown.
        /// </summary>
        private float GetGradientAngle(ShadingStyle shadingStyle)
        {
            float ret = 0.0f;
            switch (shadingStyle)
            {
                case ShadingStyle.DiagonalUp :
                    ret = -3*45.0f;
                    break;
                case ShadingStyle.Vertical :
                    ret = 0.0f;
                    break;
                case ShadingStyle.Horizontal :
                    ret = -2 * 45.0f;
                    break;
                case ShadingStyle.DiagonalDown :
                case ShadingStyle.FromCorner :
                case ShadingStyle.FromCenter :
                    ret = -45.0f;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Puts red in the low byte, green in the next byte and blue in bits 16–23, then adds the
        /// fixed type byte at the top. For example, R=255, G=128, B=0 gives 0x020080FF. The alpha
        /// is dropped.
        /// </summary>
        private int GetColorVal(Color c)
        {
            int colorType = 0x02000000;
            int peekBlue = c.B;
            int peekGreen = c.G;
            int peekRed = c.R;
            int val = peekRed + (peekGreen << 8) + (peekBlue << 16);
            return colorType + val;
        }

        #region fields

        /// <summary>
        /// _fillSolid and _gradient are only set to true, and only by CheckFillType while reading.
        /// </summary>
        private bool _fillSolid;
        private bool _gradient;
        private Color _color1 = Color.Empty;
        private Color _color2 = Color.Empty;
        private ShadingStyle _shadingStyle = ShadingStyle.None;
        /// <summary>
        /// Only stored and returned through ImageFill; neither the read path nor the write path
        /// here uses it.
        /// </summary>
        private Image _images;
        /// <summary>
        /// The workbook palette, found by LoadPalette on the first OnDrawOptions call and reused
        /// after that.
        /// </summary>
        private byte[,] _palette;

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether the chart area has a solid fill.
        /// </summary>
        /// <returns>true if the chart area has a solid fill; otherwise, false.</returns>
        public Boolean FillSolid
        {
            get
            {
                return _fillSolid;
            }
        }

        /// <summary>
        /// Gets whether the chart area has a gradient fill.
        /// </summary>
        /// <returns>true if the chart area has a gradient fill; otherwise, false.</returns>
        public Boolean Gradient
        {
            get
            {
                return _gradient;
            }
        }

        /// <summary>
        /// Gets or sets the first fill color.
        /// </summary>
        /// <returns>The first fill color.</returns>
        public Color Color1
        {
            get
            {
                return _color1;
            }
            set
            {
                // Setting a color does not change the flags or the shading style; it only affects
                // what the next WriteProperties writes.
                _color1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the second fill color.
        /// </summary>
        /// <returns>The second fill color.</returns>
        public Color Color2
        {
            get
            {
                return _color2;
            }
            set
            {
                _color2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the shading style.
        /// </summary>
        /// <returns>The shading style.</returns>
        public ShadingStyle ShadingStyle
        {
            get
            {
                return _shadingStyle;
            }
            set
            {
                // Used at write time to choose fFilled and the gradient angle; setting it does not
                // change _gradient.
                _shadingStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the Image fill.
        /// </summary>
        /// <returns>The image fill.</returns>
        public Image ImageFill
        {
            get
            {
                return _images;
            }
            set
            {
                _images = value;
            }
        }

        #endregion
    }
}
