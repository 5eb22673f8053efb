/*
 * Parses and writes a chart legend block. The constructor checks the record at the current offset
 * against a fixed order, where every entry is optional: LEGEND, BEGIN, POS, a TEXT sub-block, a
 * FRAME sub-block, CRTLAYOUT12, a rich-text or text-props stream, repeated CRTMLFRT blocks and
 * END. It counts the records it consumes into ecv. The read path turns the parsed children into a
 * c9 held in eht, and the write path builds new records from eht, using fixed values when ehu is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
namespace FarPoint.Excel
{
	internal partial class cj : n
	{
		[SpecialName]
		public c9 b()
		{
			return eht;
		}

		[SpecialName]
		public void a(c9 value)
		{
			eht = value;
		}

		/// <summary>
		/// When ehu is set, WriteLegend and WritePosition write fixed coordinates and auto flags
		/// instead of the layout held in eht.
		/// </summary>
		[SpecialName]
		public void a(bool value)
		{
			ehu = value;
		}

		public cj(a1 parent, List<IBiff8Structure> records, int index)
			: base(parent, records, index)
		{
			int count = a(records, index);
			ecv = count;
		}

		public cj(a1 parent)
			: base(parent)
		{
		}

		protected override int a(List<IBiff8Structure> records, int index)
		{
			int count = 0;
			if (index <= records.Count)
			{
				BinaryReader reader = null;
				// Each check looks only at the record at the exact offset, with no search. After
				// every match the next record is fetched at once, so the list must hold a record
				// after each one consumed.
				UndefinedBiff8Structure record = (UndefinedBiff8Structure)records[index + count];
				if (record.Type == BiffRec.LEGEND)
				{
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					Legend legend = new Legend();
					legend.Read(reader);
					f().Add((t)base.a((IBiff8Structure)legend));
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
				if (record.Type == BiffRec.POS)
				{
					Pos pos = new Pos();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					pos.Read(reader);
					f().Add((t)base.a((IBiff8Structure)pos));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.TEXT)
				{
					// TEXT, FRAME, stream and CRTMLFRT sub-blocks parse themselves and are kept
					// only when they consumed records. If one consumes nothing, the same record is
					// checked against the next type.
					ar text = new ar(this, records, index + count);
					if (((n)text).e() > 0)
					{
						count += ((n)text).e();
						f().Add((t)text);
					}
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.FRAME)
				{
					a9 frame = new a9(this, records, index + count);
					if (((n)frame).e() > 0)
					{
						count += ((n)frame).e();
						f().Add((t)frame);
					}
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.CRTLAYOUT12)
				{
					CrtLayout12 layout = new CrtLayout12();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					layout.Read(reader);
					f().Add((t)base.a((IBiff8Structure)layout));
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
				}
				if (record.Type == BiffRec.RICHTEXTSTREAM || record.Type == BiffRec.TEXTPROPSSTREAM)
				{
					cb stream = new cb(this, records, index + count);
					if (stream.e() > 0)
					{
						count += stream.e();
						f().Add((t)stream);
					}
					record = (UndefinedBiff8Structure)records[index + count];
				}
				// Each pass consumes one CRTMLFRT block plus an END that directly follows it. That
				// END is counted but not stored.
				while (record.Type == BiffRec.CRTMLFRT)
				{
					aj future = new aj(this, records, index + count);
					if (future.e() > 0)
					{
						count += future.e();
						f().Add((t)future);
					}
					record = (UndefinedBiff8Structure)records[index + count];
					if (record.Type == BiffRec.END)
					{
						count++;
						record = (UndefinedBiff8Structure)records[index + count];
					}
				}
				// The closing END is counted but, unlike BEGIN, is not added to the children.
				if (record.Type == BiffRec.END)
				{
					count++;
					record = (UndefinedBiff8Structure)records[index + count];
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
			// Each call replaces eht with a new c9. If LEGEND or POS appears more than once, the
			// last occurrence wins. Text and frame children run their own read first, and their
			// results are then copied into eht.
			eht = new c9();
			Legend legend = null;
			Pos pos = null;
			foreach (t item in f())
			{
				if (item is bu)
				{
					bu recordItem = item as bu;
					IBiff8Structure structure = recordItem.g();
					if (structure is Legend)
					{
						legend = structure as Legend;
					}
					if (structure is Pos)
					{
						pos = structure as Pos;
					}
				}
				else if (item is a1)
				{
					if (item is ar)
					{
						ar text = item as ar;
						((n)text).a(chartReader);
						eht.a(text.f());
					}
					if (item is a9)
					{
						a9 frame = item as a9;
						((n)frame).a(chartReader);
						eht.a(frame.d());
					}
				}
			}
			ApplyPosition(legend, pos, eht);
		}

		/// <summary>
		/// A new ChartLayoutInfo is attached when either record exists. With an MDCHART POS, for
		/// example, x1 = 2000 and y1 = -400 give the point (0.5, 0), because Math.Max clamps
		/// negative values to 0. Without a POS, the legend's x, y, dx and dy are divided the same
		/// way to give the position and the size.
		/// </summary>
		private void ApplyPosition(Legend legend, Pos pos, c9 legendInfo)
		{
			if (legendInfo != null)
			{
				if (legend != null || pos != null)
				{
					legendInfo.a(new ChartLayoutInfo());
				}
				if (legend != null)
				{
					legendInfo.f().a(legend.fAutoPosition == 1);
					legendInfo.c(legend.fVert == 1);
				}
				if (pos != null)
				{
					if (pos.mdTopLt == PositionMode.MDCHART)
					{
						legendInfo.f().a(new PointF(Math.Max(pos.x1 / 4000f, 0f), Math.Max(pos.y1 / 4000f, 0f)));
						if (legend != null && pos.mdTopLt == PositionMode.MDPARENT)
						{
							legendInfo.f().a(new SizeF(legend.dx / 4000f, legend.dy / 4000f));
						}
					}
					else if (pos.mdTopLt == PositionMode.MDKTH && pos.mdBotRt == PositionMode.MDPARENT)
					{
						// An MDKTH/MDPARENT pair sets a flag on legendInfo instead of coordinates,
						// so the new layout gets no point or size.
						legendInfo.b(true);
					}
				}
				else if (legend != null)
				{
					legendInfo.f().a(new PointF(Math.Max(legend.x / 4000f, 0f), Math.Max(legend.y / 4000f, 0f)));
					legendInfo.f().a(new SizeF(legend.dx / 4000f, legend.dy / 4000f));
				}
			}
		}

		/// <summary>
		/// Records are written in the same order that the parser reads them: LEGEND, BEGIN, POS,
		/// TEXT, FRAME, END. Nothing is written while eht is null.
		/// </summary>
		public override void e(IExcelChartWriter chartWriter)
		{
			if (eht != null)
			{
				WriteLegend();
				f().Add((t)base.a((IBiff8Structure)new Begin()));
				WritePosition(chartWriter);
				WriteText(chartWriter);
				WriteFrame(chartWriter);
				f().Add((t)base.a((IBiff8Structure)new End()));
			}
		}

		private void WriteLegend()
		{
			Legend legend = new Legend();
			legend.wSpace = 1;
			// The ehu branch sets no dx or dy. The other branch copies position, size and
			// orientation from the layout of eht.
			if (ehu)
			{
				legend.x = 3974;
				legend.y = 1980;
				legend.fAutoPosition = 1;
				legend.fAutoPosX = 1;
				legend.fAutoPoxY = 1;
				legend.fVert = 1;
			}
			else
			{
				legend.x = eht.f().d();
				legend.y = eht.f().g();
				legend.dx = eht.f().b();
				legend.dy = eht.f().i();
				legend.fVert = eht.g() ? (byte)1 : (byte)0;
			}
			f().Add((t)base.a((IBiff8Structure)legend));
		}

		private void WritePosition(IExcelChartWriter chartWriter)
		{
			// POS is written only when a writer is present, because the legend size comes from the
			// writer in points and is truncated to short.
			if (chartWriter != null)
			{
				Pos pos = new Pos();
				pos.mdTopLt = PositionMode.MDCHART;
				pos.mdBotRt = PositionMode.MDABS;
				if (ehu)
				{
					pos.x1 = 4022;
					pos.y1 = 1980;
				}
				else
				{
					pos.x1 = eht.f().d();
					pos.y1 = eht.f().g();
					Size legendSize;
					chartWriter.ExcelGetLegendSizeInPoint(s(), t(), out legendSize);
					pos.x2 = (short)legendSize.Width;
					pos.y2 = (short)legendSize.Height;
				}
				f().Add((t)base.a((IBiff8Structure)pos));
			}
		}

		private void WriteText(IExcelChartWriter chartWriter)
		{
			// The text child is flagged, given the text data from eht, and writes its own records
			// through the writer before it is appended.
			ar text = new ar(this);
			text.b(true);
			text.a(eht.d());
			text.b(chartWriter);
			f().Add((t)text);
		}

		private void WriteFrame(IExcelChartWriter chartWriter)
		{
			// The frame is written only when eht carries frame data, and AutoPosition on that data
			// is always forced to true.
			if (eht.e() != null)
			{
				a9 frame = new a9(this);
				frame.a(eht.e());
				frame.d().AutoPosition = true;
				frame.b(chartWriter);
				f().Add((t)frame);
			}
		}
	}
}
