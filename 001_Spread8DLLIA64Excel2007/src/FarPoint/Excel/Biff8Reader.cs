/*
 * Splits a BIFF8 Workbook stream into records and hands what they hold to an IExcelBiffRead sink.
 * IsBiff8Stream splits the stream once into a list of records, each with its type, body and stream
 * position. Read runs ReadGlobals over the global records, which fills shared state (palette,
 * fonts, number formats, shared strings, sheet list, supporting books, names, tab settings) and
 * reports workbook settings. ReadSheet then walks each BOUNDSHEET substream, found by its stream
 * offset, and reports cells, formulas, layout, print settings and notes under the sheet's index
 * among the sheets read. Every record walked, whether reported or not, is also kept through Keep
 * in a SubstreamContainer for a later save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace FarPoint.Excel
{
    /// <summary>
    /// The BIFF8 reader (MS-XLS): walks the records of a Workbook stream (globals, then each sheet substream) and
    /// hands what they hold to an IExcelBiffRead. Formulas are handed over as text (see Biff8Reader.Formula.cs).
    /// </summary>
    internal partial class Biff8Reader
    {
        /// <summary>
        /// Record type codes the switches below compare against Rec.Type, cast into BiffRec.
        /// </summary>
        private const BiffRec DATEMODE = (BiffRec) 0x0022;
        private const BiffRec ARRAY = (BiffRec) 0x0221;
        private const BiffRec RK = (BiffRec) 0x027E;
        private const BiffRec MULRK = (BiffRec) 0x00BD;
        private const BiffRec MULBLANK = (BiffRec) 0x00BE;
        private const BiffRec SHRFMLA = (BiffRec) 0x04BC;
        private const BiffRec TABLE = (BiffRec) 0x0236;
        private const BiffRec BOOKBOOL = (BiffRec) 0x00DA;

        /// <summary>The reader over the Workbook stream; XFRecordFormat reads an XF body through it.</summary>
        internal BinaryReader streamReader;
        /// <summary>The FONT records as fonts, in order (MS-XLS skips index 4).</summary>
        internal ArrayList fonts = new ArrayList();
        /// <summary>The colour index (icv) of each FONT record.</summary>
        internal ArrayList fontColors = new ArrayList();

        /// <summary>
        /// The sink that receives every Excel* call made while reading.
        /// </summary>
        private readonly IExcelBiffRead reader;
        private readonly Stream stream;
        /// <summary>
        /// Checked only when a FILEPASS record is met; null or empty there makes ReadGlobals return
        /// PasswordNeeded.
        /// </summary>
        private string password;
        /// <summary>
        /// Holds the global records in its record list, then one WorkbookBlock per sheet substream
        /// found, with that substream's kind in its item list.
        /// </summary>
        private SubstreamContainer cache = new SubstreamContainer();
        /// <summary>
        /// Null until IsBiff8Stream succeeds and set back to null when it fails; the private Read
        /// calls IsBiff8Stream itself while this is null.
        /// </summary>
        private List<Rec> records;
        /// <summary>
        /// Keyed by the boxed short ifmt; a later NUMBERFORMAT with the same ifmt replaces the
        /// earlier text.
        /// </summary>
        private readonly Hashtable formats = new Hashtable();
        /// <summary>
        /// One row per palette entry holding red, green and blue; stays null when there is no
        /// PALETTE record, and is passed on as it stands to XFRecordFormat and
        /// Biff8Palette.GetColor.
        /// </summary>
        private byte[,] palette;
        /// <summary>
        /// Shared strings in SST order; a LABELSST cell's isst indexes this list.
        /// </summary>
        private readonly List<string> sst = new List<string>();
        /// <summary>
        /// Sheets in BOUNDSHEET order; a WINDOW1 tab number and a name's itab (less one) index this
        /// list.
        /// </summary>
        private readonly List<Sheet> sheets = new List<Sheet>();
        /// <summary>
        /// The name records of the globals, turned into text by SetNames.
        /// </summary>
        private readonly List<Lbl> names = new List<Lbl>();
        /// <summary>
        /// Supporting books in SUPBOOK order; an EXTERNNAME goes to the last one, and an XTI's
        /// first value indexes this list.
        /// </summary>
        private readonly List<SupBook> supBooks = new List<SupBook>();
        /// <summary>
        /// Each entry is one XTI as read: supporting book index, first sheet, last sheet.
        /// </summary>
        private readonly List<int[]> xti = new List<int[]>();
        /// <summary>WINDOW1's tab settings: fDspTabs, itabCur, itabFirst, ctabSel, wTabRatio.</summary>
        private int[] tabs;

        /// <summary>
        /// One record as split from the stream: Data is the body without its 4-byte header, and
        /// Position is where the header starts.
        /// </summary>
        private class Rec
        {
            public BiffRec Type;
            public byte[] Data;
            public long Position;
        }

        /// <summary>
        /// Position is the stream offset of the sheet's BOF, State the low two bits of hsState,
        /// Kind the dt byte; Index stays -1 unless the sheet is read, and then holds its place
        /// among the sheets read.
        /// </summary>
        private class Sheet
        {
            public string Name;
            public byte State;
            public byte Kind;
            public long Position;
            public short Index = -1;
        }

        /// <summary>
        /// Self marks the workbook's own SUPBOOK; Path and SheetNames are read only for other
        /// books.
        /// </summary>
        private class SupBook
        {
            public bool Self;
            public string Path;
            public string[] SheetNames;
            public List<string> ExternNames = new List<string>();
        }

        /// <summary>
        /// Nothing is read here; records are split on the first IsBiff8Stream or Read call.
        /// </summary>
        public Biff8Reader(IExcelBiffRead reader, Stream stream)
        {
            this.reader = reader;
            this.stream = stream;
            this.streamReader = new BinaryReader(stream);
        }

        /// <summary>Sets the password the stream was decrypted with.</summary>
        internal void SetPassword(string password)
        {
            this.password = password;
        }

        /// <summary>True when the stream starts with a BIFF8 BOF record and its records end where it ends.</summary>
        internal bool IsBiff8Stream()
        {
            // The list is rebuilt on every call, so a second call splits the stream again from the
            // start.
            records = new List<Rec>();
            stream.Seek(0L, SeekOrigin.Begin);
            BiffRecordHeader header = new BiffRecordHeader();
            // Stops once fewer than four bytes remain for a header, so up to three trailing bytes
            // are ignored.
            while (stream.Position + 4 <= stream.Length)
            {
                Rec rec = new Rec();
                rec.Position = stream.Position;
                header.Read(streamReader);
                rec.Type = header.Type;
                rec.Data = streamReader.ReadBytes((ushort) header.Length);
                // A body cut short by the end of the stream means the stream is not a whole record
                // sequence.
                if (rec.Data.Length < (ushort) header.Length)
                {
                    records = null;
                    return false;
                }
                records.Add(rec);
            }
            // The first record must be a BOF with at least 16 body bytes for the BOF structure to
            // be read from it.
            if (records.Count == 0 || records[0].Type != BiffRec.BOF || records[0].Data.Length < 16)
            {
                records = null;
                return false;
            }
            BOF bof = new BOF();
            bof.Read(R(records[0].Data));
            // Only a BOF version of 0x0600 counts as BIFF8; on any other version the records stay
            // split.
            return bof.vers == (ushort) 0x0600;
        }

        /// <summary>Reads all worksheets.</summary>
        internal BiffReadResult Read(ExcelOpenFlags flags)
        {
            // Passing -1 reads every worksheet, with no name list.
            return this.Read(-1, flags, null);
        }

        /// <summary>Reads one worksheet (its index among the worksheets).</summary>
        internal BiffReadResult Read(int sheet, ExcelOpenFlags flags)
        {
            // Sheet counts only worksheets (kind 0), not chart, macro or other sheets.
            return this.Read(sheet, flags, null);
        }

        /// <summary>Reads the names of the worksheets only.</summary>
        internal BiffReadResult ReadSheetNames(ArrayList sheetNames)
        {
            // With a name list, Read stops after the globals and reports nothing to the sink.
            return this.Read(-1, ExcelOpenFlags.NoFlagsSet, sheetNames);
        }

        /// <summary>The records read, kept for a save with DocumentCaching.</summary>
        internal SubstreamContainer GetRecordCache()
        {
            return cache;
        }

        /// <summary>
        /// Passing -1 for only reads every worksheet, another value reads that worksheet alone, and
        /// a non-null sheetNames only collects names.
        /// </summary>
        private BiffReadResult Read(int only, ExcelOpenFlags flags, ArrayList sheetNames)
        {
            if (records == null && !IsBiff8Stream())
            {
                throw new ExcelException("Not a BIFF8 stream", ExcelExceptionCode.BiffStreamError);
            }
            // With DocumentCachingOnly set, data is false: every record is still walked and
            // cached, but nothing goes to the sink.
            bool data = (flags & ExcelOpenFlags.DocumentCachingOnly) == 0;
            bool dataOnly = (flags & ExcelOpenFlags.DataOnly) != 0;
            // Globals are reported only when data is wanted and names are not being collected; a
            // password or decryption failure ends Read here.
            BiffReadResult status = ReadGlobals(data && sheetNames == null, dataOnly);
            if (status != BiffReadResult.Done)
            {
                return status;
            }
            // Only kind 0 sheets count as worksheets, both for the name list and for the only
            // index.
            List<Sheet> worksheets = sheets.FindAll(s => s.Kind == 0);
            if (sheetNames != null)
            {
                foreach (Sheet s in worksheets)
                {
                    sheetNames.Add(s.Name);
                }
                return BiffReadResult.Done;
            }
            // With three worksheets, only = 3 or more gives NoSuchSheet; only = 2 is the last one.
            if (only >= worksheets.Count)
            {
                return BiffReadResult.NoSuchSheet;
            }
            List<Sheet> read = new List<Sheet>();
            // Index is given in order among the sheets read: with only = 2, worksheets[2].Index
            // becomes 0 and all other sheets keep -1.
            for (int i = 0; i < worksheets.Count; i++)
            {
                if (only == -1 || only == i)
                {
                    worksheets[i].Index = (short) read.Count;
                    read.Add(worksheets[i]);
                }
            }
            if (data)
            {
                // Tabs is null when there was no WINDOW1, or when the globals were read without
                // data.
                if (tabs != null)
                {
                    // WINDOW1 counts all sheets; the reader gets the sheets read (the one sheet read is the active one)
                    reader.ExcelSetTabs(tabs[0] != 0, TabIndex(tabs[1]), TabIndex(tabs[2]), tabs[3], tabs[4]);
                }
                foreach (Sheet s in read)
                {
                    reader.ExcelAddSheet(s.Name, s.State);
                }
            }
            if (data && !dataOnly)
            {
                // Names go after ExcelAddSheet so the sheet indexes they use already exist in the
                // sink.
                SetNames();
            }
            // Every BOUNDSHEET sheet is walked, chart and macro sheets and unread worksheets too,
            // so the cache holds every substream; only sheets with an index get data.
            foreach (Sheet s in sheets)
            {
                ReadSheet(s, data && s.Index >= 0, dataOnly);
            }
            return BiffReadResult.Done;
        }

        /// <summary>The index among the sheets read of a sheet of the BOUNDSHEET list; 0 for a sheet not read.</summary>
        private int TabIndex(int tab)
        {
            // With four sheets and only sheet 2 read, tab 2 maps to 0, tab 1 to 0, and tab 7 (past
            // the list) to 0.
            return tab < sheets.Count && sheets[tab].Index >= 0 ? sheets[tab].Index : 0;
        }

        private static BinaryReader R(byte[] data)
        {
            // Each body gets its own reader, so reading past a body's end throws
            // EndOfStreamException within that body rather than going into the next record.
            return new BinaryReader(new MemoryStream(data));
        }

        private BiffReadResult ReadGlobals(bool data, bool dataOnly)
        {
            // The palette is read before the loop, so XF records that come before the PALETTE
            // record still resolve colours through it.
            Rec pal = records.Find(r => r.Type == BiffRec.PALETTE);
            if (pal != null)
            {
                Paletee p = new Paletee();
                p.Read(R(pal.Data));
                palette = new byte[p.ccv, 3];
                for (int i = 0; i < p.ccv; i++)
                {
                    palette[i, 0] = p.longRGB[i].red;
                    palette[i, 1] = p.longRGB[i].green;
                    palette[i, 2] = p.longRGB[i].blue;
                }
            }
            // Counts XF records in order and goes up even when the XF is not reported, so each
            // index matches the record's place among the XFs.
            short xfIndex = 0;
            // The BOF is cached here because the loop starts at the second record.
            cache.GetRecords().Add(Keep(records[0]));
            // The loop ends at the first EOF; the records after it belong to the sheet substreams.
            for (int i = 1; i < records.Count; i++)
            {
                Rec rec = records[i];
                // Every global record is cached before it is examined, the closing EOF included.
                IBiff8Structure kept = Keep(rec);
                cache.GetRecords().Add(kept);
                BinaryReader r = R(rec.Data);
                switch (rec.Type)
                {
                    case BiffRec.EOF:
                        // Records up to and including this EOF are already in the cache.
                        return BiffReadResult.Done;
                    case BiffRec.FILEPASS:
                        if (string.IsNullOrEmpty(password))
                        {
                            return BiffReadResult.PasswordNeeded;
                        }
                        // The decryptor is handed the stream, so the position is put back
                        // afterwards whatever the decryptor did with it.
                        long position = stream.Position;
                        Standard97 decryptor = new Standard97(reader as ISupportedProduct);
                        decryptor.CheckPrtPassword(password, stream);
                        decryptor.RC4 = decryptor.GetEncryptKey(password, 0);
                        stream.Position = position;
                        // A failed check ends the globals with WrongPassword; the records before
                        // FILEPASS are already cached.
                        if (!decryptor.Check())
                        {
                            return BiffReadResult.WrongPassword;
                        }
                        if (data)
                        {
                            reader.ExcelSetFilePass();
                        }
                        break;
                    case DATEMODE:
                        if (data)
                        {
                            // A value of 1 selects the 1904 date system; any other value does not.
                            reader.ExcelSet1904(r.ReadInt16() == 1);
                        }
                        break;
                    case BiffRec.WINDOW1:
                        if (data)
                        {
                            // Left and top are read signed, width and height unsigned, then the
                            // option bits.
                            Rectangle rect = new Rectangle(r.ReadInt16(), r.ReadInt16(), r.ReadUInt16(), r.ReadUInt16());
                            int grbit = r.ReadUInt16();
                            // Bits 0 and 1 go to ExcelSetWindow and bits 3 and 4 to
                            // ExcelSetScroll.
                            reader.ExcelSetWindow(rect, (grbit & 1) != 0, (grbit & 2) != 0);
                            reader.ExcelSetScroll((grbit & 8) != 0, (grbit & 0x10) != 0);
                            // The first entry is non-zero when bit 0x20 is set; the next four are
                            // the following four unsigned words, in the order the tabs summary
                            // lists them.
                            tabs = new int[] { grbit & 0x20, r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16() };
                        }
                        break;
                    case BiffRec.FONT:
                        ReadFont(r);
                        break;
                    case BiffRec.NUMBERFORMAT:
                        // The format's ifmt, then its text as an XLUnicodeString.
                        short ifmt = r.ReadInt16();
                        XLUnicodeString format = new XLUnicodeString();
                        format.Read(r);
                        formats[ifmt] = format.Text;
                        break;
                    case BiffRec.XF:
                        if (data && !dataOnly)
                        {
                            // XFRecordFormat reads from streamReader, so the shared stream is
                            // moved past the 4-byte header to the XF body; this works only because
                            // records were split from this same stream.
                            streamReader.BaseStream.Position = rec.Position + 4;
                            reader.ExcelSetXF(new XFRecordFormat(this, xfIndex, formats, palette));
                        }
                        xfIndex++;
                        break;
                    case BiffRec.BOUNDSHEET:
                        // Keep has already parsed this record as a BoundSheet8, so its fields are
                        // taken from the cached object.
                        BoundSheet8 bound = (BoundSheet8) kept;
                        Sheet sheet = new Sheet();
                        sheet.Position = bound.lbPlyPos;
                        // Only the low two bits of hsState are kept as the sheet's state.
                        sheet.State = (byte) (bound.hsState & 3);
                        sheet.Kind = bound.dt;
                        sheet.Name = bound.stName.Text;
                        sheets.Add(sheet);
                        break;
                    case BiffRec.SST:
                        // The record index is passed so ReadSst can gather the CONTINUE records
                        // that follow it.
                        ReadSst(i);
                        break;
                    case BiffRec.SUPBOOK:
                        ReadSupBook(r);
                        if (data)
                        {
                            // The first two bytes are passed as a little-endian short, together
                            // with the whole raw body.
                            reader.ExcelSetSupbook((short) (rec.Data[0] | (rec.Data[1] << 8)), rec.Data);
                        }
                        break;
                    case BiffRec.EXTERNNAME:
                        // The first six bytes are skipped; the name follows as a
                        // ShortXLUnicodeString.
                        r.ReadBytes(6);
                        string externName = ShortString(r);
                        // The name belongs to the most recent SUPBOOK.
                        supBooks[supBooks.Count - 1].ExternNames.Add(externName);
                        if (data)
                        {
                            reader.ExcelSetExternName(externName);
                        }
                        break;
                    case BiffRec.EXTERNSHEET:
                        // The XTI count, then six bytes for each XTI.
                        int count = r.ReadUInt16();
                        for (int j = 0; j < count; j++)
                        {
                            int[] item = new int[] { r.ReadUInt16(), r.ReadInt16(), r.ReadInt16() };
                            xti.Add(item);
                            // An XTI whose book index is past the list is kept in xti but not
                            // reported.
                            SupBook book = item[0] < supBooks.Count ? supBooks[item[0]] : null;
                            if (!data || book == null)
                            {
                                continue;
                            }
                            // A self reference is reported by sheet indexes, an external one by
                            // the book's path and sheet names.
                            if (book.Self)
                            {
                                reader.ExcelSetExternSheet2((short) item[1], (short) item[2]);
                            }
                            else if (item[1] >= 0 && item[2] < book.SheetNames.Length)
                            {
                                reader.ExcelSetExternSheet2(book.Path, book.SheetNames[item[1]], book.SheetNames[item[2]]);
                            }
                        }
                        break;
                    case BiffRec._NAME:
                        // Keep has already parsed this record as an Lbl.
                        names.Add((Lbl) kept);
                        break;
                    case BOOKBOOL:
                        if (data)
                        {
                            // The sink is told to save external links when bit 0 is clear.
                            reader.ExcelSetSaveExtLinks((r.ReadUInt16() & 1) == 0);
                        }
                        break;
                    case BiffRec.PASSWORD:
                        if (data)
                        {
                            // The first argument is false for the workbook's password; the sheet
                            // PASSWORD case passes true.
                            reader.ExcelSetPassword(false, r.ReadUInt16());
                        }
                        break;
                }
            }
            return BiffReadResult.Done;
        }

        private void ReadFont(BinaryReader r)
        {
            // Sizes are stored in twentieths of a point: 200 gives 10 pt.
            float size = r.ReadUInt16() / 20f;
            int grbit = r.ReadUInt16();
            short icv = r.ReadInt16();
            int weight = r.ReadUInt16();
            // Two bytes between the weight and the underline byte are skipped.
            r.ReadUInt16();
            byte underline = r.ReadByte();
            // Three bytes are skipped to reach the font name.
            r.ReadBytes(3);
            string name = ShortString(r);
            FontStyle style = FontStyle.Regular;
            // Weights of 700 or more are bold: 400 is regular, 700 bold.
            if (weight >= 700)
            {
                style |= FontStyle.Bold;
            }
            if ((grbit & 2) != 0)
            {
                style |= FontStyle.Italic;
            }
            if ((grbit & 8) != 0)
            {
                style |= FontStyle.Strikeout;
            }
            if (underline != 0)
            {
                style |= FontStyle.Underline;
            }
            // A size of 0 falls back to 10 pt.
            fonts.Add(new Font(name, size > 0 ? size : 10f, style, GraphicsUnit.Point));
            // Colours stay parallel to fonts: fontColors[i] belongs to fonts[i].
            fontColors.Add(icv);
        }

        /// <summary>ShortXLUnicodeString: cch (1 byte), fHighByte, characters.</summary>
        private static string ShortString(BinaryReader r)
        {
            // The count comes before the flag byte, so the two reads must stay in this order.
            int cch = r.ReadByte();
            return Chars(r, cch, (r.ReadByte() & 1) != 0);
        }

        private static string Chars(BinaryReader r, int cch, bool highByte)
        {
            // With the high-byte flag each character takes two bytes read as UTF-16 little-endian;
            // without it each byte is one character, decoded through code page 28591, which maps
            // every byte to the character with the same code.
            byte[] bytes = r.ReadBytes(highByte ? cch * 2 : cch);
            return highByte ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(28591).GetString(bytes);
        }

        /// <summary>
        /// Strings whose bytes run over a record and its CONTINUE records: a string's characters that go on in a
        /// CONTINUE record start there with a new fHighByte byte (MS-XLS 2.5.293, 2.4.58).
        /// </summary>
        private class Segments
        {
            /// <summary>
            /// The bodies of a record and its CONTINUE records; part and offset form the read
            /// cursor across them.
            /// </summary>
            private readonly List<byte[]> parts;
            private int part;
            private int offset;

            public Segments(List<byte[]> parts, int offset)
            {
                this.parts = parts;
                this.offset = offset;
            }

            /// <summary>
            /// Moves the cursor into the next part that still has bytes, so Byte and the number
            /// readers cross part boundaries with no extra byte; empty parts are passed over.
            /// </summary>
            private void Next()
            {
                while (part < parts.Count && offset >= parts[part].Length)
                {
                    part++;
                    offset = 0;
                }
            }

            /// <summary>
            /// True once every part is used up; calling it may move the cursor onto the next part.
            /// </summary>
            public bool AtEnd
            {
                get
                {
                    Next();
                    return part >= parts.Count;
                }
            }

            public byte Byte()
            {
                Next();
                return parts[part][offset++];
            }

            public int UInt16()
            {
                // Little-endian: bytes 0x34 then 0x12 give 0x1234.
                return Byte() | (Byte() << 8);
            }

            public int Int32()
            {
                // Bytes 01 00 02 00 give 0x00020001.
                return UInt16() | (UInt16() << 16);
            }

            public void Skip(int count)
            {
                for (int i = 0; i < count; i++)
                {
                    Byte();
                }
            }

            /// <summary>cch characters starting with the given fHighByte.</summary>
            public string Chars(int cch, bool highByte)
            {
                StringBuilder text = new StringBuilder(cch);
                while (text.Length < cch)
                {
                    // Unlike Byte, a string that reaches the end of a part takes a fresh flag byte
                    // from the start of the next part, so the width may change mid-string.
                    if (offset >= parts[part].Length)
                    {
                        part++;
                        offset = 0;
                        highByte = (parts[part][offset++] & 1) != 0;
                    }
                    // A two-byte character is low byte then high byte; with the flag clear each
                    // byte is a character code from 0 to 255.
                    text.Append(highByte ? (char) (parts[part][offset++] | (parts[part][offset++] << 8)) : (char) parts[part][offset++]);
                }
                return text.ToString();
            }
        }

        private List<byte[]> WithContinue(int index)
        {
            // Collects the body at index and the bodies of every CONTINUE record right after it,
            // up to the first record of another type.
            List<byte[]> parts = new List<byte[]>();
            parts.Add(records[index].Data);
            for (int i = index + 1; i < records.Count && records[i].Type == BiffRec.CONTINUE; i++)
            {
                parts.Add(records[i].Data);
            }
            return parts;
        }

        private void ReadSst(int index)
        {
            // Starts four bytes into the SST body; the count is read from the next four.
            Segments s = new Segments(WithContinue(index), 4);
            int count = s.Int32();
            // Stops at the count or when the bytes run out, whichever is first.
            for (int i = 0; i < count && !s.AtEnd; i++)
            {
                int cch = s.UInt16();
                byte grbit = s.Byte();
                // Bit 3 adds a count of formatting runs and bit 2 a byte length of extended data;
                // both follow the character count and flag.
                int runs = (grbit & 8) != 0 ? s.UInt16() : 0;
                int ext = (grbit & 4) != 0 ? s.Int32() : 0;
                sst.Add(s.Chars(cch, (grbit & 1) != 0));
                // The runs and extended data come after the characters and are skipped: 2 runs and
                // 10 extended bytes skip 2 * 4 + 10 = 18 bytes.
                s.Skip(runs * 4 + ext);
            }
        }

        private void ReadSupBook(BinaryReader r)
        {
            SupBook book = new SupBook();
            // The sheet count, then a word that is either a character count or one of the marker
            // values tested below.
            int ctab = r.ReadUInt16();
            int cch = r.ReadUInt16();
            // The values 0x0401 and 0x3A01 are compared as markers, not used as lengths.
            book.Self = cch == 0x0401;
            book.SheetNames = new string[book.Self || cch == 0x3A01 ? 0 : ctab];
            if (book.SheetNames.Length > 0 || (!book.Self && cch != 0x3A01))
            {
                // Reads the path with cch characters after its flag byte, then one XLUnicodeString
                // per sheet name.
                book.Path = VirtualPath(Chars(r, cch, (r.ReadByte() & 1) != 0));
                for (int i = 0; i < book.SheetNames.Length; i++)
                {
                    XLUnicodeString name = new XLUnicodeString();
                    name.Read(r);
                    book.SheetNames[i] = name.Text;
                }
            }
            supBooks.Add(book);
        }

        /// <summary>The user's names, workbook names first (sheet -1), then each sheet's own: [name, formula text].</summary>
        private void SetNames()
        {
            // Sorted by key, so the workbook-level list (-1) is reported first, then each sheet's
            // list in order of index.
            SortedDictionary<int, ArrayList> lists = new SortedDictionary<int, ArrayList>();
            foreach (Lbl name in names)
            {
                // Itab counts from 1 and 0 means workbook scope, so sheet itab n is sheets[n - 1].
                Sheet sheet = name.itab > 0 && name.itab <= sheets.Count ? sheets[name.itab - 1] : null;
                // Built-in and hidden names are skipped, and so are names scoped to a sheet that
                // is not read.
                if (name.fBuiltin || name.fHidden || (name.itab > 0 && (sheet == null || sheet.Index < 0)))
                {
                    continue;
                }
                // Converted with row and column 0 and as non-relative; a null result leaves the
                // name out.
                string formula = Formula(name.rgce, 0, name.rgce.Length, 0, 0, false);
                if (formula == null)
                {
                    continue;
                }
                int key = sheet == null ? -1 : sheet.Index;
                if (!lists.ContainsKey(key))
                {
                    lists[key] = new ArrayList();
                }
                lists[key].Add(new string[] { name.Name.Text, formula });
            }
            foreach (KeyValuePair<int, ArrayList> list in lists)
            {
                reader.ExcelSetCustomNames((short) list.Key, list.Value);
            }
        }

        /// <summary>
        /// State carried from one Keep call to the next: an OBJ sets the object type for the TXO
        /// that follows, and a TXO sets its text length and run byte count for the CONTINUE records
        /// after it.
        /// </summary>
        private int keptObjectType;
        private int keptText;
        private int keptRuns;

        /// <summary>
        /// A record as the cache keeps it: in the record class the BIFF8 writer looks for (BoundSheet8, Lbl, the
        /// drawing records, OBJ, TXO with its text and runs in the CONTINUE records after it), else its bytes.
        /// </summary>
        private IBiff8Structure Keep(Rec rec)
        {
            IBiff8Structure record = null;
            switch (rec.Type)
            {
                case BiffRec.BOUNDSHEET:
                    record = new BoundSheet8();
                    break;
                case BiffRec._NAME:
                    record = new Lbl();
                    break;
                case BiffRec.MSODRAWINGGROUP:
                    record = new MsoDrawingGroup(rec.Data.Length);
                    break;
                case BiffRec.MSODRAWING:
                    record = new MsoDrawing(rec.Data.Length);
                    break;
                case BiffRec.OBJ:
                    record = new OBJ(rec.Data.Length);
                    break;
                case BiffRec.TXO:
                    record = new TXO(keptObjectType);
                    break;
                case BiffRec.CONTINUE:
                    // The first CONTINUE after a TXO with text is kept as its text, and the next
                    // one, if that TXO had runs, as its runs; any other CONTINUE is kept as raw
                    // bytes.
                    if (keptText > 0)
                    {
                        record = new TXO_Continue1(keptText);
                        keptText = 0;
                    }
                    else if (keptRuns > 0)
                    {
                        record = new TxORuns(rec.Data.Length);
                        keptRuns = 0;
                    }
                    break;
            }
            if (record == null)
            {
                // Records of any other type are kept as their raw bytes with their type.
                return new UndefinedBiff8Structure(rec.Data.Length, rec.Type, rec.Data);
            }
            try
            {
                // Parsed from the body alone; a body too short for its class throws
                // EndOfStreamException.
                record.Read(R(rec.Data));
            }
            catch (EndOfStreamException)
            {
                // a text that goes on in a further CONTINUE record, an object this reader's class doesn't know
                return new UndefinedBiff8Structure(rec.Data.Length, rec.Type, rec.Data);
            }
            if (record is OBJ)
            {
                keptObjectType = ((OBJ) record).cmo.ot;
            }
            else if (record is TXO)
            {
                keptText = ((TXO) record).cchText;
                keptRuns = ((TXO) record).cbRuns;
            }
            return record;
        }

        /// <summary>
        /// Gives the record whose header starts at the position, or -1 when no record starts there.
        /// </summary>
        private int IndexAt(long position)
        {
            return records.FindIndex(r => r.Position == position);
        }

        private void ReadSheet(Sheet sheet, bool data, bool dataOnly)
        {
            // A BOUNDSHEET offset that hits no record start leaves the sheet out entirely, with no
            // block in the cache.
            int start = IndexAt(sheet.Position);
            if (start < 0)
            {
                return;
            }
            WorkbookBlock block = new WorkbookBlock();
            // The block is added even when no data is wanted, so the cache keeps the substream.
            cache.GetBlocks().Add(block);
            if (cache.GetItems() == null)
            {
                cache.SetItems(new List<SubstreamKind>());
            }
            // Kind 0 is a worksheet, 1 a macro sheet, 2 a chart sheet, 6 a VBA module, and any
            // other value a dialog sheet.
            cache.GetItems().Add(sheet.Kind == 0 ? SubstreamKind.Worksheet : sheet.Kind == 1 ? SubstreamKind.MacroSheet : sheet.Kind == 2 ? SubstreamKind.ChartSheet : sheet.Kind == 6 ? SubstreamKind.VbaModule : SubstreamKind.DialogSheet);
            short index = sheet.Index;
            if (data)
            {
                reader.ExcelBof(index);
            }
            // Object id to note text, filled by TXO records and read by NOTE records, so a TXO
            // must come before the NOTE that names its object.
            Dictionary<int, string> notes = new Dictionary<int, string>();
            // Shared and array formula bodies keyed by their anchor cell, as built in ReadFormula.
            Dictionary<long, Rec> shared = new Dictionary<long, Rec>();
            // Set by WINDOW2 and passed on with the PANE that follows it.
            bool frozen = false;
            // Id of the last OBJ met; -1 until then, which keeps TXO text from being stored.
            int objId = -1;
            // BOF nesting: the sheet's own BOF makes 1 and an embedded chart's BOF makes 2.
            int depth = 0;
            RecordBlock chart = null;
            for (int i = start; i < records.Count; i++)
            {
                Rec rec = records[i];
                IBiff8Structure kept = Keep(rec);
                // A BOF at depth 2 opens a ChartSheetBlock inside the sheet's block, and that BOF
                // goes into it.
                if (rec.Type == BiffRec.BOF && ++depth == 2)
                {
                    // an embedded chart's substream, kept as a block within the sheet's block
                    chart = new ChartSheetBlock();
                    block.GetRecords().Add(chart);
                }
                (chart ?? block).GetRecords().Add(kept);
                // Sheet BOF (1), chart BOF (2), chart EOF (1, chart closed, loop goes on), sheet
                // EOF (0, return).
                if (rec.Type == BiffRec.EOF && --depth < 2)
                {
                    chart = null;
                    if (depth == 0)
                    {
                        return;
                    }
                    continue;
                }
                // BOF records, records nested inside an embedded chart, and every record when no
                // data is wanted are cached only.
                if (rec.Type == BiffRec.BOF || depth > 1 || !data)
                {
                    continue;
                }
                BinaryReader r = R(rec.Data);
                switch (rec.Type)
                {
                    case BiffRec.DIMENSIONS:
                        // The first and last rows as 32-bit values, then the first and last
                        // columns as 16-bit values.
                        reader.ExcelSetDimensions(index, r.ReadInt32(), r.ReadInt32(), r.ReadInt16(), r.ReadInt16());
                        break;
                    case BiffRec.CALCMODE:
                        reader.ExcelSetCalcMode(index, r.ReadInt16());
                        break;
                    case BiffRec.CALCCOUNT:
                        reader.ExcelSetCalcCount(index, r.ReadUInt16());
                        break;
                    case BiffRec.ITERATION:
                        reader.ExcelSetIteration(index, r.ReadInt16());
                        break;
                    case BiffRec.DELTA:
                        reader.ExcelSetDelta(index, r.ReadDouble());
                        break;
                    case BiffRec.REFMODE:
                        reader.ExcelSetRefMode(index, r.ReadInt16());
                        break;
                    case BiffRec.NUMBER:
                    case RK:
                    case BiffRec.BLANK:
                    case BiffRec.LABELSST:
                    case BiffRec.BOOLERR:
                        Cell(index, rec.Type, rec.Data, dataOnly);
                        break;
                    case MULRK:
                    case MULBLANK:
                        // Row and first column, then one XF index per cell (plus an RK for MULRK),
                        // then the last column in the final two bytes.
                        int row = r.ReadUInt16();
                        int col = r.ReadUInt16();
                        // A 10-byte MULBLANK has XF indexes at offsets 4 and 6 for columns col and
                        // col + 1; the loop stops at offset 8, before the last-column field.
                        for (; r.BaseStream.Position < rec.Data.Length - 2; col++)
                        {
                            int ixf = r.ReadUInt16();
                            // MULBLANK cells get a null value, so SetCell reports only their
                            // format.
                            object value = rec.Type == MULRK ? (object) Rk(r.ReadUInt32()) : null;
                            SetCell(index, row, col, ixf, dataOnly, value);
                        }
                        break;
                    case BiffRec.LABEL:
                        LabelRecord label = new LabelRecord();
                        label.Read(R(rec.Data));
                        // The XF index comes from bytes 4 and 5 of the body.
                        SetCell(index, label.Cell.rw, label.Cell.col, rec.Data[4] | (rec.Data[5] << 8), dataOnly, label.String.Text);
                        break;
                    case BiffRec.FORMULA2:
                        // The record index is passed so ReadFormula can look at the SHRFMLA,
                        // ARRAY, TABLE or STRING records after it.
                        ReadFormula(index, i, rec.Data, shared, dataOnly);
                        break;
                    case BiffRec.ROW:
                        if (!dataOnly)
                        {
                            // The top bit of the height word is masked off, leaving 0 to 0x7FFF.
                            int rw = r.ReadUInt16(), first = r.ReadUInt16(), last = r.ReadUInt16(), height = r.ReadUInt16() & 0x7FFF;
                            // Four bytes between the height and the option bits are skipped.
                            r.ReadInt32();
                            int grbit = r.ReadUInt16();
                            // When bit 0x80 is set, the low 12 bits of the next word are the row's
                            // XF index; otherwise 15 is passed.
                            short rowXf = (short) ((grbit & 0x80) != 0 ? r.ReadUInt16() & 0xFFF : 15);
                            // The low three bits and bits 0x10, 0x20, 0x40 and 0x80 of the option
                            // word are passed on separately.
                            reader.ExcelSetRowInfo(index, rw, first, last, rowXf, height, (byte) (grbit & 7), (grbit & 0x10) != 0, (grbit & 0x20) != 0, (grbit & 0x40) != 0, (grbit & 0x80) != 0);
                        }
                        break;
                    case BiffRec.COLINFO:
                        if (!dataOnly)
                        {
                            short first = r.ReadInt16(), last = r.ReadInt16();
                            int width = r.ReadUInt16();
                            short colXf = r.ReadInt16();
                            int grbit = r.ReadUInt16();
                            // Bit 0 and bit 0x1000 go as flags and bits 8 to 10 as a byte.
                            reader.ExcelSetColInfo(index, first, last, colXf, width, (grbit & 1) != 0, (byte) ((grbit >> 8) & 7), (grbit & 0x1000) != 0, false);
                        }
                        break;
                    case BiffRec.DEFCOLWIDTH:
                        // Eight characters give 8 * 7 + 5 = 61.
                        reader.ExcelSetDefColWidth(index, (short) (r.ReadInt16() * 7 + 5)); // DEFCOLWIDTH counts characters; the adapter takes pixels (a digit 7 px, 5 px of padding, as ExcelXMLFile reckons them)
                        break;
                    case BiffRec.DEFAULTROWHEIGHT:
                        // The first word is skipped; the height is the second.
                        r.ReadInt16();
                        reader.ExcelSetDefaultRowHeight(index, r.ReadInt16());
                        break;
                    case BiffRec.MERGECELLS:
                        // Each range is four words, read in order as first row, last row, first
                        // column, last column.
                        for (int count = r.ReadUInt16(), j = 0; j < count; j++)
                        {
                            reader.ExcelSetMergeCells(index, r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16());
                        }
                        break;
                    case BiffRec.WINDOW2:
                        Window2Record window = new Window2Record(rec.Data.Length);
                        window.Read(r);
                        // Window2Record names the bits of MS-XLS 2.4.346 in another order: Gridline = fDspFmla, Row = fDspGrid,
                        // PageBreak = fDspRwCol, Frozen = fFrozen, DisplayZeros = fDspZeros, IsArabic = fDefaultHdr, GridlineColor = fRightToLeft.
                        frozen = window.Frozen;
                        reader.ExcelSetDisplayElements(index, window.Gridline, window.DisplayZeros, window.Row, window.PageBreak, window.GridlineColor);
                        reader.ExcelSetTopLeft(index, (ushort) window.TopRow, (ushort) window.LeftColumn);
                        // Going by the mapping above, the gridline colour is set only when
                        // IsArabic is false.
                        if (!window.IsArabic)
                        {
                            reader.ExcelSetRowColGridColor(index, Biff8Palette.GetColor(window.GridlineColorIndex, 255, palette));
                        }
                        break;
                    case BiffRec.PANE:
                        // The frozen flag comes from the WINDOW2 read earlier in this sheet; false
                        // if none came first.
                        reader.ExcelSetPane(index, r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt16(), r.ReadByte(), frozen);
                        break;
                    case BiffRec.SELECTION:
                        ReadSelection(index, r);
                        break;
                    case BiffRec.SCL:
                        int numerator = r.ReadUInt16(), denominator = r.ReadUInt16();
                        // 3 over 4 gives a zoom of 0.75; a denominator of 0 gives 1.
                        reader.ExcelSetZoom(index, denominator == 0 ? 1f : (float) numerator / denominator);
                        break;
                    case BiffRec.LEFTMARGIN:
                        reader.ExcelSetLeftMargin(index, r.ReadDouble());
                        break;
                    case BiffRec.RIGHTMARGIN:
                        reader.ExcelSetRightMargin(index, r.ReadDouble());
                        break;
                    case BiffRec.TOPMARGIN:
                        reader.ExcelSetTopMargin(index, r.ReadDouble());
                        break;
                    case BiffRec.BOTTOMMARGIN:
                        reader.ExcelSetBottomMargin(index, r.ReadDouble());
                        break;
                    case BiffRec.HCENTER:
                        // Only a stored value of 1 means true, in this and the next three flag
                        // records.
                        reader.ExcelSetHCenter(index, r.ReadInt16() == 1);
                        break;
                    case BiffRec.VCENTER:
                        reader.ExcelSetVCenter(index, r.ReadInt16() == 1);
                        break;
                    case BiffRec.PRINTHEADERS:
                        reader.ExcelSetPrintHeaders(index, r.ReadInt16() == 1);
                        break;
                    case BiffRec.PRINTGRIDLINES:
                        reader.ExcelSetPrintGridlines(index, r.ReadInt16() == 1);
                        break;
                    case BiffRec.SETUP:
                        if (!dataOnly)
                        {
                            Setup setup = new Setup();
                            setup.Read(r);
                            reader.ExcelSetPageSetup(index, setup.paperSize, setup.scale, setup.pageStart, setup.fitWidth, setup.fitHeight, setup.leftToRight, setup.isPortrait, setup.noPls, setup.noColor, setup.draft, setup.notes, setup.noOrient, setup.usePage, setup.endNote, setup.iRes, setup.iVRes, setup.numHdr, setup.numFtr, setup.copies, false);
                        }
                        break;
                    case BiffRec.HEADER:
                    case BiffRec.FOOTER:
                        // An empty body carries no text and is not reported.
                        if (rec.Data.Length > 0)
                        {
                            XLUnicodeString text = new XLUnicodeString();
                            text.Read(r);
                            if (rec.Type == BiffRec.HEADER)
                            {
                                reader.ExcelSetHeader(index, text.Text);
                            }
                            else
                            {
                                reader.ExcelSetFooter(index, text.Text);
                            }
                        }
                        break;
                    case BiffRec.HORIZONTALPAGEBREAKS:
                    case BiffRec.VERTICALPAGEBREAKS:
                        // Each break is a row or column index followed by four skipped bytes.
                        int[] breaks = new int[r.ReadUInt16()];
                        for (int j = 0; j < breaks.Length; j++)
                        {
                            breaks[j] = r.ReadUInt16();
                            r.ReadInt32();
                        }
                        if (rec.Type == BiffRec.HORIZONTALPAGEBREAKS)
                        {
                            reader.ExcelSetRowPageBreaks(index, breaks);
                        }
                        else
                        {
                            reader.ExcelSetColumnPageBreaks(index, breaks);
                        }
                        break;
                    case BiffRec.PROTECT:
                        reader.ExcelSetProtect(index, r.ReadInt16() == 1);
                        break;
                    case BiffRec.PASSWORD:
                        reader.ExcelSetPassword(true, r.ReadUInt16());
                        break;
                    case BiffRec.OBJ:
                        r.ReadBytes(6);   // FtCmo: ft, cb, ot, then id
                        // Only the id is kept, for the TXO and NOTE records that follow.
                        objId = r.ReadUInt16();
                        break;
                    case BiffRec.TXO:
                        // Ten bytes are skipped to reach the text's character count.
                        r.ReadBytes(10);
                        int cch = r.ReadUInt16();
                        // The text is in the CONTINUE records after the TXO; their first byte is
                        // the flag, so reading starts at offset 1 with the flag taken from
                        // parts[0][0].
                        if (objId >= 0 && i + 1 < records.Count && records[i + 1].Type == BiffRec.CONTINUE)
                        {
                            List<byte[]> parts = WithContinue(i + 1);
                            Segments s = new Segments(parts, 1);
                            // A count of zero stores an empty text.
                            notes[objId] = cch == 0 ? string.Empty : s.Chars(cch, (parts[0][0] & 1) != 0);
                        }
                        break;
                    case BiffRec.NOTE:
                        int noteRow = r.ReadUInt16(), noteCol = r.ReadUInt16(), noteFlags = r.ReadUInt16(), id = r.ReadUInt16();
                        string note;
                        // A NOTE whose object had no stored text is not reported.
                        if (notes.TryGetValue(id, out note))
                        {
                            // Bit 1 of the flags (value 2) is passed as a bool.
                            reader.ExcelSetCellNote(index, noteRow, noteCol, (noteFlags & 2) != 0, note);
                        }
                        break;
                }
            }
        }

        private void ReadSelection(short index, BinaryReader r)
        {
            // The pane byte, the active row and column, a skipped word, then the count of ranges.
            byte pane = r.ReadByte();
            int rowActive = r.ReadUInt16(), colActive = r.ReadUInt16();
            r.ReadUInt16();
            int count = r.ReadUInt16();
            ArrayList rowFirst = new ArrayList(), rowLast = new ArrayList(), colFirst = new ArrayList(), colLast = new ArrayList();
            for (int j = 0; j < count; j++)
            {
                // Each range has its rows as words and its columns as single bytes.
                rowFirst.Add((int) r.ReadUInt16());
                rowLast.Add((int) r.ReadUInt16());
                colFirst.Add((int) r.ReadByte());
                colLast.Add((int) r.ReadByte());
            }
            reader.ExcelSetSelection(index, pane, rowActive, colActive, count, rowFirst, rowLast, colFirst, colLast);
        }

        /// <summary>RkNumber (MS-XLS 2.5.218): fX100 (bit 0), fInt (bit 1), then 30 bits of an int or of a double's high part.</summary>
        private static double Rk(uint rk)
        {
            // Bit 1 set: 0x196 >> 2 = 101; bit 1 clear: 0x3FF00000 fills the top of a double,
            // giving 1.0. The signed shift keeps negative integers; bit 0 then divides by 100, so
            // 0x197 gives 1.01.
            double value = (rk & 2) != 0 ? (double) ((int) rk >> 2) : BitConverter.Int64BitsToDouble((long) (rk & 0xFFFFFFFC) << 32);
            return (rk & 1) != 0 ? value / 100 : value;
        }

        /// <summary>A one-cell record: Cell (rw, col, ixfe), then a double (NUMBER), RK, isst (LABELSST), bBoolErr and fError (BOOLERR) or nothing (BLANK).</summary>
        private void Cell(short index, BiffRec type, byte[] data, bool dataOnly)
        {
            BinaryReader r = R(data);
            Cell cell = new Cell();
            cell.Read(r);
            object value = null;
            switch (type)
            {
                case BiffRec.NUMBER:
                    value = r.ReadDouble();
                    break;
                case RK:
                    value = Rk(r.ReadUInt32());
                    break;
                case BiffRec.LABELSST:
                    // The isst is read as 32 bits and indexes the shared-string list.
                    value = sst[r.ReadInt32()];
                    break;
                case BiffRec.BOOLERR:
                    byte b = r.ReadByte();
                    // A zero second byte makes the first a boolean; otherwise the first byte is an
                    // error code.
                    value = r.ReadByte() == 0 ? (object) (b != 0) : Error(b);
                    break;
            }
            SetCell(index, cell.rw, cell.col, data[4] | (data[5] << 8), dataOnly, value);
        }

        private void SetCell(short index, int row, int col, int ixf, bool dataOnly, object value)
        {
            // The format is reported even for a blank cell, with the value's type or null.
            if (!dataOnly)
            {
                reader.ExcelSetCellFormat(index, row, col, ixf, value == null ? null : value.GetType());
            }
            if (value != null)
            {
                reader.ExcelSetCellValue(index, row, col, value);
            }
        }

        /// <summary>The cell value of an error code: the reader's own (IExcelBiffRead3) or the error's text.</summary>
        private object Error(byte code)
        {
            IExcelBiffRead3 reader3 = reader as IExcelBiffRead3;
            // Falls back to ErrorText when the sink does not implement IExcelBiffRead3.
            return reader3 != null ? reader3.GetErrorValue(code) : ErrorText(code);
        }

        private void ReadFormula(short index, int i, byte[] data, Dictionary<long, Rec> shared, bool dataOnly)
        {
            // Row, column and XF index from the first six bytes of the body.
            int row = data[0] | (data[1] << 8), col = data[2] | (data[3] << 8), ixf = data[4] | (data[5] << 8);
            object value;
            // 0xFFFF in bytes 12 and 13 marks a result that is not a number; byte 6 then gives its
            // kind and byte 8 its value.
            if (data[12] == 0xFF && data[13] == 0xFF)
            {
                switch (data[6])
                {
                    // A string result is not in the FORMULA record but in the STRING record after
                    // it.
                    case 0:
                        value = null;
                        // FORMULA, then SHRFMLA / ARRAY / TABLE, then STRING (MS-XLS 2.1.7.20.5)
                        int next = i + 1 < records.Count && (records[i + 1].Type == SHRFMLA || records[i + 1].Type == ARRAY || records[i + 1].Type == TABLE) ? i + 2 : i + 1;
                        if (next < records.Count && records[next].Type == BiffRec.STRING)
                        {
                            BinaryReader s = R(records[next].Data);
                            XLUnicodeString text = new XLUnicodeString();
                            text.Read(s);
                            value = text.Text;
                        }
                        break;
                    case 1:
                        value = data[8] != 0;
                        break;
                    case 2:
                        value = Error(data[8]);
                        break;
                    // Any other kind of result is given an empty string.
                    default:
                        value = string.Empty;
                        break;
                }
            }
            else
            {
                // Otherwise bytes 6 to 13 hold the result as a double.
                value = BitConverter.ToDouble(data, 6);
            }
            // The value is set before the formula and stays set even when no formula text is
            // reported below.
            SetCell(index, row, col, ixf, dataOnly, value);
            // The token length is in bytes 20 and 21; the tokens start at byte 22.
            int cce = data[20] | (data[21] << 8);
            string formula;
            // A 5-byte formula that begins with an Exp token points to a shared or array formula
            // by its anchor row and column.
            if (cce == 5 && data[22] == (byte) Ptg.Exp)
            {
                // The anchor row in the high half and its column in the low half: row 4, column 2
                // gives 0x40002.
                long key = ((long) (data[23] | (data[24] << 8)) << 16) | (uint) (data[25] | (data[26] << 8));
                // Only the formula right before its SHRFMLA or ARRAY record stores the group;
                // later cells of the group find it in the dictionary.
                if (!shared.ContainsKey(key) && i + 1 < records.Count && (records[i + 1].Type == SHRFMLA || records[i + 1].Type == ARRAY))
                {
                    // SHRFMLA / ARRAY (MS-XLS 2.4.260, 2.4.4): RefU or Ref, reserved, (ARRAY: 4 more), cce, rgce, rgcb.
                    byte[] body = records[i + 1].Data;
                    // SHRFMLA has 8 header bytes before its cce and ARRAY has 12; the copy starts
                    // at the cce.
                    int at = records[i + 1].Type == SHRFMLA ? 8 : 12;
                    byte[] copy = new byte[body.Length - at];
                    Array.Copy(body, at, copy, 0, copy.Length);
                    shared[key] = new Rec { Type = records[i + 1].Type, Data = copy };
                    int cceShared = copy[0] | (copy[1] << 8);
                    // Rgce is the cce bytes after the two-byte length; rgcb takes every byte after
                    // them.
                    byte[] rgce = new byte[cceShared], rgcb = new byte[copy.Length - 2 - cceShared];
                    Array.Copy(copy, 2, rgce, 0, rgce.Length);
                    Array.Copy(copy, 2 + cceShared, rgcb, 0, rgcb.Length);
                    // The range rows are words at bytes 0 to 3; the columns are single bytes at 4
                    // and 5.
                    int rowFirst = body[0] | (body[1] << 8), rowLast = body[2] | (body[3] << 8);
                    if (records[i + 1].Type == SHRFMLA)
                    {
                        reader.ExcelSetSharedFormula(index, rowFirst, rowLast, body[4], body[5], rgce, rgcb);
                    }
                    else
                    {
                        reader.ExcelSetArrayFormula(index, rowFirst, rowLast, body[4], body[5], rgce, rgcb);
                    }
                }
                Rec tokens;
                // With no stored group (a TABLE, or an anchor never met) the cell keeps its value
                // and gets no formula.
                if (!shared.TryGetValue(key, out tokens))
                {
                    return;
                }
                // a shared formula's references are relative to the cell (RgceLocRel), an array formula's are not
                formula = Formula(tokens.Data, 2, tokens.Data[0] | (tokens.Data[1] << 8), row, col, tokens.Type == SHRFMLA);
            }
            else
            {
                // An ordinary formula's tokens are converted relative to this cell's row and
                // column.
                formula = Formula(data, 22, cce, row, col, false);
            }
            // A null from Formula leaves the cell with its value only.
            if (formula != null)
            {
                reader.ExcelSetCellFormula(index, row, col, formula);
            }
        }
    }
}
