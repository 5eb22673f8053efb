/*
 * Reads and writes a chart's drop-bar block as BIFF8 records. Loading happens in two steps. First,
 * the record-list constructor wraps a run of consecutive records as children and counts them. Then
 * b(IExcelChartReader) folds those children into the DropBarInfo held in ehv. Saving goes the
 * other way: b(IExcelChartWriter) turns ehv back into DropBar, Begin, LineFormat, AreaFormat, an
 * optional gel frame and End children. The accessors d and a read and replace that same ehv, which
 * both paths share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
namespace FarPoint.Excel
{
	internal partial class cd : n
	{
		[SpecialName]
		public DropBarInfo d()
		{
			return ehv;
		}

		[SpecialName]
		public void a(DropBarInfo value)
		{
			ehv = value;
		}

		public cd(a1 parent, List<IBiff8Structure> records, int index)
			: base(parent, records, index)
		{
			// Stores in ecv how many records this block consumed, starting at index.
			int count = a(records, index);
			ecv = count;
		}

		public cd(a1 parent)
			: base(parent)
		{
		}

		protected override int a(List<IBiff8Structure> records, int index)
		{
			// Each record type is tested once, in a fixed order. A match wraps the record, adds
			// one to count and moves on to the next record. For example, DROPBAR, BEGIN,
			// LINEFORMAT, AREAFORMAT, END gives a count of 5. A record that appears out of this
			// order is not matched.
			int count = 0;
			if (index <= records.Count)
			{
				BinaryReader reader = null;
				// The records are expected to be raw UndefinedBiff8Structure entries; any other
				// type fails this cast.
				UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[index];
				if (record.Type == BiffRec.DROPBAR)
				{
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					DropBar dropBar = new DropBar();
					dropBar.Read(reader);
					f().Add((t)base.a((IBiff8Structure)dropBar));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.BEGIN)
				{
					Begin begin = new Begin();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					begin.Read(reader);
					f().Add((t)base.a((IBiff8Structure)begin));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.LINEFORMAT)
				{
					LineFormat lineFormat = new LineFormat();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					lineFormat.Read(reader);
					f().Add((t)base.a((IBiff8Structure)lineFormat));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.AREAFORAMT)
				{
					AreaFormat areaFormat = new AreaFormat();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					areaFormat.Read(reader);
					f().Add((t)base.a((IBiff8Structure)areaFormat));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				// The gel frame and the shape-properties stream are nested blocks that parse
				// themselves from the current position and report through e() how many records
				// they took. Only a block that took at least one record is kept and moves count
				// forward.
				if (record.Type == BiffRec.GELFRAME)
				{
					c3 gelFrame = new c3(this, records, index + count);
					if (((n)gelFrame).e() > 0)
					{
						count += ((n)gelFrame).e();
						f().Add((t)gelFrame);
					}
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.SHAPEPROPSSTREAM)
				{
					ag shapeProps = new ag(this, records, index + count);
					if (shapeProps.e() > 0)
					{
						count += shapeProps.e();
						f().Add((t)shapeProps);
					}
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.END)
				{
					End end = new End();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					end.Read(reader);
					f().Add((t)base.a((IBiff8Structure)end));
					count++;
				}
				if (reader != null)
				{
					reader.Close();
				}
			}
			return count;
		}

		public override void b(IExcelChartReader chartReader)
		{
			// Rebuilds ehv from scratch with an empty Pattern, so earlier state is dropped and no
			// Border or Fill exists until a record supplies one.
			ehv = new DropBarInfo();
			ehv.DropBarFormat = new Pattern();
			foreach (t item in f())
			{
				if (item is bu)
				{
					bu recordItem = item as bu;
					IBiff8Structure structure = recordItem.g();
					switch (structure.Type)
					{
					case BiffRec.LINEFORMAT:
					{
						LineFormat lineFormat = structure as LineFormat;
						// An automatic line leaves Border null, and the writer turns a null Border
						// back into an automatic LineFormat.
						if (!lineFormat.fAuto)
						{
							BorderLine border = new BorderLine
							{
								LineColor = lineFormat.rgb.color,
								Style = lineFormat.lns
							};
							if (lineFormat.lns == LineStyle.None)
							{
								ehv.IsNoBorder = true;
							}
							border.Width = lineFormat.we;
							ehv.DropBarFormat.Border = border;
						}
						break;
					}
					case BiffRec.AREAFORAMT:
					{
						AreaFormat areaFormat = structure as AreaFormat;
						if (!areaFormat.fAuto)
						{
							ehv.DropBarFormat.Fill = new FillInfo();
							// An fls of zero means no fill, so the colours are copied only for a
							// patterned fill.
							if (areaFormat.fls != 0)
							{
								ehv.DropBarFormat.Fill.ForeColor = areaFormat.rgbFore.color;
								ehv.DropBarFormat.Fill.BackColor = areaFormat.rgbBack.color;
							}
							else
							{
								ehv.IsNoFill = true;
							}
							ehv.DropBarFormat.FInvertNeg = areaFormat.fInvertNeg;
						}
						break;
					}
					case BiffRec.DROPBAR:
					{
						DropBar dropBar = structure as DropBar;
						ehv.PcGap = dropBar.pcGap;
						break;
					}
					}
				}
				if (item is c3)
				{
					c3 gelFrame = item as c3;
					((n)gelFrame).a(chartReader);
					// The gel frame always reads its own data first. Its settings are applied only
					// when an earlier AreaFormat created a Fill. The cases are: i() clears the
					// back colour, g() sets shading with both colours, and anything else removes
					// the Fill.
					if (ehv.DropBarFormat == null || ehv.DropBarFormat.Fill == null)
					{
						continue;
					}
					if (gelFrame.i())
					{
						ehv.DropBarFormat.Fill.BackColor = Color.Empty;
						Color foreColor = gelFrame.e();
						if (!foreColor.IsEmpty)
						{
							ehv.DropBarFormat.Fill.ForeColor = gelFrame.e();
						}
					}
					else if (gelFrame.g())
					{
						ehv.DropBarFormat.Fill.ShadingStyle = gelFrame.h();
						Color foreColor = gelFrame.e();
						if (!foreColor.IsEmpty)
						{
							ehv.DropBarFormat.Fill.ForeColor = gelFrame.e();
						}
						if (!gelFrame.j().IsEmpty)
						{
							ehv.DropBarFormat.Fill.BackColor = gelFrame.j();
						}
					}
					else
					{
						ehv.DropBarFormat.Fill = null;
					}
				}
			}
		}

		public override void b(IExcelChartWriter chartWriter)
		{
			// Nothing is written without ehv. The children are appended in the same order the
			// parser expects: DropBar, Begin, line, area, gel frame, End.
			if (ehv != null)
			{
				WriteDropBar();
				f().Add((t)base.a((IBiff8Structure)new Begin()));
				WriteLineFormat();
				WriteAreaFormat();
				WriteGelFrame(chartWriter);
				f().Add((t)base.a((IBiff8Structure)new End()));
			}
		}

		private void WriteDropBar()
		{
			DropBar dropBar = new DropBar();
			dropBar.pcGap = ehv.PcGap;
			f().Add((t)base.a((IBiff8Structure)dropBar));
		}

		private void WriteLineFormat()
		{
			LineFormat lineFormat = new LineFormat();
			lineFormat.rgb = new LongRGB();
			if (ehv.DropBarFormat == null)
			{
				lineFormat.fAuto = true;
				lineFormat.fAutoCo = true;
			}
			else if (ehv.DropBarFormat.Border != null)
			{
				lineFormat.fAuto = false;
				lineFormat.rgb.color = ehv.DropBarFormat.Border.LineColor;
				lineFormat.lns = ehv.DropBarFormat.Border.Style;
				// The width is capped at 2 and then truncated, so a width of 3.5 is written as 2
				// and 1.5 as 1.
				lineFormat.we = (short)Math.Min(2f, ehv.DropBarFormat.Border.Width);
				lineFormat.icvLineColor = ehv.DropBarFormat.Border.LineColor;
			}
			else
			{
				lineFormat.fAuto = true;
				lineFormat.fAutoCo = true;
			}
			f().Add((t)base.a((IBiff8Structure)lineFormat));
		}

		private void WriteAreaFormat()
		{
			AreaFormat areaFormat = new AreaFormat();
			areaFormat.rgbBack = new LongRGB();
			areaFormat.rgbFore = new LongRGB();
			// No DropBarFormat, or a format without a Fill, is written as an automatic area with
			// fls 1.
			if (ehv.DropBarFormat == null)
			{
				areaFormat.fAuto = true;
				areaFormat.fls = 1;
			}
			else if (ehv.DropBarFormat.Fill != null)
			{
				FillInfo fill = ehv.DropBarFormat.Fill;
				// Empty colours write fls 0, which the reader turns back into IsNoFill. fAuto
				// keeps the new object's initial value.
				if (fill.EmptyColors)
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
					// An unshaded fill carries only its fore colour. A shaded fill also carries
					// its back colour. A colour that is empty keeps the default of the new
					// LongRGB.
					if (fill.ShadingStyle == ShadingStyle.None)
					{
						Color foreColor = fill.ForeColor;
						if (!foreColor.IsEmpty)
						{
							areaFormat.icvForeColor = fill.ForeColor;
							areaFormat.rgbFore.color = fill.ForeColor;
						}
					}
					else
					{
						Color foreColor = fill.ForeColor;
						if (!foreColor.IsEmpty)
						{
							areaFormat.icvForeColor = fill.ForeColor;
							areaFormat.rgbFore.color = fill.ForeColor;
						}
						if (!fill.BackColor.IsEmpty)
						{
							areaFormat.icvBackColor = fill.BackColor;
							areaFormat.rgbBack.color = fill.BackColor;
						}
					}
				}
			}
			else
			{
				areaFormat.fAuto = true;
				areaFormat.fls = 1;
			}
			f().Add((t)base.a((IBiff8Structure)areaFormat));
		}

		private void WriteGelFrame(IExcelChartWriter chartWriter)
		{
			if (ehv.DropBarFormat != null)
			{
				// A gel frame is emitted only for a Fill with colours, which matches the reader,
				// where gel data is applied only when a Fill exists.
				if (ehv.DropBarFormat.Fill != null && !ehv.DropBarFormat.Fill.EmptyColors)
				{
					c3 gelFrame = new c3(this);
					gelFrame.b(ehv.DropBarFormat.Fill.ForeColor);
					gelFrame.c(ehv.DropBarFormat.Fill.BackColor);
					gelFrame.b(ehv.DropBarFormat.Fill.ShadingStyle);
					gelFrame.b(chartWriter);
					f().Add((t)gelFrame);
				}
			}
		}
	}
}
