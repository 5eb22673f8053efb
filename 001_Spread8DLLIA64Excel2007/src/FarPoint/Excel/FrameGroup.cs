/*
 * Reads and writes a chart frame block: FRAME, BEGIN, LINEFORMAT, AREAFORMAT, an optional GelFrame
 * sub-group, an optional ShapeProps sub-group and END. The record-list constructor calls
 * ParseObjects, which wraps these records in Objects. PopulateFromBIFFRecords then turns them into
 * a Pattern with border, fill, autosize and autoposition, shadow and rounded corners, plus the
 * within-plot flag. PopulateBIFFRecords goes the other way: it appends a new record sequence built
 * from that Pattern, in the same order the parser expects. Both directions use the plotformat and
 * m_bWithinPlot fields.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

namespace FarPoint.Excel
{
	internal class FrameGroup : ChartObjectGroup
	{
		#region Private Fields
		/// <summary>
		/// Filled from LineFormat.fAxisOn when reading and written back to it by WriteLineFormat.
		/// </summary>
		bool m_bWithinPlot = false;
		/// <summary>
		/// When this is null, PopulateBIFFRecords writes nothing.
		/// </summary>
		Pattern plotformat = null;
		#endregion  // Private Fields

		#region Properties
		public bool WithinPlotArea
		{
			get
			{
				return m_bWithinPlot;
			}
			set
			{
				m_bWithinPlot = value;
			}
		}

		public Pattern PlotFormat
		{
			get
			{
				// Simply reading PlotFormat creates a default Pattern, which is enough to make
				// PopulateBIFFRecords emit a full record set.
				if(plotformat == null)
				{
					plotformat = new Pattern();
				}
				return plotformat;
			}
			set
			{
				plotformat = value;
			}
		}
		#endregion  // Properties

		#region Ctors
		public FrameGroup(ChartObjectContainer parent, List<IBiff8Structure> rglbs, int ibiff8StructureIndex)
			: base(parent, rglbs, ibiff8StructureIndex)
		{
			m_nObjectsParsed = ParseObjects(rglbs, ibiff8StructureIndex);
		}

		public FrameGroup(ChartObjectContainer parent)
			: base(parent)
		{
		}
		#endregion  // Ctors

		#region Methods
		protected override int ParseObjects(List<IBiff8Structure> rglbs, int ibiff8StructureIndex)
		{
			int cnt = 0;

			if(ibiff8StructureIndex >= rglbs.Count) return cnt;

			BinaryReader reader = null;
			UndefinedBiff8Structure ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex];

			// Records are matched only in this fixed order, and each check tests the same ms. A
			// record out of sequence therefore stops all later matches, and the returned count
			// ends before it.
			if(ms.Type == BiffRec.FRAME)
			{
				Frame item = new Frame();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				this.Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.BEGIN)
			{
				Begin item = new Begin();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				this.Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			// LineFormat
			if(ms.Type == BiffRec.LINEFORMAT)
			{
				LineFormat item = new LineFormat();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			// AreaFormat
			if(ms.Type == BiffRec.AREAFORAMT)
			{
				AreaFormat item = new AreaFormat();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.GELFRAME)
			{
				// The sub-group parses from the current offset. The count advances only when it
				// consumed records; otherwise ms is re-read at the same index and stays unchanged.
				GelFrameGroup sub = new GelFrameGroup(this, rglbs, ibiff8StructureIndex + cnt);

				if(sub.GetObjectsParsed() > 0)
				{
					cnt += sub.GetObjectsParsed();
					Objects.Add(sub);
				}

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.SHAPEPROPSSTREAM)
			{
				ShapePropsGroup item = new ShapePropsGroup(this, rglbs, ibiff8StructureIndex + cnt);

				if(item.GetObjectsParsed() > 0)
				{
					cnt += item.GetObjectsParsed();

					this.Objects.Add(item);
				}

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.END)
			{
				End item = new End();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				this.Objects.Add(ParseObject((IBiff8Structure)item));

				// END closes the group, so no next record is fetched.
				++cnt;
			}

			if(reader != null)
			{
				reader.Close();
			}

			return cnt;
		}

		public override void PopulateFromBIFFRecords(IExcelChartReader cp)
		{
			// A fresh Pattern on each call discards any earlier settings.
			plotformat = new Pattern();

			foreach(ChartObject test in Objects)
			{
				if(test is ChartRecordObject)
				{
					ChartRecordObject fo = test as ChartRecordObject;
					IBiff8Structure bs = fo.GetTheObject();

					switch(bs.Type)
					{
						case BiffRec.LINEFORMAT:
						{
							LineFormat item = bs as LineFormat;
							// An explicit format copies color, style and width into a new Border.
							// An automatic one only sets ShowBorder to true and leaves Border
							// null.
							if(!item.fAuto)
							{
								plotformat.Border = new BorderLine();
								plotformat.Border.LineColor= item.icvLineColor;
								plotformat.Border.Style = item.lns;
								plotformat.Border.Width = item.we;
							}
							else
							{
								plotformat.ShowBorder = item.fAuto;
							}
							m_bWithinPlot = item.fAxisOn;
						}
						break;

						case BiffRec.AREAFORAMT:
						{
							AreaFormat item = bs as AreaFormat;
							if(!item.fAuto)
							{
								plotformat.Fill = new FillInfo();

								// When fls is 0, FillInfo keeps its default colors, but FInvertNeg
								// is still copied.
								if(item.fls != 0)
								{
									plotformat.Fill.ForeColor = item.rgbFore.color;
									plotformat.Fill.BackColor = item.rgbBack.color;
								}

								plotformat.FInvertNeg = item.fInvertNeg;
							}
						}
						break;

						case BiffRec.FRAME:
						{
							Frame item = bs as Frame;
							plotformat.AutoSize = item.fAutoSize;
							plotformat.AutoPosition = item.fAutoPosition;

							// Both frt 0 and frt 4 turn on the shadow, and 4 also rounds the
							// corners. Any other value leaves both flags at their defaults.
							if(item.frt == 0)
							{
								plotformat.ShowShadow = true;
							}
							else if(item.frt == 4)
							{
								plotformat.ShowShadow = true;
								plotformat.ShowCornerRound = true;
							}
						}
						break;
					}
				}
				// The GelFrame entry comes after AREAFORMAT in Objects, so Fill has already been
				// created here if the area format was explicit; otherwise the gel frame changes
				// nothing.
				if(test is ChartObjectContainer)
				{
					if(test is GelFrameGroup)
					{
						GelFrameGroup item = test as GelFrameGroup;
						item.PopulateFromBIFFRecords(cp);

						//  Only update 3d data exists, where we found colors from GelFrame
						if(plotformat.Fill != null)
						{
							if(item.HasGelFrameBackgroundColorOnly)
							{
								plotformat.Fill.BackColor = Color.Empty;
								Color foreColor = item.Color;
								if(foreColor != Color.Empty)
								{
									plotformat.Fill.ForeColor = item.Color;
								}
							}
							else if(item.HasGelFrameShadingStyleColors )
							{
								plotformat.Fill.ShadingStyle = item.ShadingStyle;
								Color fore = item.Color;
								if(fore != Color.Empty)
								{
									plotformat.Fill.ForeColor = fore;
								}

								if(item.SecondColor != Color.Empty)
								{
									plotformat.Fill.BackColor = item.SecondColor;
								}
							}
							else
							{
								// A gel frame that gives neither a background-only color nor
								// shading colors removes the fill entirely.
								plotformat.Fill = null;
							}
						}
					}
				}
			}
		}

		public override void PopulateBIFFRecords(IExcelChartWriter sst)
		{
			if(plotformat != null)
			{
				WriteFrameInfo();

				Begin begin = new Begin();
				Objects.Add(ParseObject((IBiff8Structure)begin));

				WriteLineFormat();

				WriteAreaFormat();

				// The gel-frame sub-group is written only for a fill that has colors, between
				// AreaFormat and End, as ParseObjects expects.
				if(plotformat.Fill != null && !plotformat.Fill.EmptyColors)
				{
					GelFrameGroup sub = new GelFrameGroup(this);
					sub.SetShadingStyle(plotformat.Fill.ShadingStyle);
					sub.SetForeColor(plotformat.Fill.ForeColor);
					sub.SetBackColor(plotformat.Fill.BackColor);

					sub.PopulateBIFFRecords(sst);
					Objects.Add(sub);
				}

				Objects.Add(ParseObject((IBiff8Structure)new End()));
			}
		}
		#endregion  // Methods

		#region Others
		void WriteFrameInfo()
		{
			Frame fr = new Frame();

			// Sets the behavior for sizing the linked object
			fr.fAutoSize = plotformat.AutoSize;

			// asSets the behavior for positioning the linked object
			fr.fAutoPosition = plotformat.AutoPosition;

			// Sets the appearance of the style.
			if(plotformat.ShowShadow && plotformat.ShowCornerRound)
			{
				// The write side has only two cases: shadow alone is written as frt 0, and reading
				// frt 0 back sets ShowShadow, so shadow alone round-trips.
				fr.frt = 4; // has shadow and rounded corners
			}
			else
			{
				fr.frt = 0; // no preferences
			}

			Objects.Add(ParseObject((IBiff8Structure)fr));
		}

		void WriteLineFormat()
		{
			LineFormat lf = new LineFormat();

			lf.fAxisOn = m_bWithinPlot;

			// border
			if(plotformat.Border != null)
			{
				LongRGB color = new LongRGB();
				color.color = plotformat.Border.LineColor;
				lf.rgb = color;
				lf.lns = plotformat.Border.Style;
				// Width is capped at 2, so a border width of 3 is written as 2.
				lf.we = (short)Math.Min(2, plotformat.Border.Width);
				lf.icvLineColor = plotformat.Border.LineColor;
			}
			else
			{
				lf.fAuto = true;
				lf.fAutoCo = true;
				lf.rgb = new LongRGB();
				lf.rgb.color = Color.Empty;
				lf.lns = LineStyle.Solid;
				// With no border, everything is marked automatic; reading this back takes the
				// fAuto branch and leaves Border null.
				lf.we = -1;
				lf.icvLineColor = Color.Empty;
			}

			Objects.Add(ParseObject((IBiff8Structure)lf));
		}

		void WriteAreaFormat()
		{
			AreaFormat af = new AreaFormat();

			af.rgbFore = new LongRGB();
			af.rgbBack = new LongRGB();

			if(plotformat.Fill != null)
			{
				af.fAuto = false;
				af.fls = 1;
				af.fInvertNeg = plotformat.FInvertNeg; 

				if(plotformat.Fill.EmptyColors)
				{
					af.rgbBack.color = Color.Empty;
					af.icvBackColor = Color.Empty; 
					// fls 0 makes the reader skip copying fore and back colors.
					af.fls = 0;
					af.icvBackColor = Color.Empty; 
					af.icvForeColor = Color.Empty;
				}
				else
				{
					af.fAuto = false; 
					af.fls = 1;

					// Without shading, only the foreground color is written. With shading, the
					// background is written too, and an empty background is written as
					// Color.Empty.
					if(plotformat.Fill.ShadingStyle == ShadingStyle.None)
					{
						Color c = plotformat.Fill.ForeColor;
						if(!c.IsEmpty) // otherwise leave it default
						{
							af.icvForeColor = plotformat.Fill.ForeColor;
							af.rgbFore.color = plotformat.Fill.ForeColor;
						}
					}
					else
					{
						if(!plotformat.Fill.ForeColor.IsEmpty)
						{
							af.icvForeColor = plotformat.Fill.ForeColor;
							af.rgbFore.color = plotformat.Fill.ForeColor;
						}

						Color cBack = plotformat.Fill.BackColor;
						if(!cBack.IsEmpty) // otherwise leave it default
						{
							af.icvBackColor = plotformat.Fill.BackColor;
							af.rgbBack.color = plotformat.Fill.BackColor;
						}	
						else
						{
							af.rgbBack.color = Color.Empty;
							af.icvBackColor = Color.Empty; 
						}
					}
				}
			}
			else
			{
				// With no fill, fAuto is set, so PopulateFromBIFFRecords leaves Fill null when
				// this is read back.
				af.fAuto = true;
				af.fls = 1;
				af.rgbFore.color = Color.Empty;
				af.icvForeColor = Color.Empty;
				af.rgbBack.color = Color.Empty;
				af.icvBackColor = Color.Empty;
			}

			Objects.Add(ParseObject((IBiff8Structure)af));
		}
		#endregion  // Others
	}
}
