/*
 * Serializes one worksheet into BIFF8 records appended to a MemoryStream. BIFF8_FLUSH_WITH_CODE
 * drives the sequence, writing records from BOF to EOF in a fixed order. Along the way it calls
 * the helpers here for the background picture, notes, data validation and tab color, and others
 * such as BIFF8FormatCells and BIFF8SELECTION. When ecf is true, print settings, margins,
 * protection, the background picture, panes, validation, notes and tab color are all skipped.
 * Every writer puts a record header with a length before its payload, so each length must match
 * the bytes that follow. BIFF8_FLUSH_CHART_FONT does not write to a stream; it fills caller lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Drawing.Imaging;


using FarPoint.Excel;


namespace FarPoint.Excel
{
	internal partial class BIFF8Sheet
	{

		#region Private methods

		/// <summary>
		/// Saves img in the given format to memory, then rebuilds the bytes as a 12-byte header
		/// followed by the tail of the saved data. The 32-bit value at offset 0xE of the saved
		/// bytes is read as imgStreamSize, and everything before offset 0xE + imgStreamSize is
		/// dropped. Width and height go through Convert.ToInt16, which throws OverflowException for
		/// dimensions above 32767.
		/// </summary>
		private byte[] ResizeImageStream(Image img, ImageFormat format)
		{
            MemoryStream ms = new MemoryStream();
            img.Save(ms, format);
            byte[] buff = ms.GetBuffer();
            int offset = 0xE;
            int imgStreamSize = BitConverter.ToInt32(buff, offset);
            byte HIMSz = 12;
            // optSize is the number of leading bytes removed, net of the new header. For example,
            // imgStreamSize 40 gives optSize = 14 + 40 - 12 = 42, so disk is 42 bytes shorter than
            // buff: 12 header bytes, then the bytes from offset 54 onward.
            int optSize = offset + imgStreamSize - HIMSz;
            byte[] disk = new byte[buff.Length - optSize];
            short width = Convert.ToInt16(img.Width);
            short height = Convert.ToInt16(img.Height);
            // Only bytes 0, 4 to 7, 8 and 0xa of the header are set, and the rest stay zero. Byte
            // 0 holds the header size itself, and bytes 4-5 and 6-7 hold width and height in
            // BitConverter's byte order.
            byte[] HIMHdr = new Byte[HIMSz];
            HIMHdr[0] = HIMSz;
            byte[] bWidth = BitConverter.GetBytes(width);
            byte[] bHeight = BitConverter.GetBytes(height);
            HIMHdr[4] = bWidth[0];
            HIMHdr[5] = bWidth[1];
            HIMHdr[6] = bHeight[0];
            HIMHdr[7] = bHeight[1];
            HIMHdr[8] = 0x1;
            HIMHdr[0xa] = 0x18;

            HIMHdr.CopyTo(disk, 0);
            // The saved data from offset 0xE + imgStreamSize onward fills the rest of disk, right
            // after the header.
            Array.Copy(buff, offset + imgStreamSize, disk, HIMSz, disk.Length - HIMSz);
            ms.Close();

            return disk;
        }

		/// <summary>
		/// Writes the sheet background picture as one BKHIM record, followed by CONTINUE records
		/// when the picture is longer than 0x2014 bytes. Nothing is written when ecf is true, when
		/// ebq lacks IExcelSheetBackgroundSupport, or when it returns no image. The method returns
		/// true in every case.
		/// </summary>
		internal bool BIFF8_FLUSH_BKHIM(short i, MemoryStream ms)
		{
			FarPoint.Excel.BiffRecordRawData rawData;
			//BIFF8
			if (!ecf && ebq is IExcelSheetBackgroundSupport)
			{
				System.Drawing.Imaging.ImageFormat imageFormat;
				System.Drawing.Image imageHeifa = ((IExcelSheetBackgroundSupport)ebq).ExcelGetSheetBackground(i, out imageFormat);

				if (imageHeifa != null)
				{
					// The format reported alongside the image is the one used to save it before
					// the header is rebuilt.
					byte[] bitmapPicture = ResizeImageStream(imageHeifa, imageFormat);

					FarPoint.Excel.BkHim bkHim = new FarPoint.Excel.BkHim();
					bkHim.cf = 0x0009;
					// lcb holds the full picture length even when imageBlob carries only the first
					// chunk; the rest travels in CONTINUE records.
					bkHim.lcb = bitmapPicture.Length;


					System.Collections.Generic.List<FarPoint.Excel.Continue> continueList = new System.Collections.Generic.List<FarPoint.Excel.Continue>();
					// Each record payload is capped at 0x2014 bytes. For example, 20000 picture
					// bytes give an imageBlob of 8212 bytes, then CONTINUE records of 8212 and
					// 3576 bytes.
					const int maxContinueRecordLength = 0x2014;

					if (bkHim.lcb > maxContinueRecordLength)
					{
						bkHim.imageBlob = new byte[maxContinueRecordLength];
						Array.Copy(bitmapPicture, bkHim.imageBlob, maxContinueRecordLength);
						int position = maxContinueRecordLength;
						int length = bkHim.lcb - position;

						byte[] diskContinue;
						FarPoint.Excel.Continue cont;
						while (length > 0)
						{
							// The last chunk takes only the bytes left, and the loop ends when
							// length reaches zero.
							diskContinue = length < maxContinueRecordLength ? new byte[length] : new byte[maxContinueRecordLength];
							Array.Copy(bitmapPicture, position, diskContinue, 0, diskContinue.Length);
							cont = new FarPoint.Excel.Continue((int)diskContinue.Length);
							cont.data = diskContinue;
							continueList.Add(cont);

							position += diskContinue.Length;
							length -= diskContinue.Length;
						}
					}
					else
					{
						bkHim.imageBlob = bitmapPicture;
					}


					rawData = new BiffRecordRawData();
					rawData.Id = FarPoint.Excel.BiffRec.BKHIM;
					// The header length is bkHim.Size cast to short, and the payload follows
					// directly from bkHim.Write.
					rawData.Length = (short)bkHim.Size;
					Globals.BiffRecordWrite(rawData, ms);

					// The BinaryWriter is not disposed, so ms stays open for the records written
					// after it.
					var memStream = new BinaryWriter(ms);
					bkHim.Write(memStream);
					// rawData is reused for each CONTINUE header, so each chunk is preceded by its
					// own header carrying that chunk's size.
					foreach (var cont in continueList)
					{
						rawData.Id = FarPoint.Excel.BiffRec.CONTINUE;
						rawData.Length = (short)cont.Size;
						Globals.BiffRecordWrite(rawData, ms);
						cont.Write(memStream);
					}
				}
			}

			return true;
		}



		/// <summary>
		/// Writes the whole record stream for the sheet at sheetIndex into ms, from BOF to EOF. The
		/// order of the calls is the order of records in the output, so moving a call moves its
		/// record. Most WriteRecord calls receive sheetIndex, and DEFAULTROWHEIGHT also receives
		/// saveFlags. The method returns true unconditionally.
		/// </summary>
		internal bool BIFF8_FLUSH_WITH_CODE(short sheetIndex,
												System.IO.MemoryStream ms,
												ExcelSaveFlags saveFlags
												)
		{




			// rd is reused for every record, and Id and Length are overwritten before most calls;
			// BOF is written with whatever Length rd starts with.
			FarPoint.Excel.BiffRecordRawData rd = new BiffRecordRawData();
			ArrayList alCells = new ArrayList();
			ArrayList alFormulaRecords = new ArrayList();


			#region add records





			rd.Id = FarPoint.Excel.BiffRec.BOF;
			WriteRecord(rd, ms);

			rd.Id = FarPoint.Excel.BiffRec.INDEX;
			rd.Length = 16;
			WriteRecord(rd, ms, sheetIndex);

			rd.Id = FarPoint.Excel.BiffRec.CALCMODE;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);

			rd.Id = FarPoint.Excel.BiffRec.CALCCOUNT;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);
			rd.Id = FarPoint.Excel.BiffRec.REFMODE;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);
			rd.Id = FarPoint.Excel.BiffRec.ITERATION;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);
			rd.Id = FarPoint.Excel.BiffRec.DELTA;
			rd.Length = 0x8;
			WriteRecord(rd, ms, sheetIndex);
			rd.Id = FarPoint.Excel.BiffRec.SAVERECALC;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);

			// Print header and gridline flags are skipped when ecf is true, as are the page setup
			// and protection block below and the pane records after WINDOW2.
			if (!ecf)
			{
				rd.Id = FarPoint.Excel.BiffRec.PRINTHEADERS;
				rd.Length = 2;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.PRINTGRIDLINES;
				rd.Length = 2;
				WriteRecord(rd, ms, sheetIndex);
			}
			rd.Id = FarPoint.Excel.BiffRec.DEFAULTROWHEIGHT;
			rd.Length = 4;
			WriteRecord(rd, ms, sheetIndex, saveFlags);
			rd.Id = FarPoint.Excel.BiffRec.WSBOOL;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);


			if (!ecf)
			{
				rd.Id = FarPoint.Excel.BiffRec.HEADER;
				rd.Length = 0;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.FOOTER;
				rd.Length = 0;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.HCENTER;
				rd.Length = 2;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.VCENTER;
				rd.Length = 2;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.HORIZONTALPAGEBREAKS;
				rd.Length = 0;
				WriteRecord(rd, ms, sheetIndex);

				rd.Id = FarPoint.Excel.BiffRec.VERTICALPAGEBREAKS;
				rd.Length = 0;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.LEFTMARGIN;
				rd.Length = 8;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.TOPMARGIN;
				rd.Length = 8;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.RIGHTMARGIN;
				rd.Length = 8;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.BOTTOMMARGIN;
				rd.Length = 8;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.SETUP;
				rd.Length = 34;
				WriteRecord(rd, ms, sheetIndex);








				// With IProtectionSupport, PROTECTION takes over and the OBJPROTECT record below
				// is skipped. Without it, a PROTECT record is written here and an OBJPROTECT
				// record follows the background picture.
				if (this.ebq is FarPoint.Excel.IProtectionSupport)
				{
					PROTECTION(ms, sheetIndex);
				}
				else
				{
					rd.Id = FarPoint.Excel.BiffRec.PROTECT;
					rd.Length = 2;
					WriteRecord(rd, ms, sheetIndex);
				}
				// The background picture sits between the protection records and OBJPROTECT.
				BIFF8_FLUSH_BKHIM(sheetIndex, ms);
				if (!(this.ebq is FarPoint.Excel.IProtectionSupport))
				{
					rd.Id = FarPoint.Excel.BiffRec.OBJPROTECT;
					rd.Length = 2;
					WriteRecord(rd, ms, sheetIndex);
				}
			}
			rd.Id = FarPoint.Excel.BiffRec.DEFCOLWIDTH;
			rd.Length = 2;
			WriteRecord(rd, ms, sheetIndex);


			// BIFF8DETECTFORMULA runs twice, first with a null cell list and then with alCells,
			// both times adding to alFormulaRecords. BIFF8FormatCells then receives both lists
			// along with ms.
			BIFF8DETECTFORMULA(sheetIndex, (ArrayList)null, alFormulaRecords);
			BIFF8DETECTFORMULA(sheetIndex, alCells, alFormulaRecords);
			BIFF8FormatCells(sheetIndex, ms, alCells, alFormulaRecords, saveFlags);

			rd.Id = FarPoint.Excel.BiffRec.GUTS;
			rd.Length = 8;
			WriteRecord(rd, ms, sheetIndex);
			SETUPEDITFRAME(ms, sheetIndex);
			BIFF8_FLUSH_NOTES(ms, sheetIndex);
			BLNKNAME(sheetIndex, FarPoint.Excel.Defines.BIFF8.LAText.Defines.FilterDatabase, ms);

			rd.Id = FarPoint.Excel.BiffRec.WINDOW2;
			rd.Length = 18;
			WriteRecord(rd, ms, sheetIndex);


			if (!ecf)
			{
				rd.Id = FarPoint.Excel.BiffRec.PANE;
				rd.Length = 10;
				WriteRecord(rd, ms, sheetIndex);
				rd.Id = FarPoint.Excel.BiffRec.SCL;
				rd.Length = 4;
				WriteRecord(rd, ms, sheetIndex);
				BIFF8SELECTION(sheetIndex, ms);
				rd.Id = FarPoint.Excel.BiffRec.MERGECELLS;
				rd.Length = 0;
				WriteRecord(rd, ms, sheetIndex);
				MSO(sheetIndex, ms);
			}


			// The data validation records (DVAL and DV) come after the selection and drawing
			// records and before the tab color record.
			ChartPie100k(ms, sheetIndex);

			BIFF8_FLUSH_SHEETEXT_TABCOLOR(ms, sheetIndex);

			// The CODENAME record is copied from the workbook records using entry sheetIndex + 1
			// of the CODENAME list. The Count check requires that entry to exist: for example,
			// sheetIndex 0 needs at least two entries and takes the second. Nothing is written
			// when the collection is null or too short.
			if (ShouldWriteCodeName())
			{
				FarPoint.Excel.CodeName codeNameRec = new FarPoint.Excel.CodeName();
				codeNameRec.codeName = new XLUnicodeString();
				Biff8RecordCollection coll3 = this.GetWorkbookRecordCollection();
				if (coll3 != null)
				{
					System.Collections.Generic.List<IBiff8Structure> sheetCodeNames = Biff8RecordCollection.GetRecordsByType(coll3.GetRecords(), BiffRec.CODENAME);
					if (sheetCodeNames.Count > sheetIndex + 1)
					{
						codeNameRec.codeName.Text = ((CodeName)sheetCodeNames[sheetIndex + 1]).codeName.Text;
						Globals.BiffRecordWrite(codeNameRec, ms);
					}
				}
			}


			// Scenario records are written only with IProtectionSupport, immediately before EOF.
			if (this.ebq is FarPoint.Excel.IProtectionSupport)
			{
				BIFF8SCENARIOS(sheetIndex, ms);
			}
			rd.Id = FarPoint.Excel.BiffRec.EOF;
			rd.Length = 0;
			WriteRecord(rd, ms);

			#endregion
			return true;
		}


		/// <summary>
		/// Writes an embedded chart: a BOF from CreateChartBOF, followed by the records of a
		/// BIFF8Chart built for the chart named chartName. It returns without writing when ebq has
		/// no chart writer or when the index lookup returns a negative value.
		/// </summary>
		private void BIFF8_FLUSH_EMBEDDED_CHART(short sheetIndex, System.IO.MemoryStream ms, string chartName)
		{
			if (ebq.ExcelChartWriter == null)
				return;
			short chartIndex = ebq.ExcelChartWriter.ExcelGetChartIndex(sheetIndex, chartName);
			if (chartIndex < 0)
				return;

			BIFF8Chart chart = new BIFF8Chart(sheetIndex, chartIndex, FarPoint.Excel.ChartSheetType.EmbeddedChartSheet, ebq.ExcelChartWriter);
			chart.SetWorkbookInfo(this.ar, this.@as, ecl);
			chart.SetXfs(this.at);
			((BIFF8ChartBase)chart).Build(ebq.ExcelChartWriter);

			List<IBiff8Structure> records = new List<IBiff8Structure>();
			IBiff8Structure chartBof = this.CreateChartBOF();
			records.Add(chartBof);
			records.AddRange(chart.GetRecords());
			foreach (IBiff8Structure record in records)
			{
				Globals.BiffRecordWrite(record, ms);
			}
		}

		/// <summary>
		/// Returns a new BOF record with constant field values, used to open each embedded chart's
		/// records.
		/// </summary>
		private IBiff8Structure CreateChartBOF()
		{
			FarPoint.Excel.BOF bof = new FarPoint.Excel.BOF();
			bof.vers = 0x0600;
			bof.dt = 0x20;
			bof.verLowestBiff = 6;
			bof.verLastXLSaved = 2;
			bof.rupBuild = 8124;
			bof.rupYear = 1997;
			bof.fWin = true;
			bof.verXLHigh = 2;
			return bof;
		}


		// this method is used to handle TAB COLOR in BIFF8 *
		private void BIFF8_FLUSH_SHEETEXT_TABCOLOR(System.IO.MemoryStream ms, short index)
		{
			if (ecf)
				return;
			System.Drawing.Color color;
			if (!this.ebq.ExcelGetSheetTabColor(index, out color))
				return;

			FarPoint.Excel.BiffRecordRawData rawData = new FarPoint.Excel.BiffRecordRawData();
			rawData.Id = FarPoint.Excel.BiffRec.SHEETEXT;
			rawData.Length = 20;
			FarPoint.Excel.Globals.BiffRecordWrite(rawData, ms);

			FarPoint.Excel.Globals.BiffWriteUshort(2146, ms);
			FarPoint.Excel.Globals.BiffWriteShort(0, ms);
			FarPoint.Excel.Globals.BiffWriteInt(0, ms);
			FarPoint.Excel.Globals.BiffWriteInt(0, ms);
			FarPoint.Excel.Globals.BiffWriteUint(20, ms);
			// eci and ecj are passed by ref, so GetColorIndex may update them while mapping the
			// color to an index.
			int palletteIndex = Biff8Utility.GetColorIndex(ref eci, ecl, eck, ref this.ecj, color, -1);
			FarPoint.Excel.Globals.BiffWriteInt(palletteIndex, ms);
		}


		/// <summary>
		/// Returns the low 16 bits of hsl, low byte first; higher bits are dropped. For example,
		/// 0x12345 gives {0x45, 0x23}.
		/// </summary>
		private byte[] ShortTobytes(int hsl)
		{
			byte[] retVal = new byte[2];
			retVal[0] = (byte)(hsl & 0xFF);
			retVal[1] = (byte)((hsl & 0xFF00) >> 8);
			return retVal;
		}
		/// <summary>
		/// Writes the sheet's data validation lists as one DVAL header followed by one DV record
		/// per remaining entry. It returns early when ecf or af is true, or when no entries survive
		/// trimming and filtering. ExcelGetValidationData fills parallel lists: alData holds each
		/// entry's items, alx and aly hold per-entry lists of object[] pairs, and almsg holds a
		/// flag per entry.
		/// </summary>
		private void ChartPie100k(System.IO.MemoryStream ms, short i)
		{
			if (ecf)
				return;
			if (this.af)
				return;
			BiffRecordRawData rd = new BiffRecordRawData();

			ArrayList alData = new ArrayList();
			ArrayList almsg = new ArrayList();
			ArrayList alx = new ArrayList();
			ArrayList aly = new ArrayList();
			// validation data list
			this.ebq.ExcelGetValidationData(i, alData, alx, aly, almsg);
			int count = alData.Count;
			// Items are kept in order while their lengths plus one separator each stay under 255.
			// The first item that would reach 255, and every item after it, is dropped. For
			// example, items of 100, 100 and 60 characters give 101, then 202, then 202 + 61 =
			// 263, which fails, so only two remain.
			for (int k = count - 1; k >= 0; k--)
			{
				string[] vldData = (string[])alData[k];

				int iCount = vldData.Length - 1;
				int len = 0;
				List<string> lstValid = new List<string>();
				bool trim = false;
				for (int j = 0; j <= iCount; j++)
				{
					int temp = vldData[j] != null ? vldData[j].Length : 0;
					if ((temp + len + 1) < 255)
					{
						lstValid.Add(vldData[j]);
						len += temp + 1;
					}
					else
					{
						trim = true;
						break;
					}
				}
				// When items were dropped, a warning is logged at the first value of the first alx
				// pair and the first aly pair, or at 0,0 when either list is empty.
				if (trim)
				{
					ArrayList messages = (ArrayList)alx[k];
					ArrayList coords = (ArrayList)aly[k];
					int rowIndex = 0, colIndex = 0;
					if (messages.Count > 0 && coords.Count > 0)
					{
						rowIndex = (int)((object[])messages[0])[0];
						colIndex = (int)((object[])coords[0])[0];
					}
					this.ebq.AddExportWarningMessage(i, rowIndex, colIndex,
						"errValidationDataOverflow", ExcelWarningCode.General);
				}
				alData[k] = lstValid.ToArray();
			}

			//9660 Remove the validation data if cell or sheet is greater than Max SpreadsheetInformation Allowed
			for (int k = alData.Count - 1; k >= 0; k--)
			{
				// Pairs whose first alx value exceeds 65535 or whose first aly value exceeds 255
				// are removed from both lists together, so alx and aly stay paired. An entry left
				// with no pairs is removed from alData, alx and aly. The loops walk backwards so
				// RemoveAt does not shift items still to be visited.
				ArrayList alx1 = (ArrayList)alx[k];
				ArrayList aly1 = (ArrayList)aly[k];

				for (int j = alx1.Count - 1; j >= 0; j--)
				{
					if (((int)((object[])alx1[j])[0] > 65535) || ((int)((object[])aly1[j])[0] > 255))
					{
						alx1.RemoveAt(j);
						aly1.RemoveAt(j);
					}
				}
				if (alx1.Count == 0)
				{
					alData.RemoveAt(k);
					alx.RemoveAt(k);
					aly.RemoveAt(k);
					continue;
				}
				alx[k] = alx1;
				aly[k] = aly1;
			}

			if (alData.Count == 0)
				return;

			// The 0x12-byte DVAL payload is 14 fixed bytes followed by the entry count.
			rd.Id = FarPoint.Excel.BiffRec.DVAL;
			rd.Length = 0x12;
			Globals.BiffRecordWrite(rd, ms);
			Globals.BiffRecordWrite((Byte)0x4, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0x0, ms);
			Globals.BiffRecordWrite((Byte)0xff, ms);
			Globals.BiffRecordWrite((Byte)0xff, ms);
			Globals.BiffRecordWrite((Byte)0xff, ms);
			Globals.BiffRecordWrite((Byte)0xff, ms);

			//9660 Atmax BIFF8 can have 65532 records only
			int iSize = Math.Min(alData.Count, 65532);
			Globals.BiffRecordWrite(iSize, ms);
			// rd keeps Id DV for all entries, and its Length is set per entry once that entry's
			// bytes are collected in arl.
			rd.Id = FarPoint.Excel.BiffRec.DV;
			for (int k = 0; k <= iSize - 1; k++)
			{
				string[] strtemp = (string[])alData[k];
				ArrayList arl = new ArrayList();

				arl.Add((Byte)0x83);
				arl.Add((Byte)0x1);
				// The third byte is 0x4 when the entry's almsg flag is true and 0xC otherwise; an
				// entry with no flag counts as false.
				if ((k < almsg.Count) && ((bool)almsg[k]))
					arl.Add((Byte)0x4);
				else
					arl.Add((Byte)0xC);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x1);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x1);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x1);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x1);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);

				// r3 counts the characters in all items plus one separator per gap. For example,
				// "ab" and "cde" give 1 + 2 + 3 = 6. r3 is a byte, and the trimming above keeps it
				// at most 253.
				byte r3 = (byte)(strtemp.Length - 1);
				for (int temp = 0; temp < strtemp.Length; temp++)
				{
					r3 += strtemp[temp] == null ? (byte)0x0 : (byte)strtemp[temp].Length;
				}

				long size1 = (long)2 * r3 + 0x3;
				byte[] temptuf = ShortTobytes((int)size1);
				arl.Add(temptuf[0]);//size of optdata
				arl.Add(temptuf[1]);//size of optdata
				arl.Add((Byte)0xC);//x0002000C
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x17);//x00000017
				arl.Add((Byte)r3);
				arl.Add((Byte)0x1);
				//working UC string for validation list
				//HO separator
				byte[] utfString = new byte[2 * r3];
				int m = 0;
				for (int i1 = 0; i1 < strtemp.Length; i1++)
				{
					string str = strtemp[i1];
					if (str != null)
					{
						for (int j = 0; j < str.Length; j++)
						{
							byte[] b = ShortTobytes(str[j]);
							utfString[m++] = b[0];
							utfString[m++] = b[1];
						}
					}
					bool writeSep = i1 < (strtemp.Length - 1);
					if (writeSep)
					{
						utfString[m++] = 0x00;
						utfString[m++] = 0x00;
					}
				}

				for (int j = 0; j < utfString.Length; j++)
					arl.Add(utfString[j]);

				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				arl.Add((Byte)0x0);
				// Each pair list is written as its count, then per pair the two alx values
				// followed by the two aly values. The second alx value is capped at 0xffff and the
				// second aly value at 0xff.
				ArrayList coord = (ArrayList)alx[k];
				ArrayList coord1 = (ArrayList)aly[k];
				byte[] coordLength = ShortTobytes(coord.Count);
				arl.Add(coordLength[0]);
				arl.Add(coordLength[1]);
				for (int l1 = 0; l1 < coord.Count; l1++)
				{
					byte[] temp4 = ShortTobytes((int)((object[])coord[l1])[0]);
					arl.Add(temp4[0]);
					arl.Add(temp4[1]);
					byte[] temp2 = ShortTobytes((int)Math.Min((int)((object[])coord[l1])[1], 0xffff));
					arl.Add(temp2[0]);
					arl.Add(temp2[1]);
					temp4 = ShortTobytes((int)((object[])coord1[l1])[0]);
					arl.Add(temp4[0]);
					arl.Add(temp4[1]);
					temp2 = ShortTobytes((int)Math.Min((int)((object[])coord1[l1])[1], 0xff));
					arl.Add(temp2[0]);
					arl.Add(temp2[1]);
				}
				// The length is the collected byte count. For example, r3 6 with one pair gives 20
				// + 7 + 12 + 4 + 2 + 8 = 53 bytes.
				rd.Length = (Int16)arl.Count;
				FarPoint.Excel.Globals.BiffRecordWrite(rd, ms);
				for (int l = 0; l < arl.Count; l++)
					FarPoint.Excel.Globals.BiffRecordWrite((Byte)arl[l], ms);
			}

		}


		/// <summary>
		/// Returns false when a shape extends beyond 256 horizontally or 65536 vertically, measured
		/// as position plus size. When ebq reports the SupportedProduct value tested on the first
		/// line, the _New position and size properties are checked instead of the plain ones.
		/// </summary>
		private bool FarPointValidation(FarPoint.Excel.ExcelShape shape)
		{
			bool cape = (ebq is ISupportedProduct) && ((ISupportedProduct)ebq).Product == SupportedProduct.SpreadWin;
			if (!cape)
			{
				if ((shape.Left + shape.Width > 256) ||
					(shape.Top + shape.Height > 65536))
				{
					return false;
				}
				return true;
			}
			//check if out of range
			if (shape.Left_New + shape.Width_New > 256 ||
				shape.Top_New + shape.Height_New > 65536)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A note is written only when ecg is false and its column is below 256 and its row below
		/// 65536.
		/// </summary>
		private bool ShouldWriteShape(FarPoint.Excel.ExcelNoteShape shape)
		{
			if (!ecg)
				return (shape.Column < 256 && shape.Row < 65536);
			return false;
		}

		/// <summary>
		/// Writes one 12-byte NOTE record per note shape accepted by ShouldWriteShape, and nothing
		/// at all when ecg or ecf is true. Each record holds six shorts: row, column, a show flag
		/// of 2 or 0, an object id, and two zeros.
		/// </summary>
		private void BIFF8_FLUSH_NOTES(System.IO.MemoryStream ms, short index)
		{
			if (ecg)
				return;

			if (ecf)
				return;



			FarPoint.Excel.ExcelShape[] noteArr = ebq.ExcelGetNoteAsShape(index);
			for (int i = 0; i < noteArr.Length; i++)
			{
				FarPoint.Excel.ExcelNoteShape noteShape = (FarPoint.Excel.ExcelNoteShape)noteArr[i];
				if (!ShouldWriteShape(noteShape))
					continue;
				FarPoint.Excel.BiffRecordRawData rawData = new FarPoint.Excel.BiffRecordRawData();
				rawData.Id = FarPoint.Excel.BiffRec.NOTE;
				rawData.Length = 12;
				FarPoint.Excel.Globals.BiffRecordWrite(rawData, ms);

				FarPoint.Excel.Globals.BiffWriteShort((short)noteShape.Row, ms);
				FarPoint.Excel.Globals.BiffWriteShort((short)noteShape.Column, ms);
				if (noteShape.Show)
					FarPoint.Excel.Globals.BiffWriteShort((2), ms);
				else FarPoint.Excel.Globals.BiffWriteShort(0, ms);
				// When ao has entries, the shape's object id is used to look up a value in ao, and
				// that value is written instead of the id.
				short iObjectId = (short)noteShape.GetObjectId();
				if (ao == null || ao.Count == 0)
				{
					FarPoint.Excel.Globals.BiffWriteShort(iObjectId, ms);
				}
				else
				{
					FarPoint.Excel.Globals.BiffWriteShort((short)ao[iObjectId], ms);
				}
				//BIFF8 uses 0
				FarPoint.Excel.Globals.BiffWriteShort(0, ms);
				//length of string
				FarPoint.Excel.Globals.BiffWriteShort(0, ms);
			}


		}

		/// <summary>
		/// For each index i below eca and each chart j under it, collects the fonts of the chart
		/// title, the axis titles, the axis labels per plot area type and the legend. It does
		/// nothing when ebq or its chart writer is null. The font and color variables are
		/// overwritten by each getter before being recorded, so order follows the calls, and
		/// duplicates are not removed.
		/// </summary>
		private void BIFF8_FLUSH_CHART_FONT(List<System.Drawing.Font> alFont, List<System.Drawing.Color> alColor)
		{
			if (ebq == null || ebq.ExcelChartWriter == null)
				return;
			for (short i = 0; i < eca; i++)
			{
				System.Drawing.Font font = null;
				System.Drawing.Color color = System.Drawing.Color.Empty;
				string title = string.Empty;
				for (int j = 0; j < ebq.ExcelChartWriter.ExcelGetChartCount(i); j++)
				{
					bool isVisible;
					ebq.ExcelChartWriter.ExcelGetChartInfo(i, j, out isVisible);
					ebq.ExcelChartWriter.ExcelGetChartTitle(i, j, out title, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					bool inLine;
					ebq.ExcelChartWriter.ExcelGetAxisTitle(i, j, FarPoint.Excel.AxisType.ValueAxis, 0, out title, out font, out color, out inLine);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.YPlotArea, FarPoint.Excel.AxisType.ValueAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYPlotArea, FarPoint.Excel.AxisType.ValueAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYZPlotArea, FarPoint.Excel.AxisType.ValueAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.RadarPlotArea, FarPoint.Excel.AxisType.ValueAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					ebq.ExcelChartWriter.ExcelGetAxisTitle(i, j, FarPoint.Excel.AxisType.ValueAxis, 1, out title, out font, out color, out inLine);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.YPlotArea, FarPoint.Excel.AxisType.ValueAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYPlotArea, FarPoint.Excel.AxisType.ValueAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYZPlotArea, FarPoint.Excel.AxisType.ValueAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.RadarPlotArea, FarPoint.Excel.AxisType.ValueAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					ebq.ExcelChartWriter.ExcelGetAxisTitle(i, j, FarPoint.Excel.AxisType.CategoryAxis, 0, out title, out font, out color, out inLine);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.YPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYZPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.RadarPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					ebq.ExcelChartWriter.ExcelGetAxisTitle(i, j, FarPoint.Excel.AxisType.CategoryAxis, 1, out title, out font, out color, out inLine);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYZPlotArea, FarPoint.Excel.AxisType.CategoryAxis, 1, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					ebq.ExcelChartWriter.ExcelGetAxisTitle(i, j, FarPoint.Excel.AxisType.SeriesAxis, 0, out title, out font, out color, out inLine);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.YPlotArea, FarPoint.Excel.AxisType.SeriesAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYPlotArea, FarPoint.Excel.AxisType.SeriesAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
					ebq.ExcelChartWriter.ExcelGetAxisLabel(i, j, FarPoint.Excel.PlotAreaType.XYZPlotArea, FarPoint.Excel.AxisType.SeriesAxis, 0, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);

					ebq.ExcelChartWriter.ExcelGetLegendFont(i, j, out font, out color);
					this.DoBIFF8_Flush_chart_Font(font, color, alFont, alColor);
				}
			}
		}
		/// <summary>
		/// Appends font and color together so both lists stay index-aligned; a null font drops its
		/// color as well.
		/// </summary>
		private void DoBIFF8_Flush_chart_Font(System.Drawing.Font font, System.Drawing.Color color, List<System.Drawing.Font> alFont, List<System.Drawing.Color> alColor)
		{
			if (font != null)
			{
				alFont.Add(font);
				alColor.Add(color);
			}
		}

		#endregion



	}
}
