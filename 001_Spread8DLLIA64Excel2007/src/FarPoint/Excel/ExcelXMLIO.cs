/*
 * Converts cell formatting between in-memory format records (IExcelXF items, or an IExcelRead
 * target) and the SpreadsheetML stylesheet object model, in both directions. For writing,
 * GetCT_StyleSheetFromIO runs four de-duplication passes over the records (fonts, borders, fills,
 * number formats); each pass returns a list of distinct items plus an array that maps every record
 * position to its item's position, and one cellXfs entry per record is then built from those
 * indexes. For reading, GetExcelXMLStyle turns the stylesheet's fonts, fills, borders and numFmts
 * into lookup tables indexed by id. SetAllXlsIOExcelXMLStyle then overlays each cellXfs entry on
 * its cell-style xf and hands the result to the reader by position. The static fields at the end
 * are written by the font passes of both directions.
 */
using System;
using System.Drawing;
using System.Collections;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using DML = FarPoint.Excel.EntityClassLibrary.DrawingML;
using SM = FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
	#region excel 2007 xml document object modeling support class

	/// <summary>
	/// Holds only static members, so it carries no per-call state except the public static fields
	/// at the end of the class.
	/// </summary>
	internal class ExcelXMLIO
	{
		#region method

		#region get CT_Font from Font
		/// <summary>
		/// 从 Font 获得 CT_Font 实例
		/// </summary>
		/// <param name="font">字体</param>
		/// <param name="color">color of this font.</param>
		/// <returns>CT_Font 实例</returns>
		private static CT_Font GetCT_FontByFont( Font font, Color color)
		{
			// CT_Font pairs ItemsElementName[i] with Items[i], so every Add to keyArray must be
			// matched by an Add to valueArray in the same order, or kinds and values drift apart.
			CT_Font FontCT_Font = new CT_Font();
			ArrayList keyArray = new ArrayList();
			ArrayList valueArray = new ArrayList();

			// Bold is emitted only when set; a missing b element is read back as not bold by
			// GetFontHashtable.
			if( font.Bold == true)
			{
				CT_BooleanProperty b = new CT_BooleanProperty();
				b.val = font.Bold;
				keyArray.Add( ItemsChoiceType.b);
				valueArray.Add( b);
			}
			{
				// The charset element is always written, taken from the font's GDI character set,
				// and is restored as the Font charset on reading.
				CT_IntProperty fontCharSet = new CT_IntProperty();
				fontCharSet.val = font.GdiCharSet;
				keyArray.Add( ItemsChoiceType.charset);
				valueArray.Add( fontCharSet);
			}
 
			CT_Color color1 = null;
			if( !color.IsEmpty)
			{
				// A non-empty colour with zero alpha is made opaque while keeping its RGB, e.g.
				// ARGB (0,255,0,0) becomes (255,255,0,0).
				if( color.A == 0)
					color = Color.FromArgb( 255, color);
				color1 = ExcelXMLHelpers.GetCT_ColorByColor( color);
				keyArray.Add( ItemsChoiceType.color);
				valueArray.Add( color1);
			}

			CT_BooleanProperty bi = null;
			if( font.Italic == true)
			{
				bi = new CT_BooleanProperty();
				bi.val = font.Italic;
				keyArray.Add( ItemsChoiceType.i);
				valueArray.Add( bi);
			}

			// The font name is always written, whatever the other attributes are.
			CT_FontName name = new CT_FontName();
			name.val = font.Name;
			keyArray.Add( ItemsChoiceType.name);
			valueArray.Add( name);
			if( font.Strikeout == true)
			{
				CT_BooleanProperty st = new CT_BooleanProperty();
				st.val = font.Strikeout;
				keyArray.Add( ItemsChoiceType.strike);
				valueArray.Add( st);
			}
			{
				CT_FontSize sz = new CT_FontSize();
				// Sizes at or below 1 are raised to 1, e.g. a 0.5-point font is written as size 1.
				sz.val = font.Size > 1 ? font.Size : 1;
 
				keyArray.Add( ItemsChoiceType.sz);
				valueArray.Add( sz);
			}
			{
				CT_UnderlineProperty u = null;
				if( font.Underline == true)
				{
					u = new CT_UnderlineProperty();
					// Inside this branch Underline is true, so the value written is always single.
					u.val = font.Underline ? SM.ST_UnderlineValues.single : SM.ST_UnderlineValues.none;
					keyArray.Add( ItemsChoiceType.u);
					valueArray.Add( u);
				}
			}
			// Elements end up in the order b, charset, color, i, name, strike, sz, u, with the
			// optional ones left out.
			FontCT_Font.ItemsElementName = (ItemsChoiceType[]) keyArray.ToArray( typeof( ItemsChoiceType));
			FontCT_Font.Items = (object[]) valueArray.ToArray();
				
			return FontCT_Font;
		}
		#endregion

		#region get CT_Fill
		/// <summary>
		/// Builds one pattern fill from a record's two background colours: none when both are
		/// unset, otherwise solid carrying both colours.
		/// </summary>
		private static CT_Fill GetCT_FillByRanger( IExcelXF xf)
		{
			CT_Fill fill = new CT_Fill();
			CT_PatternFill patternFill = new CT_PatternFill();

			// Comparison is by ARGB value, so any colour whose ARGB equals that of Color.Empty
			// counts as unset here, even if it is not Color.Empty itself.
			if( xf.BackBackColor.ToArgb() == Color.Empty.ToArgb() && xf.BackForeColor.ToArgb() == Color.Empty.ToArgb())
			{
				patternFill.patternType = SM.ST_PatternType.none;
			}
			else
			{
				patternFill.bgColor = ExcelXMLHelpers.GetCT_ColorByColor( xf.BackBackColor);
				patternFill.fgColor = ExcelXMLHelpers.GetCT_ColorByColor( xf.BackForeColor);
				patternFill.patternType = SM.ST_PatternType.solid;
			}

			// patternType is marked specified in both branches, so the none case is still
			// serialized explicitly.
			patternFill.patternTypeSpecified = true;
			fill.Item = patternFill;

			return fill;
		}
		#endregion

		#region get CT_Border
		/// <summary>
		/// All five sides are always created, so an unset record still yields a border with empty
		/// side elements; colours and styles are filled in only when BorderSet is true.
		/// </summary>
		internal static CT_Border GetCT_BorderFromStyle( IExcelXF xf)
		{
			CT_Border border = new CT_Border();
			border.left = new CT_BorderPr();
			border.right = new CT_BorderPr();
			border.top = new CT_BorderPr();
			border.bottom = new CT_BorderPr();
			border.diagonal = new CT_BorderPr();

			// Both arrays are indexed 0 left, 1 top, 2 right, 3 bottom, 4 diagonal, and must hold
			// at least five entries.
			Color[] colors = xf.GetBorderColor();
			int[] styles = xf.GetBorderStyle();
 
			if( xf.BorderSet)
			{
				border.left.color = ExcelXMLHelpers.GetCT_ColorByColor( colors[0]);
				// The integer style code is cast straight to ST_BorderStyle, so the codes must
				// line up with that enum's values.
				border.left.style = (SM.ST_BorderStyle) styles[0];

				border.right.color = ExcelXMLHelpers.GetCT_ColorByColor( colors[2]);
				border.right.style = (SM.ST_BorderStyle) styles[2];

				border.top.color = ExcelXMLHelpers.GetCT_ColorByColor( colors[1]);
				border.top.style = (SM.ST_BorderStyle) styles[1];

				border.bottom.color = ExcelXMLHelpers.GetCT_ColorByColor( colors[3]);
				border.bottom.style = (SM.ST_BorderStyle) styles[3];

				border.diagonal.color = ExcelXMLHelpers.GetCT_ColorByColor(colors[4]);
				border.diagonal.style = (SM.ST_BorderStyle) styles[4];
			}

			return border;
		}
		#endregion

		#region get CT_Stylesheet from XLS_IO
		/// <summary>
		/// Builds the stylesheet for writing from the ordered list of format records; record
		/// position becomes the style index cells refer to.
		/// </summary>
		public static CT_Stylesheet GetCT_StyleSheetFromIO( ArrayList excelXLSIO)
		{
			// A null or empty list produces no stylesheet at all.
			if( excelXLSIO == null || excelXLSIO.Count == 0)
				return null;

			CT_Stylesheet excelXMLStylesheet = new CT_Stylesheet();

			ArrayList importantFonts;
			int[] fontIndexes;
			// Each helper returns its distinct items and an index array as long as the record
			// list, so fontIndexes[n] is the font position for record n.
			GetFontFromXLSIO( excelXLSIO, out importantFonts, out fontIndexes);

			ArrayList borders;
			int[] borderIndexes;
			GetBorderFromXLSIO( excelXLSIO, out borders, out borderIndexes);

			ArrayList fills;
			int[] fillIndexes;
			GetFillFromXLSIO( excelXLSIO, out fills, out fillIndexes);

			ArrayList formats;
			int[] formatIndexes;
			GetFormat( excelXLSIO, out formats, out formatIndexes);

			// cellXfs has exactly one entry per record, in record order, so no de-duplication
			// happens at this level.
			excelXMLStylesheet.cellXfs = new CT_CellXfs();
			excelXMLStylesheet.cellXfs.xf = new CT_Xf[excelXLSIO.Count];
			excelXMLStylesheet.cellXfs.count = (uint) excelXLSIO.Count;
			excelXMLStylesheet.cellXfs.countSpecified = true;

			int toneId = 0;

			for( ; toneId < excelXLSIO.Count; toneId++ )
			{
				int index = toneId;
				IExcelXF xf = (IExcelXF) excelXLSIO[ index];
				excelXMLStylesheet.cellXfs.xf[ toneId] = new CT_Xf();
				CT_CellAlignment alignment = new CT_CellAlignment();

				// General alignment is left unspecified; any other value is cast directly to the
				// schema enum.
				if( xf.AlignHorz != FarPoint.Excel.ExcelHorizontalAlignment.General)
				{
					alignment.horizontal = (SM.ST_HorizontalAlignment) xf.AlignHorz;
					alignment.horizontalSpecified = true;
				}
				if( xf.Indent != 0)
				{
					alignment.indent = (uint) xf.Indent;
					alignment.indentSpecified = true;
				}
				if( xf.JustLast)
				{
					alignment.justifyLastLine = xf.JustLast;
					alignment.justifyLastLineSpecified = true;
				}
				if( xf.ReadingOrder != 0)
				{
					alignment.readingOrder = (uint) xf.ReadingOrder;
					alignment.readingOrderSpecified = true;
				}
				if( xf.ShrinkToFit)
				{
					alignment.shrinkToFit = xf.ShrinkToFit;
					alignment.shrinkToFitSpecified = true;
				}
				if( xf.Rotation != 0)
				{
					alignment.textRotation = (uint) xf.Rotation;
					alignment.textRotationSpecified = true;
				}
				// Vertical alignment is always written, even when it holds the default value.
				alignment.vertical = (SM.ST_VerticalAlignment) xf.AlignVert;
				alignment.verticalSpecified = true;
				if( xf.Wrap)
				{
					alignment.wrapText = xf.Wrap;
					alignment.wrapTextSpecified = true;
				}
				excelXMLStylesheet.cellXfs.xf[ toneId].alignment = alignment;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyAlignment = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyAlignmentSpecified = true;

				excelXMLStylesheet.cellXfs.xf[ toneId].fontId = (uint) fontIndexes[index];
				excelXMLStylesheet.cellXfs.xf[ toneId].fontIdSpecified = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyFont = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyFontSpecified = true;

				excelXMLStylesheet.cellXfs.xf[ toneId].fillId = (uint) fillIndexes[index];
				excelXMLStylesheet.cellXfs.xf[ toneId].fillIdSpecified = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyFill = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyFillSpecified = true;

				excelXMLStylesheet.cellXfs.xf[ toneId].borderId = (uint) borderIndexes[ index];
				excelXMLStylesheet.cellXfs.xf[ toneId].borderIdSpecified = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyBorder = true;
				excelXMLStylesheet.cellXfs.xf[ toneId].applyBorderSpecified = true;

				// A format id of 0 leaves the numFmt attributes unspecified, so the cell falls
				// back to the general format; records skipped by GetFormat also get 0 here.
				excelXMLStylesheet.cellXfs.xf[ toneId].numFmtId = (uint) formatIndexes[ index];
				if( excelXMLStylesheet.cellXfs.xf[ toneId].numFmtId != 0)
				{
					excelXMLStylesheet.cellXfs.xf[ toneId].numFmtIdSpecified = true;
					excelXMLStylesheet.cellXfs.xf[ toneId].applyNumberFormat = true;
					excelXMLStylesheet.cellXfs.xf[ toneId].applyNumberFormatSpecified = true;
				}

				// Protection is written only for unlocked records, because locked is what a reader
				// assumes when nothing is given.
				if( !xf.Locked)
				{
					excelXMLStylesheet.cellXfs.xf[ toneId].applyProtection = true;
					excelXMLStylesheet.cellXfs.xf[ toneId].applyProtectionSpecified = true;

					excelXMLStylesheet.cellXfs.xf[ toneId].protection = new CT_CellProtection();
					excelXMLStylesheet.cellXfs.xf[ toneId].protection.locked = xf.Locked;
					excelXMLStylesheet.cellXfs.xf[ toneId].protection.lockedSpecified = true;
				}
				// Every cell xf points at cell-style xf 0, the single style built below.
				excelXMLStylesheet.cellXfs.xf[ toneId].xfId = 0;
				excelXMLStylesheet.cellXfs.xf[ toneId].xfIdSpecified = true;
			}

			// With at least one record this always holds, since the xf array is as long as the
			// record list.
			if( excelXMLStylesheet.cellXfs != null && excelXMLStylesheet.cellXfs.xf != null && excelXMLStylesheet.cellXfs.xf.Length > 0)
			{
				excelXMLStylesheet.cellStyleXfs = new CT_CellStyleXfs();
				// The first cell xf object itself is reused as the only cell-style xf, and a
				// single named cell style refers to it by xfId 0.
				excelXMLStylesheet.cellStyleXfs.xf = new CT_Xf[] { excelXMLStylesheet.cellXfs.xf[0]};
				excelXMLStylesheet.cellStyleXfs.count = 1;
				excelXMLStylesheet.cellStyleXfs.countSpecified = true;

				excelXMLStylesheet.cellStyles = new CT_CellStyles();
				excelXMLStylesheet.cellStyles.cellStyle = new CT_CellStyle[1];
				excelXMLStylesheet.cellStyles.cellStyle[0] = new CT_CellStyle();
				excelXMLStylesheet.cellStyles.cellStyle[0].xfId = 0;
				excelXMLStylesheet.cellStyles.cellStyle[0].name = "Normal";
				excelXMLStylesheet.cellStyles.count = 1;
				excelXMLStylesheet.cellStyles.countSpecified = true;
			}

			excelXMLStylesheet.fonts = new CT_Fonts();
            // Positions in this array match the values stored in fontIndexes, so fontId references
            // stay valid.
            excelXMLStylesheet.fonts.font = (CT_Font[])importantFonts.ToArray( typeof( CT_Font));
			excelXMLStylesheet.fonts.count = (uint) importantFonts.Count;
			excelXMLStylesheet.fonts.countSpecified = true;
			excelXMLStylesheet.fills = new CT_Fills();
            // The first two fills are the fixed none and gray125 entries added by
            // GetFillFromXLSIO; record fills start at position 2.
            excelXMLStylesheet.fills.fill = (CT_Fill[])fills.ToArray( typeof( CT_Fill));
			excelXMLStylesheet.fills.count = (uint) fills.Count;
			excelXMLStylesheet.fills.countSpecified = true;

			excelXMLStylesheet.borders = new CT_Borders();
            excelXMLStylesheet.borders.border = (CT_Border[])borders.ToArray( typeof( CT_Border));
			excelXMLStylesheet.borders.count = (uint) borders.Count;
			excelXMLStylesheet.borders.countSpecified = true;

			excelXMLStylesheet.numFmts = new CT_NumFmts();
            // Only formats with a non-empty code are listed, so ids of built-in formats are
            // referenced without a matching numFmt entry.
            excelXMLStylesheet.numFmts.numFmt = (CT_NumFmt[])formats.ToArray( typeof( CT_NumFmt));
			excelXMLStylesheet.numFmts.count = (uint) formats.Count;
			excelXMLStylesheet.numFmts.countSpecified = true;

			// An empty differential-format collection is emitted.
			excelXMLStylesheet.dxfs = new CT_Dxfs();

			return excelXMLStylesheet;
		}
		#endregion

		#region get formats from IOXLS
		/// <summary>
		/// Collects number formats: a non-negative FormatID is used as is, while a negative one
		/// marks a custom code that is de-duplicated by its text and given an id from 1000 upward.
		/// For example, three records with FormatID -1 and codes 0.00, #,##0, 0.00 get ids 1000,
		/// 1001 and 1000.
		/// </summary>
		private static void GetFormat( ArrayList excelXLSIO, out ArrayList formats, out int[] indexes)
		{
			formats = new ArrayList();
			indexes = new int[ excelXLSIO.Count];
			if ( excelXLSIO == null)
				return;
			// Custom formats are numbered from 1000 upward in order of first appearance.
			int formatID = 1000;
			for( int toneId = 0; toneId < excelXLSIO.Count; toneId++ )
			{
				int index = toneId;
				IExcelXF xf = (IExcelXF) excelXLSIO[ index];
				if( xf == null)
					continue;
				CT_NumFmt format = new CT_NumFmt();
				// Explicit ids are not de-duplicated, so two records sharing id 14 add two entries
				// with that id; GetFormatHashtable keeps only the first on reading.
				if( xf.FormatID >= 0)
				{
					format.numFmtId = (uint) xf.FormatID;
					format.formatCode = xf.Format;
					indexes[ toneId] = xf.FormatID;
				}
				else
				{
					bool theSame = false;
					int i = 0;
					for( ; i < formats.Count; i++)
					{
						CT_NumFmt tempFormat = (CT_NumFmt) formats[i];
						// A null or empty code never matches an existing entry, so such a record
						// always takes a fresh id.
						if( !string.IsNullOrEmpty( xf.Format) && xf.Format.Equals( tempFormat.formatCode))
						{
							theSame = true;
							break;
						}
					}
					if( theSame)
					{
						// A repeated custom code reuses the id already assigned to it and adds no
						// new entry.
						indexes[ toneId] = (int) ((CT_NumFmt) formats[i]).numFmtId;
						continue;
					}
					format.numFmtId = (uint) formatID;
					format.formatCode = xf.Format;
					indexes[ toneId] = formatID;
					formatID++;
				}
				// An entry is listed only when it has a code, yet its id is still placed in the
				// index array above.
				if( !string.IsNullOrEmpty( format.formatCode))
					formats.Add( format);
			}
		}
		#endregion

		#region get fonts from XLS
		/// <summary>
		/// De-duplicates fonts by the pair (Font, ForeColor). fontObjects and fontColors hold the
		/// raw keys parallel to the generated CT_Font items in fonts, so position i describes the
		/// same font in all three lists. Record 0's font is seeded first, so it always sits at
		/// position 0.
		/// </summary>
		private static void GetFontFromXLSIO( ArrayList excelXLSIO, out ArrayList fonts, out int[] indexes)
		{
			fonts = new ArrayList();
			ArrayList fontColors = new ArrayList();
			ArrayList fontObjects = new ArrayList();
			indexes = new int[ excelXLSIO.Count];
			if( excelXLSIO.Count > 0)
			{
				// Seeding with record 0 makes its font position 0 and also sets DefaultFont; the
				// loop below revisits record 0 and simply matches this entry.
				fonts.Add( GetCT_FontByFont( ((IExcelXF) excelXLSIO[ 0]).Font, ((IExcelXF) excelXLSIO[ 0]).ForeColor));
				fontColors.Add( ((IExcelXF) excelXLSIO[ 0]).ForeColor);
				fontObjects.Add( ((IExcelXF) excelXLSIO[ 0]).Font);
				indexes[ 0] = (short) (fonts.Count -1);
				DefaultFont = ((IExcelXF) excelXLSIO[ 0]).Font;
				// DefaultFontIndex is reset to -1 on every write pass.
				DefaultFontIndex = -1;
			}
			for( int toneId = 0; toneId < excelXLSIO.Count; toneId++ )
			{
				int index = toneId;
				IExcelXF xf = (IExcelXF) excelXLSIO[ index];
				if( xf == null)
					continue;

				bool theSame = false;
				int i = 0;
				for( ; i < fonts.Count; i++)
				{
					// A null font matches only another null font; otherwise Font.Equals decides.
					if( ( xf.Font == null && fontObjects[i] == null) || ( xf.Font != null && xf.Font.Equals( fontObjects[i]) ))
					{
						// Color equality also compares whether a colour is named, so Color.Red and
						// Color.FromArgb(255,0,0) count as different fonts here.
						if( xf.ForeColor == (Color) fontColors[i])
						{
							theSame = true;
							break;
						}
					}
				}
				if( !theSame)
				{
					fonts.Add( GetCT_FontByFont( xf.Font, xf.ForeColor));
					fontColors.Add( xf.ForeColor);
					fontObjects.Add( xf.Font);
					// A new combination goes to the end, so its position is the list length minus
					// one.
					indexes[ toneId] =  fonts.Count -1 ;
				}
				else
				{
					indexes[ toneId] = i;
				}
			}
		}
		#endregion

		#region get fill from XLS
		/// <summary>
		/// Builds the fill list with fixed fills at positions 0 (none) and 1 (gray125); each
		/// distinct pair of background colours then gets a fill after them, and records without
		/// background colours point at fill 0.
		/// </summary>
		private static void GetFillFromXLSIO( ArrayList excelXLSIO, out ArrayList fills, out int[] indexes )
		{
			fills = new ArrayList();
			indexes = new int[ excelXLSIO.Count];

			CT_Fill backgroundFill = new CT_Fill();
			CT_PatternFill pf = new CT_PatternFill();
			pf.patternType = SM.ST_PatternType.none;
			pf.patternTypeSpecified = true;
			backgroundFill.Item = pf;
			fills.Add( backgroundFill);

			backgroundFill = new CT_Fill();
			pf = new CT_PatternFill();
			pf.patternType = SM.ST_PatternType.gray125;
			pf.patternTypeSpecified = true;
			backgroundFill.Item = pf;
			fills.Add( backgroundFill);

			ArrayList backgrounds = new ArrayList();

			for( int toneId = 0; toneId < excelXLSIO.Count; toneId++ )
			{
				int index = toneId;
				bool theSamefills = false;
				IExcelXF xf = (IExcelXF) excelXLSIO[ index];

				int backIndex = 0;
				// Records with both colours unset share fill 0, the none pattern.
				if( xf.BackBackColor == Color.Empty && xf.BackForeColor == Color.Empty)
				{
					indexes[ toneId] = 0;
					continue;
				}

				// backgrounds keeps the first record seen for each distinct colour pair; its
				// position plus two is that fill's index.
				for( backIndex = 0; backIndex < backgrounds.Count; backIndex++)
				{
					if( ((IExcelXF) backgrounds[backIndex]).BackBackColor == xf.BackBackColor
						&& ((IExcelXF) backgrounds[backIndex]).BackForeColor == xf.BackForeColor)
					{
						theSamefills = true;
						break;
					}
				}

				if( theSamefills)
				{
					// fills.Count stays 2 for the whole loop because record fills are appended
					// only afterwards; e.g. the first colour pair gets 2, a second pair 3, and a
					// repeat of the first pair 2 again.
					indexes[ toneId] = backIndex + fills.Count;
					continue;
				}
				backgrounds.Add( excelXLSIO[ index]);
				indexes[ toneId] = backgrounds.Count - 1 + fills.Count;
			}
			// Fills are appended in discovery order, which is what keeps the indexes computed
			// above correct.
			for( int i = 0; i < backgrounds.Count; i++)
			{
				fills.Add( GetCT_FillByRanger( (IExcelXF) backgrounds[i]));
			}
		}
		#endregion

		#region get border from XLS
		/// <summary>
		/// De-duplicates borders by comparing all five colour and style entries against the first
		/// record kept for each distinct border. No slot is reserved, so border 0 is the first
		/// record's border and indexes equal positions in styles.
		/// </summary>
		private static void GetBorderFromXLSIO( ArrayList excelXLSIO, out ArrayList borders, out int[] indexes )
		{
			borders = new ArrayList();
			indexes = new int[ excelXLSIO.Count];
			ArrayList styles = new ArrayList();
			for( int toneId = 0; toneId < excelXLSIO.Count; toneId++ )
			{
				int index = toneId;
				IExcelXF xf = (IExcelXF) excelXLSIO[ index];
				bool theSame = false;
				int tempI = 0;
				for( tempI = 0; tempI < styles.Count; tempI++)
				{
					Color[] tempColors = ((IExcelXF) styles[ tempI]).GetBorderColor();
					int[] tempStyles = ((IExcelXF) styles[ tempI]).GetBorderStyle();

					// The record's arrays are fetched again for every comparison, and both sides
					// must supply at least five entries.
					Color[] colors = xf.GetBorderColor();
					int[] lines= xf.GetBorderStyle();
					bool isSame = true;
					for( int j = 0; j < 5; j++)
					{
						if( tempColors[j] != colors[j] || tempStyles[j] != lines[j])
						{
							isSame = false;
							break;
						}
					}

					if( isSame)
					{
						theSame = true;
						break;
					}

				}
				if( theSame)
				{
					indexes[ toneId] = tempI;
					continue;
				}
				styles.Add( excelXLSIO[ index]);
				indexes[ toneId] = styles.Count - 1 ;
			}
			for( int i = 0; i < styles.Count; i++)
			{
				borders.Add( GetCT_BorderFromStyle( (IExcelXF) styles[i]));
			}
		}
		#endregion

		#region convert border style to IO
		private void GetBorderStyle(System.Collections.ArrayList fonts,out System.Collections.ArrayList importantFonts,out int[] indexes)
		{
			importantFonts = new ArrayList();
			indexes = new int[fonts.Count];
			for (int toneId = 0; toneId < fonts.Count; toneId++)
			{
				int index = toneId;
				IExcelXF xf = (IExcelXF) fonts [index];
			}
		}
		#endregion

		#region style
		#region private static void CombineCellStyleToXF(CT_Xf xf,CT_Xf cstXf)
		/// <summary>
		/// Overlays a cell xf (cstXf) onto a cloned cell-style xf (xf): each group is taken from
		/// the cell xf when its apply flag is true or absent and its id is specified, so e.g. a
		/// cell xf with applyFill set false keeps the style's fill.
		/// </summary>
		private static void CombineCellStyleToXF(CT_Xf xf, CT_Xf cstXf)
		{
			// Alignment is replaced when the cell xf has one or asks for it, so applyAlignment
			// true with no alignment element clears the style's alignment.
			if( cstXf.alignment != null
				|| cstXf.applyAlignmentSpecified && cstXf.applyAlignment)
				xf.alignment = cstXf.alignment;

			if( cstXf.applyBorderSpecified && cstXf.applyBorder
				|| !cstXf.applyBorderSpecified)
				if( cstXf.borderIdSpecified)
				{
					xf.applyBorder = cstXf.applyBorder;
					xf.applyBorderSpecified = cstXf.applyBorderSpecified;
					xf.borderIdSpecified = cstXf.borderIdSpecified;
					xf.borderId = cstXf.borderId;
				}
			if( cstXf.applyFillSpecified && cstXf.applyFill
				|| !cstXf.applyFillSpecified)
				if( cstXf.fillIdSpecified)
				{
					xf.applyFillSpecified = cstXf.applyFillSpecified;
					xf.applyFill = cstXf.applyFill;
					xf.fillIdSpecified = cstXf.fillIdSpecified;
					xf.fillId = cstXf.fillId;
				}
			if(( cstXf.applyFontSpecified && cstXf.applyFont
				|| !cstXf.applyFontSpecified) && cstXf.fontIdSpecified)
			{
				xf.applyFontSpecified = cstXf.applyFontSpecified;
				xf.applyFont = cstXf.applyFont;
				xf.fontIdSpecified = cstXf.fontIdSpecified;
				xf.fontId = cstXf.fontId;
			}
			// Only the applyNumberFormat value is tested, so a true value applies whether or not
			// it is marked specified.
			if( cstXf.applyNumberFormat
				|| !cstXf.applyNumberFormatSpecified)
			{
				if( cstXf.numFmtIdSpecified)
				{
					xf.applyNumberFormatSpecified = cstXf.applyNumberFormatSpecified;
					xf.applyNumberFormat = cstXf.applyNumberFormat;
					xf.numFmtIdSpecified = cstXf.numFmtIdSpecified;
					xf.numFmtId = cstXf.numFmtId;
				}
			}
			// Protection is copied even when the cell xf has no protection element, in which case
			// the merged xf ends up with none.
			if(cstXf.applyProtectionSpecified
				&& cstXf.applyProtection
				|| !cstXf.applyProtectionSpecified)
			{
				xf.applyProtectionSpecified = cstXf.applyProtectionSpecified;
				xf.applyProtection = cstXf.applyProtection;
				xf.protection = cstXf.protection;
			}
		}
		#endregion

		#region private static Hashtable GetCellStylesHashtable(IExcelRead excelXLS,CT_Stylesheet excelXMLStylesheet)
		/// <summary>
		/// Maps each cell style's xfId to its CT_CellStyle; the first style for an id wins, and
		/// null is returned when no styles exist.
		/// </summary>
		private static Hashtable GetCellStylesHashtable(IExcelRead excelXLS,CT_Stylesheet excelXMLStylesheet)
		{
			Hashtable cellStylesHashtable = null;
			if (excelXMLStylesheet.cellStyles != null)
			{
				if (excelXMLStylesheet.cellStyles.cellStyle != null
					&& excelXMLStylesheet.cellStyles.cellStyle.Length > 0)
				{
					cellStylesHashtable = new Hashtable();
					foreach (CT_CellStyle tempCT_CellStyle in excelXMLStylesheet.cellStyles.cellStyle)
					{
						if (cellStylesHashtable.ContainsKey(tempCT_CellStyle.xfId))
							continue;
						cellStylesHashtable.Add(tempCT_CellStyle.xfId,tempCT_CellStyle);
					}
				}
			}
			return cellStylesHashtable;
		}
		#endregion

		#region GetXLSIOStyle( Font[] fontHT,Color[] color,CellFill[] fill,Border[] border,Hashtable format,CT_Xf xf,ExcelXMLStyle excelXMlStyle)
		/// <summary>
		/// Turns one resolved xf into an ExcelXMLStyle by looking its ids up in the tables built
		/// from the stylesheet. For each group, an apply flag that is true or absent uses the id
		/// when it lies inside its table; an explicit false resets the group instead.
		/// </summary>
		private static void GetXLSIOStyle( Font[] fontHT,Color[] color,CellFill[] fill,FarPoint.Excel.Border[] border,Hashtable format,CT_Xf xf,ExcelXMLStyle excelXMlStyle)
		{
			if(excelXMlStyle == null)
				excelXMlStyle = new ExcelXMLStyle();

			// Each alignment property is set when specified and reset otherwise; with no alignment
			// element the main alignment properties are reset.
			if( xf.alignment != null)
			{
				if( xf.alignment.horizontalSpecified)
					excelXMlStyle.HorizontalAlignment = xf.alignment.horizontal.ToString();
				else
					excelXMlStyle.ResetHorzAlign();
				if( xf.alignment.verticalSpecified)
					excelXMlStyle.VerticalAlignment = xf.alignment.vertical.ToString();
				else
					excelXMlStyle.ResetVertAlign();
				if (xf.alignment.textRotationSpecified)
					excelXMlStyle.Rotation = xf.alignment.textRotation.ToString();
				else
					excelXMlStyle.ResetRotation();
				if( xf.alignment.wrapTextSpecified)
					excelXMlStyle.Wrap = xf.alignment.wrapText;
				else
					excelXMlStyle.ResetWrap();
				if (xf.alignment.indentSpecified)
					excelXMlStyle.Indent = (int) xf.alignment.indent;
				else
					excelXMlStyle.ResetIndent();
				if (xf.alignment.shrinkToFitSpecified)
					excelXMlStyle.ShrinkToFit = xf.alignment.shrinkToFit;
				else
					excelXMlStyle.ResetShrinkToFit();
			}
			else
			{
				excelXMlStyle.ResetHorzAlign();
				excelXMlStyle.ResetVertAlign();
				excelXMlStyle.ResetRotation();
				excelXMlStyle.ResetWrap();
				excelXMlStyle.ResetIndent();
			}

			if( xf.applyBorderSpecified && xf.applyBorder
				|| !xf.applyBorderSpecified)
			{
				// An id outside the table, or a missing table, leaves the border as it was rather
				// than resetting it.
				if (xf.borderIdSpecified
					&& border != null
					&& xf.borderId >= 0
					&& xf.borderId < border.Length)
					excelXMlStyle.Border = border[ xf.borderId];
			}
			else if(!xf.applyBorder)
				excelXMlStyle.ResetBorder();

			if( xf.applyFillSpecified && xf.applyFill
				|| !xf.applyFillSpecified)
			{
				if (xf.fillIdSpecified
					&& fill != null
					&& xf.fillId >= 0
					&& xf.fillId < fill.Length)
						excelXMlStyle.BackColor = fill[xf.fillId].GetColor();
			}
			else if(!xf.applyFill)
				excelXMlStyle.ResetBackColor();

			if( xf.applyFontSpecified && xf.applyFont
				|| !xf.applyFontSpecified)
			{
				if (xf.fontIdSpecified
					&& fontHT != null
					&& xf.fontId >= 0
					&& xf.fontId < fontHT.Length)
				{
					excelXMlStyle.Font = fontHT[xf.fontId];
					// The colour array is parallel to the font array, so the same fontId selects
					// the font's colour.
					if( xf.fontId >= 0 && xf.fontId < color.Length)
						excelXMlStyle.ForeColor = color [xf.fontId];
				}
			}
			else if(!xf.applyFont)
			{
				// An explicit applyFont false falls back to font 0, the stylesheet's first font.
				excelXMlStyle.Font = fontHT[0];
				excelXMlStyle.ResetForeColor();
			}

			if( xf.applyNumberFormatSpecified && xf.applyNumberFormat
				|| !xf.applyNumberFormatSpecified)
			{
				if (xf.numFmtIdSpecified)
				{
					// The id is stored even when the table has no code for it, as happens for
					// built-in formats that only custom numFmts list.
					excelXMlStyle.NumFormatId = (short) xf.numFmtId;
					// The table keys are boxed int values, so the id is cast to int here for
					// Contains and the indexer to find them.
					if ( format != null && format.Contains( (int) xf.numFmtId))
						excelXMlStyle.FormatCode = (string) format [(int) xf.numFmtId];
				}
			}
			else if(!xf.applyNumberFormat)
			{
				excelXMlStyle.ResetNumFormatId();
				excelXMlStyle.ResetFormatCode();
			}

			if( xf.applyProtectionSpecified && xf.applyProtection
				|| !xf.applyProtectionSpecified)
			{
				// A missing protection element or locked value means locked, matching the writer,
				// which emits protection only for unlocked cells.
				if (xf.protection != null && xf.protection.lockedSpecified)
					excelXMlStyle.Protect = xf.protection.locked;
				else
					excelXMlStyle.Protect = true;
			}
			else if(!xf.applyProtection)
				excelXMlStyle.ResetProtect();

		}
		#endregion

		#region GetXLSIOBorder(CT_BorderPr border, ArrayList colors, CT_RgbColor[] indexedColors, object SourceObject)
		/// <summary>
		/// Converts one border side; a missing side yields null, and the colour is resolved through
		/// the theme and indexed palettes only when present.
		/// </summary>
		internal static FarPoint.Excel.Border.BorderSide GetXLSIOBorder(CT_BorderPr border, ArrayList colors, CT_RgbColor[] indexedColors, object SourceObject)
		{
			if( border == null)
				return null;
			FarPoint.Excel.Border.BorderSide resultBorder = new FarPoint.Excel.Border.BorderSide();
			resultBorder.SetStyle( border.style);
			if( border.color != null)
				resultBorder.Color = ExcelXMLHelpers.GetColorByCT_Color(border.color, colors, indexedColors, SourceObject);

			return resultBorder;
		}
		#endregion
		#endregion

		#region public static bool GetExcelXMLStyle(IExcelRead excelXLS, CT_Stylesheet excelXMLStylesheet,CT_OfficeStyleSheet theme)
		/// <summary>
		/// Reads a parsed stylesheet into the reader: palettes first, then the font, fill, border
		/// and format tables, and finally every cellXfs entry. It returns false only when the
		/// reader or the stylesheet is null.
		/// </summary>
		public static bool GetExcelXMLStyle(IExcelRead excelXLS, CT_Stylesheet excelXMLStylesheet,DML.CT_OfficeStyleSheet theme)
		{
			if(excelXLS == null
				||excelXMLStylesheet == null)
				return false;

			CT_RgbColor[] indexedColors = null;
			if( excelXMLStylesheet.colors != null)
			{
				// indexedColors stays null when the stylesheet defines no custom palette, and is
				// passed that way to every colour lookup.
				indexedColors = excelXMLStylesheet.colors.indexedColors;
			}

			ArrayList colors = ExcelXMLHelpers.GetColorListFromTheme(theme);

			Hashtable format = GetFormatHashtable( excelXMLStylesheet);

			Font[] fontHT;
			Color[] color;
			// The reader is passed as the source object; GetFontHashtable uses it to choose the
			// default font colour.
			GetFontHashtable( excelXMLStylesheet, colors, out fontHT, out color, indexedColors, (object) excelXLS);
			CellFill[] fill = GetFillHashtable( excelXMLStylesheet, colors,indexedColors, (object) excelXLS);
			FarPoint.Excel.Border[] border = GetBorderHashtable( excelXMLStylesheet, colors, indexedColors, (object) excelXLS);
			SetAllXlsIOExcelXMLStyle(excelXLS,excelXMLStylesheet,format,fontHT,color,fill,border);
			return true;
		}
		#endregion

		#region SetAllXlsIOExcelXMLStyle
		/// <summary>
		/// Applies every cellXfs entry in order, using its position i as the style index given to
		/// ExcelSetStyle. An entry whose xfId points inside cellStyleXfs is merged onto a clone of
		/// that style xf, so the shared style entry itself is never modified; otherwise it is used
		/// as is.
		/// </summary>
		private static void SetAllXlsIOExcelXMLStyle(IExcelRead excelXLS,CT_Stylesheet excelXMLStylesheet,Hashtable format,Font[] fontHT,Color[] color,CellFill[] fill,FarPoint.Excel.Border[] border)
		{
			if (excelXMLStylesheet.cellXfs != null)
			{
				CT_CellXfs cellXfs = excelXMLStylesheet.cellXfs;
				if( cellXfs.xf != null)
				{
					for( int  i = 0; i < cellXfs.xf.Length; i++)
					{
						CT_Xf tempCT_Xf =  cellXfs.xf[i];
						ExcelXMLStyle xfStyle = new ExcelXMLStyle ();
						CT_Xf resultXf = tempCT_Xf;
						if( excelXMLStylesheet.cellStyleXfs != null
							&& excelXMLStylesheet.cellStyleXfs.xf != null
							&& tempCT_Xf.xfIdSpecified
							&& tempCT_Xf.xfId < (uint) excelXMLStylesheet.cellStyleXfs.xf.Length)
						{
							resultXf =  excelXMLStylesheet.cellStyleXfs.xf[tempCT_Xf.xfId].Clone();
							CombineCellStyleToXF( resultXf, tempCT_Xf);
						}
						GetXLSIOStyle( fontHT,color,fill,border,format,resultXf,xfStyle);
						excelXLS.ExcelSetStyle( xfStyle, null, i );
					}
				}
			}
		}
		#endregion

		#region get tables from XML model
		#region GetBorderHashtable
		/// <summary>
		/// Builds the border table whose positions match borderId; the left, right, top and bottom
		/// sides are converted.
		/// </summary>
		private static FarPoint.Excel.Border[] GetBorderHashtable(CT_Stylesheet excelXMLStylesheet,ArrayList colorHT, CT_RgbColor[] indexColors,object sourceObject)
		{
			FarPoint.Excel.Border[] border = null;
			if (excelXMLStylesheet.borders != null)
			{
				if (excelXMLStylesheet.borders.border != null)
				{
					border = new FarPoint.Excel.Border[excelXMLStylesheet.borders.border.Length];
					int i = 0;
					foreach (CT_Border tempCT_Border in excelXMLStylesheet.borders.border)
					{
						FarPoint.Excel.Border excelBorder = new FarPoint.Excel.Border();
						excelBorder.Left = GetXLSIOBorder(tempCT_Border.left, colorHT, indexColors, sourceObject);
						excelBorder.Right = GetXLSIOBorder(tempCT_Border.right, colorHT, indexColors, sourceObject);
						excelBorder.Top = GetXLSIOBorder(tempCT_Border.top, colorHT, indexColors, sourceObject);
						excelBorder.Bottom = GetXLSIOBorder(tempCT_Border.bottom, colorHT, indexColors, sourceObject);
						border[i] = excelBorder;
						i++;
					}
				}
			}
			return border;
		}
		#endregion

		#region GetFillHashtable
		/// <summary>
		/// Builds the fill table whose positions match fillId. Non-pattern fills, and patterns that
		/// are none or unspecified, keep a default CellFill; the foreground colour is adjusted for
		/// the pattern type through GetPatternedColor.
		/// </summary>
		private static CellFill[] GetFillHashtable(CT_Stylesheet excelXMLStylesheet,ArrayList colorHT, CT_RgbColor[] indexedColors, object SourceObject)
		{
			CellFill[] backGroundsFills = null;
			if (excelXMLStylesheet.fills != null)
			{
                if (excelXMLStylesheet.fills.fill != null)
                {
                    backGroundsFills = new CellFill[excelXMLStylesheet.fills.fill.Length];
                    int i = 0;
                    foreach (CT_Fill tempCT_Fill in excelXMLStylesheet.fills.fill)
                    {
                        CellFill backGroundsFill = new CellFill();
                        if (tempCT_Fill.Item != null)
                        {
                            CT_PatternFill pf = tempCT_Fill.Item as CT_PatternFill;
                            if (pf != null && pf.patternTypeSpecified && pf.patternType != FarPoint.Excel.EntityClassLibrary.SpreadsheetML.ST_PatternType.none)
                            {
                                backGroundsFill.SetPattern(pf.patternType);
                                if (pf.bgColor != null)
                                    backGroundsFill.SetBackground(ExcelXMLHelpers.GetColorByCT_Color(pf.bgColor, colorHT, indexedColors, SourceObject));
                                if (pf.fgColor != null)
                                    backGroundsFill.SetForeground(ExcelXMLHelpers.GetPatternedColor(ExcelXMLHelpers.GetColorByCT_Color(pf.fgColor, colorHT, indexedColors, SourceObject), pf.patternType));
                            }
                        }
                        backGroundsFills[i] = backGroundsFill;
                        i++;
                    }
                }
			}
			return backGroundsFills;
		}
		#endregion

		#region GetFontHashtable( CT_Stylesheet excelXMLStylesheet,ArrayList colorHT, out Font[] fontHT, out Color[] fontColors)
		/// <summary>
		/// Builds parallel Font and Color arrays indexed by fontId. Each CT_Font's kind/value pairs
		/// are walked up to the shorter of the two arrays, the named family is checked against
		/// installed fonts with a substitute or fallback, and the requested styles are adjusted to
		/// what the family offers.
		/// </summary>
		private static void GetFontHashtable( CT_Stylesheet excelXMLStylesheet,ArrayList colorHT, out Font[] fontHT, out Color[] fontColors, CT_RgbColor[] indexedColors, object sourceObject)
		{
			fontHT = null;
			fontColors = null;
			if ( excelXMLStylesheet.fonts != null)
			{
				if( excelXMLStylesheet.fonts.font != null)
				{
					fontHT = new Font[excelXMLStylesheet.fonts.font.Length];
					fontColors = new Color[ excelXMLStylesheet.fonts.font.Length];
					int fontId = 0;
					foreach( CT_Font tempCT_Font in excelXMLStylesheet.fonts.font)
					{
						// Get the values of the exFont from the XML

						string name = null;
						float sz = 0;
                        FontStyle fontAttribute = FontStyle.Regular;
						// Fonts without a color element default to the window text colour for the
						// excel product and to Color.Empty otherwise.
						if (sourceObject is ISupportedProduct && ((ISupportedProduct) sourceObject).Product == SupportedProduct.excel)
							fontColors[fontId] = SystemColors.WindowText;
						else
							fontColors[fontId] = Color.Empty;
						byte charset = 0;
						if (tempCT_Font.Items != null && tempCT_Font.ItemsElementName != null)
						{
							for (int i = 0; i < tempCT_Font.Items.Length && i < tempCT_Font.ItemsElementName.Length; i++)
							{
								ItemsChoiceType tempItemChoiceType = tempCT_Font.ItemsElementName[i];
								switch (tempItemChoiceType)
								{
									case ItemsChoiceType.name:
										CT_FontName tempFontName = tempCT_Font.Items[i] as CT_FontName;
										if (tempFontName != null)
											name = tempFontName.val;
										break;
						
									case ItemsChoiceType.sz:
										CT_FontSize tempFontSize = tempCT_Font.Items[i] as CT_FontSize;
										if (tempFontSize != null)
											sz = (float)tempFontSize.val;
										break;
						
									case ItemsChoiceType.b:
										CT_BooleanProperty tempCT_fontBold = tempCT_Font.Items[i] as CT_BooleanProperty;
										if (tempCT_fontBold != null && tempCT_fontBold.val)
											fontAttribute |= FontStyle.Bold;
										break;
						
									case ItemsChoiceType.u:
										CT_UnderlineProperty tempCT_fontUnderline = tempCT_Font.Items[i] as CT_UnderlineProperty;
										if (tempCT_fontUnderline != null && tempCT_fontUnderline.val != SM.ST_UnderlineValues.none)
											fontAttribute |= FontStyle.Underline;
										break;
						
									case ItemsChoiceType.strike:
										CT_BooleanProperty tempCT_fontStrikethrough = tempCT_Font.Items[i] as CT_BooleanProperty;
										if (tempCT_fontStrikethrough != null && tempCT_fontStrikethrough.val)
											fontAttribute |= FontStyle.Strikeout;
										break;
						
									case ItemsChoiceType.i:
										CT_BooleanProperty tempCT_fontItalic = tempCT_Font.Items[i] as CT_BooleanProperty;
										if (tempCT_fontItalic != null && tempCT_fontItalic.val)
											fontAttribute |= FontStyle.Italic;
										break;
						
									case ItemsChoiceType.color:
										CT_Color tempCT_Color = tempCT_Font.Items[i] as CT_Color;
										if (tempCT_Color != null)
											fontColors[fontId] = ExcelXMLHelpers.GetColorByCT_Color(tempCT_Color, colorHT, indexedColors, tempCT_Font);
										break;
						
									case ItemsChoiceType.charset:
										CT_IntProperty fontCharSet = tempCT_Font.Items[i] as CT_IntProperty;
										if (fontCharSet != null)
											charset = (byte) fontCharSet.val;
										break;
						
									case ItemsChoiceType.scheme:
										CT_FontScheme tempFontScheme = tempCT_Font.Items[i] as CT_FontScheme;
										// Only a name read earlier in the same item list is
										// recorded; if the scheme element comes first, the name is
										// still null and null is stored.
										if (tempFontScheme.val == ST_FontScheme.minor)
											MinorFontName = name;
										break;
								}
							}
						}

						// A missing or zero size becomes 8 points.
						if( sz == 0)
							sz = 8;
						
						// An uninstalled family is replaced by the name DetectFontFamily returns;
						// when that gives nothing, a fixed fallback family is used.
						bool installed = ExcelFontUtility.IsFontInstalled(name);
						if( !installed)
						{
							string tempName = ExcelHelper.DetectFontFamily( name);
							if( !string.IsNullOrEmpty( tempName))
							{
								name = tempName;
							}
							installed = !string.IsNullOrEmpty( tempName);
						}
						FontFamily familyArial;
						if( installed)
						{
							familyArial = new FontFamily( name);
						}
						else
						{
                            familyArial = new FontFamily("Microsoft Sans Serif");
						}

						// Style flags are adjusted to the faces the family has; e.g. a family with
						// only italic faces lacks Regular, so Bold is added, then lacks Bold, so
						// Bold is removed and Italic added, ending as Italic.
						bool regularStyleUnavailable = !familyArial.IsStyleAvailable( FontStyle.Regular);

						// disable some Font style
						if( regularStyleUnavailable)
						{
							fontAttribute |= FontStyle.Bold;
						}
						if( !familyArial.IsStyleAvailable( FontStyle.Bold))
						{
                            fontAttribute &= ~FontStyle.Bold;

							if( regularStyleUnavailable)
							{
								fontAttribute |= FontStyle.Italic;
							}
						}
						// Size is in points and the charset comes from the charset element, or 0
						// when absent.
						fontHT[fontId] = new Font( familyArial, sz, fontAttribute, GraphicsUnit.Point, charset);
						fontId++;
					}
				}
			}
			if( fontHT != null && fontHT.Length >= 1)
			{
				// The first font becomes DefaultFont, matching the writer, which always places
				// record 0's font at position 0.
				DefaultFont = fontHT[0];
				DefaultFontIndex = -1;
			}
		}
		#endregion

		/// <summary>
		/// Maps numFmtId (as a boxed int) to its format code; the first entry for an id wins, and
		/// null is returned when no numFmts exist.
		/// </summary>
		private static Hashtable GetFormatHashtable(CT_Stylesheet excelXMLStylesheet)
		{
			Hashtable formatHT = null;
			if (excelXMLStylesheet.numFmts != null)
			{
				if (excelXMLStylesheet.numFmts.numFmt != null)
				{
					formatHT = new Hashtable();
					foreach (CT_NumFmt tempCT_NumFmt in excelXMLStylesheet.numFmts.numFmt)
					{
						if (formatHT.Contains( (int) tempCT_NumFmt.numFmtId))
							continue;
						formatHT.Add( (int) tempCT_NumFmt.numFmtId, tempCT_NumFmt.formatCode);
					}
				}
			}
			return formatHT;
		}
		#endregion

		#endregion

		#region support
		/// <summary>
		/// These are process-wide static fields, overwritten by every write pass (GetFontFromXLSIO)
		/// and read pass (GetFontHashtable) rather than held per document.
		/// </summary>
		public static Font DefaultFont = null;
		public static int DefaultFontIndex = -1;
		/// <summary>
		/// Set only when a font with the minor scheme is read and never cleared, so it keeps its
		/// value from earlier stylesheets until the next such font.
		/// </summary>
		public static string MinorFontName = null;
		#endregion

	}
	#endregion
}
