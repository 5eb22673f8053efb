/*
 * Converts the per-series or per-data-point formatting block of an Excel BIFF8 chart to and from a
 * Pattern and a SeriesCache. The first constructor parses the records that follow a given position
 * into Children. Build then walks those children and fills the Pattern with border, fill, pie
 * explosion, smoothing and marker settings. It files that Pattern in the SeriesCache under a
 * data-point index or as the whole series' pattern. Write goes the other way: it appends freshly
 * built records to Children between a Begin and an End, in the same order that ReadWorkSheet
 * accepts them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FarPoint.Excel;
using System.Drawing;

namespace FarPoint.Excel
{
	/// <summary>
	/// Formatting block for one series or one data point of a chart. The Pattern and SeriesCache
	/// are exchanged with callers through properties, so Build and Write work on objects the caller
	/// may share.
	/// </summary>
	internal class ChartWorkSheet : ChartSheet
	{
		private bool _showAllDataOnXAxis;

		private bool _autoTitle;

		private bool _useDefaultSerie;

		/// <summary>
		/// Data point index taken from a DataFormat record, or -1 when the block applies to the
		/// whole series. Both constructors set it to -1, and both Build and WriteSerie test against
		/// that value.
		/// </summary>
		private int _xValueIndex;

		private SeriesCache _serieCache;

		private Pattern _pattern;

		/// <summary>
		/// Series number placed in the Yi and Iss fields of the DataFormat that WriteSerie emits.
		/// </summary>
		private int _index;

		public bool ShowAllDataOnXAxis
		{
			get { return _showAllDataOnXAxis; }
			set { _showAllDataOnXAxis = value; }
		}

		public bool AutoTitle
		{
			set { _autoTitle = value; }
		}

		public int XValueIndex
		{
			set { _xValueIndex = value; }
		}

		public bool UseDefaultSerie
		{
			set { _useDefaultSerie = value; }
		}

		public SeriesCache SerieCache
		{
			get { return _serieCache; }
			set { _serieCache = value; }
		}

		public Pattern Pattern
		{
			get { return _pattern; }
			set { _pattern = value; }
		}

		public int Index
		{
			set { _index = value; }
		}

		/// <summary>
		/// Parsing constructor: reads the records starting at position A_2 of A_1 and keeps the
		/// number of list entries consumed in m_lBytes.
		/// </summary>
		public ChartWorkSheet(BofRecord A_0, List<IBiff8Structure> A_1, int A_2) : base(A_0, A_1, A_2)
		{
			_xValueIndex = -1;
			m_lBytes = ReadWorkSheet(A_1, A_2);
		}

		/// <summary>
		/// Writing constructor: no records are parsed, so Children stays empty until Write fills
		/// it.
		/// </summary>
		public ChartWorkSheet(BofRecord A_0) : base(A_0)
		{
			_xValueIndex = -1;
		}

		/// <summary>
		/// Consumes records in a fixed order, and each one is optional: DataFormat, Begin, 3D bar
		/// shape, line, area, pie, series format, gel frame, marker, attached label, any number of
		/// shape property streams, a future-record wrapper, then End. A step that does not match
		/// leaves num unchanged and hands the same entry to the next test. The return value is how
		/// many list entries were consumed, counted from A_1, or 0 when A_1 is past the end of the
		/// list.
		/// </summary>
		protected override int ReadWorkSheet(List<IBiff8Structure> A_0, int A_1)
		{
			int num = 0;
			if (A_1 >= A_0.Count)
			{
				return num;
			}
			BinaryReader binaryReader = null;
			// Every entry is cast to UndefinedBiff8Structure so its Type can be tested before it
			// is decoded into the matching concrete record.
			UndefinedBiff8Structure undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			if (undefinedBiff8Structure.Type == BiffRec.DATAFORMAT)
			{
				DataFormat dataFormat = new DataFormat();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				dataFormat.Read(binaryReader);
				Children.Add(CreateRecordFromType(dataFormat));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.BEGIN)
			{
				Begin begin = new Begin();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				begin.Read(binaryReader);
				Children.Add(CreateRecordFromType(begin));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.CHART3DBARSHAPE)
			{
				Chart3DBarShape chart3DBarShape = new Chart3DBarShape();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				chart3DBarShape.Read(binaryReader);
				Children.Add(CreateRecordFromType(chart3DBarShape));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.LINEFORMAT)
			{
				LineFormat lineFormat = new LineFormat();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				lineFormat.Read(binaryReader);
				Children.Add(CreateRecordFromType(lineFormat));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.AREAFORAMT)
			{
				AreaFormat areaFormat = new AreaFormat();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				areaFormat.Read(binaryReader);
				Children.Add(CreateRecordFromType(areaFormat));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.PIEFORMAT)
			{
				PieFormat pieFormat = new PieFormat();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				pieFormat.Read(binaryReader);
				Children.Add(CreateRecordFromType(pieFormat));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.SERFMT)
			{
				SerFmt serFmt = new SerFmt();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				serFmt.Read(binaryReader);
				Children.Add(CreateRecordFromType(serFmt));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.GELFRAME)
			{
				// Composite structures parse themselves from the list at the current position.
				// LengthBytes reports how many entries they took, and the structure is kept and
				// the position advanced only when that count is positive.
				GelFrame gelFrame = new GelFrame(this, A_0, A_1 + num);
				if (gelFrame.LengthBytes > 0)
				{
					num += gelFrame.LengthBytes;
					Children.Add(gelFrame);
				}
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.MARKERFORMAT)
			{
				MarkerFormat markerFormat = new MarkerFormat();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				markerFormat.Read(binaryReader);
				Children.Add(CreateRecordFromType(markerFormat));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.ATTACHEDLABEL)
			{
				AttachedLabel attachedLabel = new AttachedLabel();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				attachedLabel.Read(binaryReader);
				Children.Add(CreateRecordFromType(attachedLabel));
				num++;
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			// Shape property streams may repeat, so this step loops while the current entry still
			// has that type.
			while (undefinedBiff8Structure.Type == BiffRec.SHAPEPROPSSTREAM)
			{
				ObjList objList = new ObjList(this, A_0, A_1 + num);
				if (objList.LengthBytes > 0)
				{
					num += objList.LengthBytes;
					Children.Add(objList);
				}
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.CRTMLFRT)
			{
				FrtWrapperStream frtWrapperStream = new FrtWrapperStream(this, A_0, A_1 + num);
				if (frtWrapperStream.LengthBytes > 0)
				{
					num += frtWrapperStream.LengthBytes;
					Children.Add(frtWrapperStream);
				}
				undefinedBiff8Structure = (UndefinedBiff8Structure)A_0[A_1 + num];
			}
			if (undefinedBiff8Structure.Type == BiffRec.END)
			{
				End end = new End();
				binaryReader = new BinaryReader(new MemoryStream(undefinedBiff8Structure.Bytes));
				end.Read(binaryReader);
				Children.Add(CreateRecordFromType(end));
				num++;
			}
			if (binaryReader != null)
			{
				binaryReader.Close();
			}
			return num;
		}

		/// <summary>
		/// Applies the parsed children to the Pattern, creating the Pattern and the SeriesCache
		/// first if the caller supplied none. Plain records are matched by type. A GelFrame child
		/// then refines a fill that an earlier AreaFormat created.
		/// </summary>
		public override void Build(IExcelChartReader A_0)
		{
			if (_pattern == null)
			{
				_pattern = new Pattern();
			}
			if (_serieCache == null)
			{
				_serieCache = new SeriesCache();
			}
			foreach (object child in Children)
			{
				// Plain records always leave through a continue in the switch, so the GelFrame
				// test below is reached only by children that are not BiffRecordRaw.
				if (child is BiffRecordRaw)
				{
					BiffRecordRaw biffRecordRaw = child as BiffRecordRaw;
					IBiff8Structure biff8Struct = biffRecordRaw.gelBiff8Struct;
					switch (biff8Struct.Type)
					{
					case BiffRec.DATAFORMAT:
						DataFormat dataFormat = biff8Struct as DataFormat;
						// An Xi of 0xFFFF marks a series-level record, matching the
						// ushort.MaxValue that WriteSerie writes for auto titles. Any other Xi
						// selects a single data point.
						if (dataFormat.XiField == 0xFFFF)
						{
							_serieCache.SeriesIndex = dataFormat.YiField;
						}
						else
						{
							_xValueIndex = dataFormat.XiField;
						}
						// 65533 is the Iss value that WriteSerie writes when ShowAllDataOnXAxis is
						// set, so reading it restores the flag.
						if (dataFormat.IssField == 65533)
						{
							_showAllDataOnXAxis = true;
						}
						continue;
					case BiffRec.CHART3DBARSHAPE:
						{
							Chart3DBarShape chart3DBarShape = biff8Struct as Chart3DBarShape;
							_serieCache.BarShape = GetBarShapeFromCrt(chart3DBarShape);
							continue;
						}
					case BiffRec.LINEFORMAT:
						{
							LineFormat lineFormat = biff8Struct as LineFormat;
							// An automatic line format leaves Pattern.Border untouched, so any
							// border already present is kept.
							if (lineFormat.fAuto)
							{
								continue;
							}
							_pattern.Border = new BorderLine();
							_pattern.Border.LineColor = lineFormat.icvLineColor;
							_pattern.Border.Style = lineFormat.lns;
							_pattern.Border.Width = lineFormat.we;
							continue;
						}
					case BiffRec.AREAFORAMT:
						{
							AreaFormat areaFormat = biff8Struct as AreaFormat;
							if (areaFormat.fAuto)
							{
								continue;
							}
							_pattern.Fill = new FillInfo();
							// Colors are copied only when the fill pattern (fls) is nonzero. With
							// fls of 0 the new FillInfo keeps its default colors.
							if (areaFormat.fls != 0)
							{
								_pattern.Fill.ForeColor = areaFormat.rgbFore.color;
								_pattern.Fill.BackColor = areaFormat.rgbBack.color;
							}
							_pattern.FInvertNeg = areaFormat.fInvertNeg;
							continue;
						}
					case BiffRec.PIEFORMAT:
						{
							PieFormat pieFormat = biff8Struct as PieFormat;
							// Stored as a fraction: a pcExplode of 25 becomes 0.25, and WriteFill
							// multiplies it by 100 again.
							_pattern.PieExplode = (float)(pieFormat.pcExplode / 100f);
							continue;
						}
					case BiffRec.SERFMT:
						{
							SerFmt serFmt = biff8Struct as SerFmt;
							_pattern.SmoothLine = serFmt.fSmoothedLine;
							_pattern.Bubbles3D = serFmt.f3DBubbles;
							_pattern.ArShadow = serFmt.fArShadow;
							continue;
						}
					case BiffRec.MARKERFORMAT:
						{
							MarkerFormat markerFormat = biff8Struct as MarkerFormat;
							GetMarkFormatFromCrt(_pattern, markerFormat);
							continue;
						}
					default:
						continue;
					}
				}
				// The gel frame is loaded from the reader and only adjusts a fill that already
				// exists. A gradient drops the back color, shading copies the shading style and
				// non-empty colors, and any other frame removes the fill completely.
				if (child is BofRecord && child is GelFrame)
				{
					GelFrame gelFrame = child as GelFrame;
					gelFrame.Load(A_0);
					if (_pattern.Fill != null)
					{
						if (gelFrame.GradientFillable)
						{
							_pattern.Fill.BackColor = Color.Empty;
							Color foreColor = gelFrame.ForeColor;
							if (!foreColor.IsEmpty)
							{
								_pattern.Fill.ForeColor = gelFrame.ForeColor;
							}
						}
						else if (gelFrame.IsShaded)
						{
							_pattern.Fill.ShadingStyle = gelFrame.ShadingStyle;
							Color foreColor2 = gelFrame.ForeColor;
							if (!foreColor2.IsEmpty)
							{
								_pattern.Fill.ForeColor = gelFrame.ForeColor;
							}
							if (!gelFrame.BackColor.IsEmpty)
							{
								_pattern.Fill.BackColor = gelFrame.BackColor;
							}
						}
						else
						{
							_pattern.Fill = null;
						}
					}
				}
			}
			// A data point index takes priority. The pattern is added to DataPointPattern keyed by
			// that index, otherwise it becomes the series pattern when the cache has a series
			// index.
			if (_xValueIndex != -1)
			{
				_serieCache.DataPointPattern.Add(_xValueIndex, _pattern);
			}
			else if (_serieCache.SeriesIndex != -1)
			{
				_serieCache.SeriesPattern = _pattern;
			}
		}

		/// <summary>
		/// Maps the riser (0 rectangular, 1 round) and taper (0 none, 1 full, 2 partial) fields to
		/// a BarShape. For example, riser 1 with taper 2 gives PartialCone. Any other combination
		/// falls back to Box. WriteSerieBarShape performs the reverse mapping.
		/// </summary>
		private BarShape GetBarShapeFromCrt(Chart3DBarShape chart3DBarShape)
		{
			BarShape result = BarShape.Box;
			if (chart3DBarShape.riser == 0)
			{
				if (chart3DBarShape.TaperField == 0)
				{
					result = BarShape.Box;
				}
				else if (chart3DBarShape.TaperField == 1)
				{
					result = BarShape.FullPyramid;
				}
				else if (chart3DBarShape.TaperField == 2)
				{
					result = BarShape.PartialPyramid;
				}
			}
			else if (chart3DBarShape.riser == 1)
			{
				if (chart3DBarShape.TaperField == 0)
				{
					result = BarShape.Cylinder;
				}
				else if (chart3DBarShape.TaperField == 1)
				{
					result = BarShape.FullCone;
				}
				else if (chart3DBarShape.TaperField == 2)
				{
					result = BarShape.PartialCone;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies marker settings into the instance's _pattern and stops early when the marker
		/// format is automatic. The marker size comes from minSize divided by 20 using integer
		/// division, so 110 gives 5.
		/// </summary>
		private void GetMarkFormatFromCrt(Pattern A_0, MarkerFormat A_1)
		{
			_pattern.AutoMarkerFormat = A_1.fAuto;
			if (A_1 == null)
			{
				return;
			}
			if (A_1.fAuto)
			{
				return;
			}
			_pattern.LineMarker = A_1.imk;
			_pattern.MarkSize = (int)(A_1.minSize / 20u);
			_pattern.MarkerFill = new FillInfo();
			_pattern.MarkerBorder = new BorderLine();
			// A zero fNotShowBrd means the border is shown. Otherwise the marker border is created
			// with style None.
			if (A_1.fNotShowBrd == 0)
			{
				_pattern.ShowBorder = true;
			}
			else
			{
				_pattern.MarkerBorder.Style = LineStyle.None;
			}

			// Short and long bar markers take their fill from the foreground color and their
			// border from the background color. All other markers use the reverse.
			// WriteWorkSheetEndContent swaps the colors back for bar markers when writing.
			if (A_1.imk == MarkerType.ShortBar || A_1.imk == MarkerType.LongBar)
			{
				_pattern.MarkerFill.ForeColor = A_1.icvForeColor;
				// A bar marker with no foreground color and the hidden-interior flag set ends up
				// with no fill object at all.
				if (A_1.icvForeColor.IsEmpty && A_1.fNotShowInt == 1)
				{
					_pattern.MarkerFill = null;
				}
				Color icvBackColor = A_1.icvBackColor;
				if (!icvBackColor.IsEmpty)
				{
					_pattern.MarkerBorder.LineColor = A_1.icvBackColor;
				}
				else
				{
					_pattern.MarkerBorder.Style = LineStyle.None;
				}
			}
			else
			{
				_pattern.MarkerFill.ForeColor = A_1.icvBackColor;
				_pattern.MarkerBorder.LineColor = A_1.icvForeColor;
			}
		}

		/// <summary>
		/// Appends the output records to Children. An optional DataFormat comes before Begin, and
		/// the bar shape, line, area and pie formats, series format, gel frame and marker follow in
		/// the order ReadWorkSheet expects. Without a Pattern, only the DataFormat, Begin and End
		/// are written.
		/// </summary>
		public override void Write(IExcelChartWriter A_0)
		{
			WriteSerie();
			Children.Add(CreateRecordFromType(new Begin()));
			if (_pattern != null)
			{
				if (_serieCache != null && BarShapeAvailable(_serieCache.SeriesType))
				{
					WriteSerieBarShape(_serieCache.BarShape);
				}
				// HLC stock series write line, area and pie records only for the parts of the
				// pattern that exist. All other series write all three, using automatic defaults
				// where the pattern has no border or fill.
				if (_serieCache != null && _serieCache.SeriesType == SeriesType.HLCStock)
				{
					WriteEmpty();
					WriteEmptyPattern();
					WriteEmptyFill();
				}
				else
				{
					WriteBorder();
					WritePattern();
					WriteFill();
				}
				WriteWorkSheetBeginContent();
				// A gel frame is written only for a fill that carries colors.
				if (_pattern.Fill != null && !_pattern.Fill.EmptyColors)
				{
					Write(A_0, _pattern.Fill);
				}
				WriteWorkSheetEndContent();
				if (Parent is ChartStream && _serieCache != null && _serieCache.SeriesType == SeriesType.HLCStock)
				{
					WriteHighLowLablesForHLC();
				}
			}
			Children.Add(CreateRecordFromType(new End()));
		}

		/// <summary>
		/// Value labels take precedence over category-name labels. When neither is requested, the
		/// label record is still added with its default flags.
		/// </summary>
		private void WriteHighLowLablesForHLC()
		{
			AttachedLabel attachedLabel = new AttachedLabel();
			if (_serieCache.ShowValuesOnLabels)
			{
				attachedLabel.fShowValue = 1;
			}
			else if (_serieCache.ShowCatogryNameOnLabels)
			{
				attachedLabel.fShowLabel = 1;
			}
			Children.Add(CreateRecordFromType(attachedLabel));
		}

		/// <summary>
		/// The enum's zero value is accepted alongside the bar and stock types, so a cache whose
		/// SeriesType was never set still gets a bar shape record.
		/// </summary>
		private bool BarShapeAvailable(SeriesType A_0)
		{
			if (A_0 == default(SeriesType))
			{
				return true;
			}
			switch (A_0)
			{
			case SeriesType.ClusteredBar:
			case SeriesType.StackedBar:
			case SeriesType.StackedBar100:
			case SeriesType.HLCStock:
			case SeriesType.OHLCStock:
			case SeriesType.VOHLCStock:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Emits at most one DataFormat, with priority auto title, then data point index, then
		/// show-all-data. The auto title case uses Xi = ushort.MaxValue, which Build reads back as
		/// series-level.
		/// </summary>
		private void WriteSerie()
		{
			if (_autoTitle)
			{
				DataFormat dataFormat = new DataFormat();
				dataFormat.XiField = ushort.MaxValue;
				dataFormat.YiField = (ushort)_index;
				dataFormat.IssField = (ushort)_index;
				Children.Add(CreateRecordFromType(dataFormat));
			}
			else if (_xValueIndex != -1)
			{
				DataFormat dataFormat2 = new DataFormat();
				dataFormat2.XiField = (ushort)_xValueIndex;
				dataFormat2.YiField = (ushort)_index;
				dataFormat2.IssField = (ushort)_index;
				Children.Add(CreateRecordFromType(dataFormat2));
			}
			else if (_showAllDataOnXAxis)
			{
				DataFormat dataFormat3 = new DataFormat();
				dataFormat3.XiField = 0;
				dataFormat3.YiField = 0;
				dataFormat3.IssField = 65533;
				Children.Add(CreateRecordFromType(dataFormat3));
			}
		}

		/// <summary>
		/// Without 3D the shape is forced to Box, so a stored Cylinder is written as riser 0 and
		/// taper 0.
		/// </summary>
		private void WriteSerieBarShape(BarShape A_0)
		{
			if (!_serieCache.Show3D)
			{
				A_0 = BarShape.Box;
			}
			Chart3DBarShape chart3DBarShape = new Chart3DBarShape();
			switch (A_0)
			{
			case BarShape.Cylinder:
				chart3DBarShape.riser = 1;
				chart3DBarShape.TaperField = 0;
				break;
			case BarShape.Box:
				chart3DBarShape.riser = 0;
				chart3DBarShape.TaperField = 0;
				break;
			case BarShape.FullPyramid:
				chart3DBarShape.riser = 0;
				chart3DBarShape.TaperField = 1;
				break;
			case BarShape.PartialPyramid:
				chart3DBarShape.riser = 0;
				chart3DBarShape.TaperField = 2;
				break;
			case BarShape.FullCone:
				chart3DBarShape.riser = 1;
				chart3DBarShape.TaperField = 1;
				break;
			case BarShape.PartialCone:
				chart3DBarShape.riser = 1;
				chart3DBarShape.TaperField = 2;
				break;
			}
			Children.Add(CreateRecordFromType(chart3DBarShape));
		}

		/// <summary>
		/// The next three helpers are used for HLC stock series and skip their record when the
		/// pattern part it depends on is missing. The pie format record is written only when both a
		/// border and a fill exist.
		/// </summary>
		private void WriteEmpty()
		{
			if (_pattern.Border != null)
			{
				WriteBorder();
			}
		}

		private void WriteEmptyPattern()
		{
			if (_pattern.Fill != null)
			{
				WritePattern();
			}
		}

		private void WriteEmptyFill()
		{
			if (_pattern.Border != null && _pattern.Fill != null)
			{
				WriteFill();
			}
		}

		/// <summary>
		/// Builds the LineFormat from Pattern.Border. A None style writes a weight of -1. Other
		/// styles cap the width at 2 before truncating to short, so a width of 3.5 becomes 2. An
		/// empty line color sets automatic color. With no border, the whole format is automatic.
		/// </summary>
		private void WriteBorder()
		{
			LineFormat lineFormat = new LineFormat();
			lineFormat.rgb = new LongRGB();
			if (_pattern.Border != null)
			{
				lineFormat.rgb.color = _pattern.Border.LineColor;
				LineStyle style = (lineFormat.lns = _pattern.Border.Style);
				if (style == LineStyle.None)
				{
					lineFormat.we = -1;
				}
				else
				{
					lineFormat.we = (short)Math.Min(_pattern.Border.Width, 2f);
				}
				lineFormat.icvLineColor = _pattern.Border.LineColor;
				if (_pattern.Border.LineColor.IsEmpty)
				{
					lineFormat.fAutoCo = true;
				}
			}
			else
			{
				lineFormat.fAuto = true;
				lineFormat.fAutoCo = true;
			}
			Children.Add(CreateRecordFromType(lineFormat));
		}

		/// <summary>
		/// Builds the AreaFormat from Pattern.Fill. A fill with EmptyColors gets pattern 0 and
		/// empty colors. A solid fill (no shading) keeps only its foreground color. A shaded fill
		/// keeps both colors when they are non-empty. With no fill, the area format is automatic
		/// with pattern 1.
		/// </summary>
		private void WritePattern()
		{
			AreaFormat areaFormat = new AreaFormat();
			areaFormat.rgbBack = new LongRGB();
			areaFormat.rgbFore = new LongRGB();
			if (_pattern.Fill != null)
			{
				if (_pattern.Fill.EmptyColors)
				{
					areaFormat.rgbBack.color = Color.Empty;
					areaFormat.icvBackColor = Color.Empty;
					areaFormat.fls = 0;
					areaFormat.icvBackColor = Color.Empty;
					areaFormat.icvForeColor = Color.Empty;
				}
				else
				{
					areaFormat.fAuto = false;
					areaFormat.fls = 1;
					if (_pattern.Fill.ShadingStyle == ShadingStyle.None)
					{
						Color foreColor = _pattern.Fill.ForeColor;
						if (!foreColor.IsEmpty)
						{
							areaFormat.icvForeColor = _pattern.Fill.ForeColor;
							areaFormat.rgbFore.color = _pattern.Fill.ForeColor;
						}
						areaFormat.rgbBack.color = Color.Empty;
						areaFormat.icvBackColor = Color.Empty;
					}
					else
					{
						if (!_pattern.Fill.ForeColor.IsEmpty)
						{
							areaFormat.icvForeColor = _pattern.Fill.ForeColor;
							areaFormat.rgbFore.color = _pattern.Fill.ForeColor;
						}
						Color backColor = _pattern.Fill.BackColor;
						if (backColor.IsEmpty)
						{
							areaFormat.rgbBack.color = Color.Empty;
							areaFormat.icvBackColor = Color.Empty;
						}
						else
						{
							areaFormat.icvBackColor = _pattern.Fill.BackColor;
							areaFormat.rgbBack.color = _pattern.Fill.BackColor;
						}
					}
				}
			}
			else
			{
				areaFormat.fAuto = true;
				areaFormat.fls = 1;
			}
			Children.Add(CreateRecordFromType(areaFormat));
		}

		/// <summary>
		/// A PieFormat record is written in both branches. pcExplode is set only for a positive
		/// explosion, rounded from the fraction, so 0.254 becomes 25.
		/// </summary>
		private void WriteFill()
		{
			PieFormat pieFormat = new PieFormat();
			if (_pattern.PieExplode > 0f)
			{
				pieFormat.pcExplode = (short)Math.Round(_pattern.PieExplode * 100f);
				Children.Add(CreateRecordFromType(pieFormat));
			}
			else
			{
				Children.Add(CreateRecordFromType(pieFormat));
			}
		}

		/// <summary>
		/// A SeriesFormat record is written only when 3D bubbles or smoothed lines are on. Both
		/// branches copy the same three flags.
		/// </summary>
		private void WriteWorkSheetBeginContent()
		{
			if (_pattern.Bubbles3D)
			{
				SerFmt serFmt = new SerFmt();
				serFmt.fSmoothedLine = _pattern.SmoothLine;
				serFmt.f3DBubbles = _pattern.Bubbles3D;
				serFmt.fArShadow = _pattern.ArShadow;
				Children.Add(CreateRecordFromType(serFmt));
			}
			else if (_pattern.SmoothLine)
			{
				SerFmt serFmt2 = new SerFmt();
				serFmt2.fSmoothedLine = _pattern.SmoothLine;
				serFmt2.f3DBubbles = _pattern.Bubbles3D;
				serFmt2.fArShadow = _pattern.ArShadow;
				Children.Add(CreateRecordFromType(serFmt2));
			}
		}

		/// <summary>
		/// Nothing is written for an automatic marker. Series types that allow markers get a marker
		/// built from the Pattern. Other types get an automatic marker of size 60 only when
		/// UseDefaultSerie is set.
		/// </summary>
		private void WriteWorkSheetEndContent()
		{
			if (_pattern.LineMarker == MarkerType.AutoMarker)
			{
				return;
			}
			if (_serieCache != null && MarkerAvailable(_serieCache.SeriesType))
			{
				MarkerFormat markerFormat2 = new MarkerFormat();
				markerFormat2.imk = _pattern.LineMarker;
				// The marker size is stored in twentieths: a MarkSize of 5 writes 100, and a size
				// of 0 or less also falls back to 100.
				markerFormat2.minSize = ((_pattern.MarkSize > 0) ? ((uint)(_pattern.MarkSize * 20)) : 100u);
				markerFormat2.rgbBack = new LongRGB();
				markerFormat2.rgbFore = new LongRGB();
				markerFormat2.fNotShowBrd = BorderLineToByte(_pattern.MarkerBorder);
				SetMarkerBorderColor(markerFormat2, _pattern.MarkerBorder, _serieCache.SeriesIndex);
				SetMarkerFill(markerFormat2, _pattern.MarkerFill);
				// For bar markers the border is forced visible, and the fore and back colors are
				// swapped, together with their RGB records, to match the color assignment
				// GetMarkFormatFromCrt uses when reading.
				if (markerFormat2.imk == MarkerType.ShortBar || markerFormat2.imk == MarkerType.LongBar)
				{
					markerFormat2.fNotShowBrd = 0;
					Color icvForeColor = markerFormat2.icvForeColor;
					markerFormat2.icvForeColor = markerFormat2.icvBackColor;
					markerFormat2.icvBackColor = icvForeColor;
					LongRGB rgbFore = markerFormat2.rgbFore;
					markerFormat2.rgbFore = markerFormat2.rgbBack;
					markerFormat2.rgbBack = rgbFore;
				}
				Children.Add(CreateRecordFromType(markerFormat2));
			}
			else if (_useDefaultSerie)
			{
				MarkerFormat markerFormat3 = new MarkerFormat();
				markerFormat3.fAuto = true;
				markerFormat3.minSize = 60u;
				markerFormat3.rgbBack = new LongRGB();
				markerFormat3.rgbFore = new LongRGB();
				markerFormat3.rgbBack.color = Color.Empty;
				markerFormat3.icvBackColor = Color.Empty;
				markerFormat3.rgbFore.color = Color.Empty;
				markerFormat3.icvForeColor = Color.Empty;
				Children.Add(CreateRecordFromType(markerFormat3));
			}
		}

		/// <summary>
		/// Returns 1, meaning the marker border is hidden, only for a border whose style is None. A
		/// null border gives 0.
		/// </summary>
		private byte BorderLineToByte(BorderLine A_0)
		{
			byte result = 0;
			if (A_0 != null && A_0.Style == LineStyle.None)
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Passes the border color, or Color.Empty when there is no border, to the marker together
		/// with the series index.
		/// </summary>
		private void SetMarkerBorderColor(MarkerFormat A_0, BorderLine A_1, int A_2)
		{
			Color lineColor = Color.Empty;
			if (A_1 != null)
			{
				lineColor = A_1.LineColor;
			}
			A_0.SetMarkLineColor(lineColor, A_2);
		}

		/// <summary>
		/// The interior is flagged as hidden only for a fill with EmptyColors, and a null fill
		/// counts as shown. A solid fill uses its foreground color. A shaded fill uses its
		/// foreground color, or the background color when the foreground is empty.
		/// </summary>
		private void SetMarkerFill(MarkerFormat A_0, FillInfo A_1)
		{
			Color empty = Color.Empty;
			MarkerFormat markerFormat = A_0;
			byte num;
			if (A_1 == null)
			{
				num = 0;
			}
			else
			{
				num = (A_1.EmptyColors ? ((byte)1) : ((byte)0));
			}
			markerFormat.fNotShowInt = num;
			if (A_1 != null && !A_1.EmptyColors)
			{
				if (A_1.ShadingStyle == ShadingStyle.None)
				{
					empty = A_1.ForeColor;
				}
				else
				{
					empty = (A_1.ForeColor.IsEmpty ? A_1.BackColor : A_1.ForeColor);
				}
			}
			// When no color was found and the marker is a square, diamond, triangle or circle, the
			// empty color goes through SetMakerFillColor. Every other case stores the color
			// directly in the background fields.
			if (empty.IsEmpty && (A_0.imk == MarkerType.Square || A_0.imk == MarkerType.Diamond_shaped || A_0.imk == MarkerType.Triangular || A_0.imk == MarkerType.Circular))
			{
				A_0.SetMakerFillColor(empty);
			}
			else
			{
				A_0.rgbBack.color = empty;
				A_0.icvBackColor = empty;
			}
		}

		/// <summary>
		/// Line, radar, scatter and the two open-high-low-close stock types allow markers. HLC
		/// stock allows them only when the marker is not automatic.
		/// </summary>
		private bool MarkerAvailable(SeriesType A_0)
		{
			switch (A_0)
			{
			case SeriesType.Line:
			case SeriesType.StackedLine:
			case SeriesType.StackedLine100:
			case SeriesType.Radar:
			case SeriesType.RadarMaker:
			case SeriesType.Scatter:
			case SeriesType.ScatterLine:
			case SeriesType.ScatterSmoothLine:
				return true;
			case SeriesType.HLCStock:
				return _pattern.LineMarker != MarkerType.AutoMarker;
			case SeriesType.OHLCStock:
			case SeriesType.VOHLCStock:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Turns a fill into a GelFrame record that carries its colors and shading style. The frame
		/// is written before being added to Children, so it sits between the series format and the
		/// marker.
		/// </summary>
		private void Write(IExcelChartWriter A_0, FillInfo A_1)
		{
			GelFrame gelFrame = new GelFrame(this);
			gelFrame.ForeColor = A_1.ForeColor;
			gelFrame.BackColor = A_1.BackColor;
			gelFrame.ShadingStyle = A_1.ShadingStyle;
			gelFrame.WriteFrame(A_0);
			Children.Add(gelFrame);
		}
	}
}
