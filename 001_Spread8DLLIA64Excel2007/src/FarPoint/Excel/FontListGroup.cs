/*
 * Parses one chart font-list block out of a flat list of BIFF records and turns the fonts it holds
 * into System.Drawing fonts. The record-list constructor calls ParseObjects, which starts at the
 * given index and walks a fixed sequence: an optional FRTFONTLIST, an optional STARTOBJECT, any
 * number of FONT records (each may be followed by one FBI), any FRTWRAPPER records and an optional
 * ENDOBJECT. It wraps each record in Objects and records how many it consumed.
 * PopulateFromBIFFRecords then collects the FONT records into Fonts, and GetFonts needs that step
 * first.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;

namespace FarPoint.Excel
{
	internal class FontListGroup : ChartObjectGroup
	{
		/// <summary>
		/// Set only by the record-list constructor, so it stays null for the parent-only
		/// constructor; GetFonts treats null the same as empty.
		/// </summary>
		List<ExcelFont> Fonts;

		public FontListGroup(ChartObjectContainer parent, List<IBiff8Structure> rglbs, int ibiff8StructureIndex)
			: base(parent, rglbs, ibiff8StructureIndex)
		{
			Fonts = new List<ExcelFont>();
			// The consumed count is what a parent adds to its own offset, as FrameGroup does with
			// GetObjectsParsed for its sub-groups.
			m_nObjectsParsed = ParseObjects(rglbs, ibiff8StructureIndex);
		}

		public FontListGroup(ChartObjectContainer parent)
			: base(parent)
		{ }

		protected override int ParseObjects(List<IBiff8Structure> rglbs, int ibiff8StructureIndex)
		{
			int cnt = 0;

			if(ibiff8StructureIndex >= rglbs.Count) return cnt;

			BinaryReader reader = null;
			// Every entry is cast to UndefinedBiff8Structure, so an entry of another type throws
			// InvalidCastException.
			UndefinedBiff8Structure ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex];

			if(ms.Type == BiffRec.FRTFONTLIST)
			{
				FrtFontList item = new FrtFontList();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				// cnt is both the number of records consumed and the offset of the next record to
				// test, so ms always points just past what was taken.
				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.STARTOBJECT)
			{
				StartObject item = new StartObject();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			// Example: FONT, FBI, FONT, ENDOBJECT gives cnt 1, 2, 3 in this loop, then 4 after
			// ENDOBJECT.
			while(ms.Type == BiffRec.FONT)
			{
				ExcelFont item = new ExcelFont();

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				((IBiff8Structure)item).Read(reader);
				Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];

				if(ms.Type == BiffRec.FBI)
				{
					FBI fbi = new FBI();

					reader = new BinaryReader(new MemoryStream(ms.Bytes));
					fbi.Read(reader);
					Objects.Add(ParseObject((IBiff8Structure)fbi));

					++cnt;

					ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
				}
			}

			// Wrapper records are counted so the caller skips them, but they are not added to
			// Objects.
			while(ms.Type == BiffRec.FRTWRAPPER)
			{
				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(ms.Type == BiffRec.ENDOBJECT)
			{
				EndObject item = new EndObject(ms.Size);

				reader = new BinaryReader(new MemoryStream(ms.Bytes));
				item.Read(reader);
				this.Objects.Add(ParseObject((IBiff8Structure)item));

				++cnt;

				ms = (UndefinedBiff8Structure)rglbs[ibiff8StructureIndex + cnt];
			}

			if(reader != null)
			{
				reader.Close();
			}

			// Skipped wrappers count too, so FRTFONTLIST, STARTOBJECT, two FONTs, one FBI, one
			// FRTWRAPPER and ENDOBJECT returns 7.
			return cnt;
		}

		public override void PopulateFromBIFFRecords(IExcelChartReader reader)
		{
			// Only wrapped FONT records are kept, in record order. FBI and the start and end
			// markers are ignored, and Fonts is not cleared between calls.
			foreach(ChartObject obj in Objects)
			{
				if(obj is ChartRecordObject)
				{
					ChartRecordObject fo = obj as ChartRecordObject;

					IBiff8Structure bs = fo.GetTheObject();

					switch(bs.Type)
					{
						// Font
						case BiffRec.FONT:
						{
							ExcelFont item = bs as ExcelFont;

							Fonts.Add(item);
						}
						break;
					}
				}
			}
		}


		public List<Font> GetFonts()
		{
			// Returns null rather than an empty list when no fonts were collected.
			if(Fonts == null || Fonts.Count == 0) return null;

			List<Font> list = new List<Font>();

			foreach(ExcelFont eFont in Fonts)
			{
				string szName = eFont.fontName.Text;

				if(szName.Length == 0)
				{
					// The low byte of the LCID is the primary language, so 0x0409 & 0xFF = 0x09
					// selects the English default.
					int nLanguageBitmap = CultureInfo.CurrentCulture.LCID;

					// English
					if((nLanguageBitmap & 0x000000FF) ==       0x09) szName = "MS Sans Serif";

					// Japanese
					else if((nLanguageBitmap & 0x000000FF) == 0x11)	szName = "lr oSVbN";

					// default
					else szName = "MS Sans Serif";
				}

				FontStyle fs = FontStyle.Regular;

				// This one font name always gets Italic only, whatever the record's style flags
				// say.
				if(szName.Equals("Monotype Corsiva"))
				{
					fs = FontStyle.Italic;
				}
				else
				{
					// Bold depends on weight alone: bls 700 gives Bold, while 400 does not.
					fs = (FontStyle)(((eFont.Italic)     ? FontStyle.Italic       : 0) |
									 ((eFont.Strikeout)  ? FontStyle.Strikeout    : 0) |
									 ((eFont.Underline)  ? FontStyle.Underline    : 0) |
									 ((eFont.bls > 400)  ? FontStyle.Bold         : 0));
				}

				// The clamp writes back into the stored ExcelFont, so later reads see the changed
				// height.
				if(eFont.dyHeight < 1) eFont.dyHeight = 1; // to prevent exception in Font constructor;

				// dyHeight is in twentieths of a point, so 200 becomes a 10 pt font; bCharSet is
				// passed as the GDI character set.
				Font font = new Font(szName, eFont.dyHeight / 20.0f, fs, GraphicsUnit.Point, eFont.bCharSet);

				list.Add(font);
			}

			return list;
		}

		public override void PopulateBIFFRecords(IExcelChartWriter book)
		{
			throw new Exception(ExcelResources.Manager.GetString("PriraLio.MethodNotImplemented"));
		}
	}
}
