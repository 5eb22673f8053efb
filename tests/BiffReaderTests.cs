/*
 * Tests the BIFF8 reader, and the stub's OpenExcelEx that loads a workbook into a control, against
 * workbooks in the data folder and against streams that the tests build record by record. A
 * Recorder proxy takes the place of the reader's callback interface and turns every call into a
 * string such as "ExcelSetCellValue(0, 1, 0, hello)", so assertions look calls up by their exact
 * text. In those strings the sheet, row and column are zero-based, while the SpreadDll calls take
 * a 1-based column and then a row. Hand-built streams patch or precompute the BOUNDSHEET offset so
 * that it points at the sheet's BOF record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using FarPoint.Com.Excel;
using FarPoint.Excel;
using Xunit;

// Biff8Reader (the BIFF8 reader) over files LibreOffice wrote (reader.xls is data/reader.fods converted to "MS Excel 97").
public class BiffReaderTests
{
    // An IExcelBiffRead that records each call as "Name(arg, arg, ...)" and answers true.
    class Recorder : RealProxy
    {
        /// <summary>
        /// Every call in order, formatted by Text; assertions compare whole strings, so the
        /// formatting here fixes the expected text.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// The ExcelSetXF arguments in call order, so an XF index from a later ExcelSetCellFormat
        /// call can pick its object here, as long as the reader reports each XF once and in index
        /// order.
        /// </summary>
        public readonly List<IExcelXF> Xfs = new List<IExcelXF>();
        public Recorder() : base(typeof(IExcelBiffRead)) { }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage) msg;
            if (call.MethodName == "ExcelSetXF")
                Xfs.Add((IExcelXF) call.Args[0]);
            Calls.Add(call.MethodName + "(" + string.Join(", ", call.Args.Select(Text)) + ")");
            Type type = ((System.Reflection.MethodInfo) call.MethodBase).ReturnType;
            // Bool-returning callbacks answer true, so the reader takes every callback as
            // successful and goes on; all other calls get null as their return value.
            return new ReturnMessage(type == typeof(bool) ? (object) true : null, null, 0, call.LogicalCallContext, call);
        }

        static string Text(object arg)
        {
            // Strings are IEnumerable too, so they are tested first to keep them whole. Any other
            // sequence prints its items in brackets, separated by spaces and nested, so an int[]
            // {0} gives "[0]". InvariantCulture keeps 1.5 from printing as "1,5" under a comma
            // locale.
            IEnumerable list = arg as IEnumerable;
            if (arg is string || list == null)
                return Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture);
            return "[" + string.Join(" ", list.Cast<object>().Select(Text)) + "]";
        }

        /// <summary>
        /// The transparent proxy implements IExcelBiffRead, and each call on it comes back through
        /// Invoke.
        /// </summary>
        public IExcelBiffRead Reader { get { return (IExcelBiffRead) GetTransparentProxy(); } }
        public bool Has(string call) { return Calls.Contains(call); }
    }

    static Stream Workbook(string file)
    {
        // The .xls files are OLE compound files, and Biff8Reader takes the Workbook stream inside
        // them, which holds the BIFF records.
        CompoundFile storage = new CompoundFile(null);
        using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file)))
            Assert.True(storage.Read(stream));
        return storage.GetStream(WorkbookStreamNames.Workbook);
    }

    static string Cell(IntPtr hWnd, int col, int row, bool formula)
    {
        // The SpreadDll calls write into this buffer, so it needs room for the longest text
        // checked; 256 characters covers the formulas here.
        StringBuilder text = new StringBuilder(256);
        if (formula)
            SpreadDll.SSGetExcelFormula(hWnd, col, row, text);
        else
            SpreadDll.SSGetValue(hWnd, col, row, text);
        return text.ToString();
    }

    [Fact]
    public void PriraLioStubOpensAnXlsIntoTheControlAndAnRc4OneWithItsPasswordOnly()
    {
        // OpenExcelEx takes an unmanaged FPCONTROL, so one is built in HGlobal memory holding the
        // handle 0x7101, and the SpreadDll calls below reach the loaded sheets through the same
        // handle.
        IntPtr hWnd = new IntPtr(0x7101), fp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL)));
        Marshal.StructureToPtr(new FPCONTROL { hWnd = hWnd }, fp, false);
        string log = Path.GetTempFileName(), data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        try
        {
            var stub = new PriraLioStub();
            // The log file's text is the assertion message, so a failed open shows what the reader
            // logged.
            Assert.True(stub.OpenExcelEx(fp, Path.Combine(data, "reader.xls"), log, -1, -1, null), File.ReadAllText(log));
            Assert.Equal(2, SpreadDll.SSGetSheetCount(hWnd));
            // Sheets, columns and rows are 1-based here: Cell(hWnd, 2, 1) is B1 of Sheet1, which
            // the Recorder test sees as ExcelSetCellFormula(0, 0, 1, ...).
            SpreadDll.SSSetSheet(hWnd, 1);
            Assert.Equal("hello", Cell(hWnd, 1, 2, false));
            // ROUND(2.5,0) is 3, so with A1 = 1.5 and Sheet2!A1 = 2 this formula's cached value is
            // 1.5 + 2 + 3 = 6.5, the value the Recorder test expects.
            Assert.Equal("SUM(A1,Sheet2!A1)+ROUND(2.5,0)", Cell(hWnd, 2, 1, true));
            Assert.Equal("EDATE(A4,1)", Cell(hWnd, 1, 8, true));

            // A wrong password makes OpenExcelEx return false and log the reason; the same file
            // then opens with "pw", which shows the file itself can be read.
            Assert.False(stub.OpenExcelEx(fp, Path.Combine(data, "rc4_pw.xls"), log, -1, -1, "wrong"));
            Assert.Contains("password is incorrect", File.ReadAllText(log));
            Assert.True(stub.OpenExcelEx(fp, Path.Combine(data, "rc4_pw.xls"), log, -1, -1, "pw"), File.ReadAllText(log));
            SpreadDll.SSSetSheet(hWnd, 1);
            Assert.Equal("secret", Cell(hWnd, 1, 1, false));
        }
        finally
        {
            // The temp log and the unmanaged FPCONTROL are released even when an assertion fails.
            File.Delete(log);
            Marshal.FreeHGlobal(fp);
        }
    }

    [Fact]
    public void ReadsAllSheetsCellsFormulasStylesMergesNamesAndNotes()
    {
        Recorder rec = new Recorder();
        Biff8Reader reader = new Biff8Reader(rec.Reader, Workbook("reader.xls"));
        Assert.True(reader.IsBiff8Stream());
        // With no flags set, every sheet is read; the checks below need each call to appear
        // somewhere, not in any order.
        Assert.Equal(BiffReadResult.Done, reader.Read(ExcelOpenFlags.NoFlagsSet));

        Assert.True(rec.Has("ExcelAddSheet(Sheet1, 0)") && rec.Has("ExcelAddSheet(Sheet2, 0)"));
        // Arguments are sheet, row, column and value, so (0, 1, 0) is Sheet1!A2, the cell the
        // first test reads as "hello".
        Assert.True(rec.Has("ExcelSetCellValue(0, 0, 0, 1.5)"));          // RK / NUMBER
        Assert.True(rec.Has("ExcelSetCellValue(0, 1, 0, hello)"));        // LABELSST from the SST
        Assert.True(rec.Has("ExcelSetCellValue(0, 2, 0, True)"));         // BOOLERR
        Assert.True(rec.Has("ExcelSetCellValue(0, 3, 0, 43832)"));        // the date 2020-01-02
        Assert.True(rec.Has("ExcelSetCellValue(1, 0, 0, 2)"));
        // FORMULA: the cached value, then the tokens as text (3-D reference through EXTERNSHEET, iftab names)
        Assert.True(rec.Has("ExcelSetCellValue(0, 0, 1, 6.5)"));
        Assert.True(rec.Has("ExcelSetCellFormula(0, 0, 1, SUM(A1,Sheet2!A1)+ROUND(2.5,0))"));
        Assert.True(rec.Has("ExcelSetCellValue(0, 1, 1, #DIV/0!)") && rec.Has("ExcelSetCellFormula(0, 1, 1, 1/0)"));
        Assert.True(rec.Has("ExcelSetCellValue(0, 2, 1, yes)"));          // STRING after FORMULA
        Assert.True(rec.Has("ExcelSetCellFormula(0, 2, 1, IF(A3,\"yes\",\"no\"))"));
        Assert.True(rec.Has("ExcelSetCellFormula(0, 4, 1, SUM({1,2;3,4}))"));   // array constant
        Assert.True(rec.Has("ExcelSetCellFormula(0, 5, 1, SUM(MyName))") && rec.Has("ExcelSetCellFormula(0, 6, 1, -A7%)"));
        // C5 and C7 share one formula, and each gets its own row in the text, so the shared tokens
        // are shifted per cell.
        Assert.True(rec.Has("ExcelSetCellFormula(0, 4, 2, A5*2)") && rec.Has("ExcelSetCellFormula(0, 6, 2, A7*2)"));   // SHRFMLA
        Assert.True(rec.Has("ExcelSetCellFormula(0, 7, 0, EDATE(A4,1))"));   // an add-in function: its EXTERNNAME, then FuncVar 255
        Assert.True(rec.Has("ExcelSetMergeCells(0, 0, 1, 2, 3)"));
        Assert.True(rec.Has("ExcelSetSelection(0, 3, 0, 0, 1, [0], [0], [0], [0])"));
        Assert.True(rec.Has("ExcelSetCellNote(0, 0, 0, False, a note)"));
        Assert.True(rec.Has("ExcelSetCustomNames(-1, [[MyName Sheet1!$A$1:$A$2]])"));
        Assert.True(rec.Has("ExcelSetColInfo(0, 0, 0, 15, 3924, False, 0, False, False)"));          // 3 cm
        // 1 cm is 1440 / 2.54 = 566.9 twips, which rounds to 567.
        Assert.True(rec.Has("ExcelSetRowInfo(0, 0, 0, 4, 15, 567, 0, False, False, True, False)"));    // 1 cm in twips

        // XF through XFRecordFormat: a fill and a bold font, from the cells' XF indexes
        string format = rec.Calls.First(c => c.StartsWith("ExcelSetCellFormat(0, 0, 0, "));
        // Split(',')[3] is the fourth argument, the XF index, with a leading space that int.Parse
        // skips; it indexes Xfs, which works only because the XFs were reported in order.
        IExcelXF filled = rec.Xfs[int.Parse(format.Split(',')[3])];
        // Colors are compared through ToArgb because Color equality also compares names, and
        // FromArgb gives a color without one.
        Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0).ToArgb(), filled.BackForeColor.ToArgb());
        format = rec.Calls.First(c => c.StartsWith("ExcelSetCellFormat(0, 1, 0, "));
        Assert.True(rec.Xfs[int.Parse(format.Split(',')[3])].Font.Bold);
        // the record cache for a save with DocumentCaching: a block per sheet, the records in the writer's classes
        Assert.Equal(2, reader.GetRecordCache().GetBlocks().Count);
        // The defined name MyName is kept as an Lbl record, and the first sheet's block holds the
        // note's drawing object as an OBJ.
        Assert.Contains(reader.GetRecordCache().GetRecords(), r => r is Lbl && ((Lbl) r).Name.Text == "MyName");
        Assert.Contains(reader.GetRecordCache().GetBlocks()[0].GetRecords(), r => r is OBJ);
    }

    /// <summary>
    /// Writes one BIFF record: a 16-bit type, a 16-bit body length and the body. A string is
    /// written as a 16-bit character count, a zero flag byte for 8-bit characters and its ASCII
    /// bytes; a uint as four bytes; a byte array as it is; anything else as two bytes through
    /// Convert.ToInt16, which throws above 32767. A record takes 4 bytes plus its body, so the BOF
    /// with eight shorts takes 20.
    /// </summary>
    static void Record(BinaryWriter w, int type, params object[] fields)
    {
        MemoryStream body = new MemoryStream();
        BinaryWriter b = new BinaryWriter(body);
        foreach (object f in fields)
            if (f is string) { b.Write((short) ((string) f).Length); b.Write((byte) 0); b.Write(System.Text.Encoding.ASCII.GetBytes((string) f)); }
            else if (f is uint) b.Write((uint) f);
            else if (f is byte[]) b.Write((byte[]) f);
            else b.Write(Convert.ToInt16(f));
        w.Write((short) type);
        w.Write((short) body.Length);
        w.Write(body.ToArray());
    }

    [Fact]
    public void HandWrittenRecordsSstContinuedFrozenPaneLabelAndRk()
    {
        // globals: BOF, BOUNDSHEET (the sheet "Sheet 1" at 69), SST with a string going on in a CONTINUE, EOF
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        // BOF type 5 marks the globals substream; the sheet's BOF further down uses 0x10.
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        // The shorts 0 and 7 each pack two byte fields, little-endian, so 7 gives cch 7 and
        // fHighByte 0.
        Record(w, 0x85, 69u, 0, 7, System.Text.Encoding.ASCII.GetBytes("Sheet 1"));   // hsState, dt; cch, fHighByte
        // cstTotal and cstUnique are 1; the string announces 4 characters, but only "ab" is in
        // this record.
        Record(w, 0xFC, 1u, 1u, new byte[] { 4, 0, 0, (byte) 'a', (byte) 'b' });      // cch 4, 8-bit "ab"
        Record(w, 0x3C, new byte[] { 1, (byte) 'c', 0, (byte) 'd', 0 });              // a new fHighByte: UTF-16 "cd"
        Record(w, 0x0A);
        // 20 (BOF) + 19 (BOUNDSHEET) + 17 (SST) + 9 (CONTINUE) + 4 (EOF) = 69, so the offset 69
        // written into BOUNDSHEET lands on the sheet's BOF.
        Assert.Equal(69, stream.Length);
        // the sheet: BOF, WINDOW2 (frozen), PANE, LABEL, LABELSST, RK (an integer / 100), EOF
        Record(w, 0x809, 0x600, 0x10, 0, 0, 0, 0, 0, 0);
        // Flags 0x02 and 0x04 show gridlines and headings, and 0x08 freezes the panes; rwTop 2 and
        // colLeft 1 come back as ExcelSetTopLeft(0, 2, 1).
        Record(w, 0x23E, 0x06 | 0x08, 2, 1, 64, 0, 0, 0, 0, 0);
        // The PANE fields 1, 2, 2, 1 and 0 come back in this order in ExcelSetPane, followed by
        // True because WINDOW2 froze the panes.
        Record(w, 0x41, 1, 2, 2, 1, 0);
        Record(w, 0x204, 1, 2, 15, "text");
        // LABELSST puts string 0, the "abcd" joined from the SST and its CONTINUE, into A4.
        Record(w, 0xFD, 3, 0, 15, 0u);
        // RK bit 0 divides by 100, and bit 1 marks an integer in the upper 30 bits: 123 / 100 =
        // 1.23.
        Record(w, 0x27E, 4, 0, 15, (123u << 2) | 3);
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        Assert.True(rec.Has("ExcelAddSheet(Sheet 1, 0)"));
        Assert.True(rec.Has("ExcelSetPane(0, 1, 2, 2, 1, 0, True)") && rec.Has("ExcelSetTopLeft(0, 2, 1)"));
        Assert.True(rec.Has("ExcelSetDisplayElements(0, False, False, True, True, False)"));
        Assert.True(rec.Has("ExcelSetCellValue(0, 1, 2, text)"));
        Assert.True(rec.Has("ExcelSetCellValue(0, 3, 0, abcd)"));
        Assert.True(rec.Has("ExcelSetCellValue(0, 4, 0, 1.23)"));
    }

    [Fact]
    public void ANoteKeepsItsTextWhenAnObjectAfterItIsNotReadWhole()
    {
        // globals: BOF, BOUNDSHEET "S" at 37, EOF
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        Record(w, 0x85, 37u, 0, 1, new byte[] { (byte) 'S' });
        Record(w, 0x0A);
        // 20 (BOF) + 13 (BOUNDSHEET with a one-character name) + 4 (EOF) = 37, the offset written
        // into BOUNDSHEET.
        Assert.Equal(37, stream.Length);
        // the sheet: a note's OBJ (id 1: FtCmo, FtNts, end), its TXO and text "n"; a radio button's OBJ (id 2) as
        // LibreOffice writes it, without the FtRbo the OBJ class looks for, with its TXO and text "R1"; the NOTE of A1
        byte[] cmo = { 0x15, 0, 0x12, 0 };
        // FtCmo (cb 0x12 = 18) holds the type, id 1, flags and 12 reserved bytes; 0x0D with cb
        // 0x16 = 22 is the FtNts, and the zero uint ends the subrecords.
        Record(w, 0x5D, cmo, 0x19, 1, 0x11, new byte[12], 0x0D, 0x16, new byte[22], 0u);
        // The TXO announces 1 text character and 16 bytes of formatting runs, which follow in the
        // two CONTINUE records.
        Record(w, 0x1B6, 0x12, 0, 0, 0, 0, 1, 16, 0, 0, 0);
        Record(w, 0x3C, new byte[] { 0, (byte) 'n' });
        Record(w, 0x3C, new byte[16]);
        Record(w, 0x5D, cmo, 0x0C, 2, 0x11, new byte[12], 0x0A, 0x0C, new byte[12], 0x0A, 0x08, new byte[8], 0u);
        Record(w, 0x1B6, 0x12, 0, 0, 0, 0, 2, 16, 0, 0, 0);
        Record(w, 0x3C, new byte[] { 0, (byte) 'R', (byte) '1' });
        Record(w, 0x3C, new byte[16]);
        // The NOTE of A1 comes after both objects and names object id 1, so its text "n" has to
        // survive the reading of object 2; "x" is the author.
        Record(w, 0x1C, 0, 0, 0, 1, "x");
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        Assert.True(rec.Has("ExcelSetCellNote(0, 0, 0, False, n)"), string.Join("\n", rec.Calls));
    }

    [Fact]
    public void AnExternalReferenceNamesItsBookByTheDecodedVirtualPath()
    {
        // globals: BOF, BOUNDSHEET "S", SUPBOOK of an external book (encoded path: root, "dir", end of folder, "b.xls"; sheet "S"), EXTERNSHEET, EOF
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        Record(w, 0x85, 0u, 0, 1, new byte[] { (byte) 'S' });
        Record(w, 0x1AE, 1, "\u0001\u0002dir\u0003b.xls", "S");
        Record(w, 0x17, 1, 0, 0, 0);
        Record(w, 0x0A);
        // BOUNDSHEET's offset field starts at byte 24 (the 20-byte BOF plus the 4-byte record
        // header), and it is set to the globals' length once SUPBOOK's size is known.
        stream.Position = 24;
        w.Write((uint) stream.Length);
        stream.Position = stream.Length;
        // the sheet: FORMULA with PtgRef3d (ixti 0, C2 relative)
        Record(w, 0x809, 0x600, 0x10, 0, 0, 0, 0, 0, 0);
        // The PtgRef3d 0x3A holds ixti 0, row 1 and column 2, with 0xC0 in the column's high byte
        // for a relative row and column: row 1 + 1 and column C give C2.
        Record(w, 0x06, 0, 0, 15, new byte[8], 0, 0u, 7, new byte[] { 0x3A, 0, 0, 1, 0, 2, 0xC0 });
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        Assert.True(rec.Has("ExcelSetCellFormula(0, 0, 0, '\\dir\\[b.xls]S'!C2)"), string.Join("\n", rec.Calls));
    }

    [Fact]
    public void ASheetNameStartingWithADigitHasItsQuoteDoubled()
    {
        // globals: BOF, BOUNDSHEET "1'st", SUPBOOK of this workbook, EXTERNSHEET, EOF; the sheet: FORMULA with PtgRef3d to its C2
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        Record(w, 0x85, 0u, 0, 4, System.Text.Encoding.ASCII.GetBytes("1'st"));
        // ctab 1 with the 0x401 marker makes this SUPBOOK the workbook's own, so the reference
        // names only the sheet.
        Record(w, 0x1AE, 1, 0x401);
        Record(w, 0x17, 1, 0, 0, 0);
        Record(w, 0x0A);
        stream.Position = 24;
        w.Write((uint) stream.Length);
        stream.Position = stream.Length;
        Record(w, 0x809, 0x600, 0x10, 0, 0, 0, 0, 0, 0);
        Record(w, 0x06, 0, 0, 15, new byte[8], 0, 0u, 7, new byte[] { 0x3A, 0, 0, 1, 0, 2, 0xC0 });
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        // The name starts with a digit and so is quoted, and the quote inside it is doubled: 1'st
        // becomes '1''st'.
        Assert.True(rec.Has("ExcelSetCellFormula(0, 0, 0, '1''st'!C2)"), string.Join("\n", rec.Calls));
    }

    [Fact]
    public void ASharedFormulasThreeDReferenceIsRelativeToEachCell()
    {
        // globals: BOF, BOUNDSHEET "S", SUPBOOK of this workbook, EXTERNSHEET, EOF
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        Record(w, 0x85, 0u, 0, 1, new byte[] { (byte) 'S' });
        Record(w, 0x1AE, 1, 0x401);
        Record(w, 0x17, 1, 0, 0, 0);
        Record(w, 0x0A);
        stream.Position = 24;
        w.Write((uint) stream.Length);
        stream.Position = stream.Length;
        // the sheet: A1 and A2 are PtgExp to A1, whose SHRFMLA (A1:A2) holds a PtgRef3d with row and column offsets 0
        Record(w, 0x809, 0x600, 0x10, 0, 0, 0, 0, 0, 0);
        // Option flag 8 marks a shared formula; the 5-byte body is a PtgExp pointing at row 0,
        // column 0, the cell whose SHRFMLA holds the tokens.
        Record(w, 0x06, 0, 0, 15, new byte[8], 8, 0u, 5, new byte[] { 0x01, 0, 0, 0, 0 });
        // SHRFMLA covers rows 0 to 1 of column 0; 0x200 packs a reserved byte 0 and a use count of
        // 2, and 7 bytes of tokens follow.
        Record(w, 0x4BC, 0, 1, 0, 0x200, 7, new byte[] { 0x3A, 0, 0, 0, 0, 0, 0xC0 });
        Record(w, 0x06, 1, 0, 15, new byte[8], 8, 0u, 5, new byte[] { 0x01, 0, 0, 0, 0 });
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        // Offsets of 0 mean each cell's own position, so A1 reads S!A1 and A2 reads S!A2.
        Assert.True(rec.Has("ExcelSetCellFormula(0, 0, 0, S!A1)") && rec.Has("ExcelSetCellFormula(0, 1, 0, S!A2)"), string.Join("\n", rec.Calls));
    }

    [Fact]
    public void AWindowWiderThan32767TwipsKeepsItsWidth()
    {
        // globals: BOF, WINDOW1 (40000 x 20000 twips: a maximized window on a wide screen), BOUNDSHEET, EOF; an empty sheet
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        Record(w, 0x809, 0x600, 5, 0, 0, 0, 0, 0, 0);
        // Record's Convert.ToInt16 would reject 40000, so it is written as ushort bytes; read as a
        // signed value it would be -25536 rather than 40000.
        Record(w, 0x3D, 0, 0, BitConverter.GetBytes((ushort) 40000), 20000, 0x38, 0, 0, 1, 600);
        Record(w, 0x85, 0u, 0, 1, new byte[] { (byte) 'S' });
        Record(w, 0x0A);
        // 46 = 20 (BOF) + 22 (WINDOW1 with 18 body bytes) + 4 (BOUNDSHEET header), the position of
        // the offset field.
        stream.Position = 46;
        w.Write((uint) stream.Length);
        stream.Position = stream.Length;
        Record(w, 0x809, 0x600, 0x10, 0, 0, 0, 0, 0, 0);
        Record(w, 0x0A);
        Recorder rec = new Recorder();
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, new MemoryStream(stream.ToArray())).Read(ExcelOpenFlags.NoFlagsSet));
        Assert.True(rec.Has("ExcelSetWindow({X=0,Y=0,Width=40000,Height=20000}, False, False)"), string.Join("\n", rec.Calls));
    }

    [Fact]
    public void ReadsOneSheetOrTheSheetNamesOnly()
    {
        Recorder rec = new Recorder();
        // Read(1, ...) reads only the second sheet, and the calls number it as sheet 0: Sheet2's
        // A1 = 2, which a full read reports as sheet 1, comes here as (0, 0, 0, 2).
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, Workbook("reader.xls")).Read(1, ExcelOpenFlags.NoFlagsSet));
        Assert.Equal(new[] { "ExcelAddSheet(Sheet2, 0)" }, rec.Calls.Where(c => c.StartsWith("ExcelAddSheet")));
        Assert.True(rec.Has("ExcelSetCellValue(0, 0, 0, 2)"));
        Assert.DoesNotContain(rec.Calls, c => c.Contains("hello"));

        rec = new Recorder();
        ArrayList names = new ArrayList();
        // ReadSheetNames fills the list from the BOUNDSHEET records and reports no sheets or
        // cells.
        Assert.Equal(BiffReadResult.Done, new Biff8Reader(rec.Reader, Workbook("reader.xls")).ReadSheetNames(names));
        Assert.Equal(new[] { "Sheet1", "Sheet2" }, names.Cast<string>());
        Assert.DoesNotContain(rec.Calls, c => c.StartsWith("ExcelSetCell") || c.StartsWith("ExcelAddSheet"));
    }

    [Fact]
    public void EncryptedStreamNeedsItsPasswordAndOtherStreamsAreNoBiff()
    {
        // not decrypted (no password): FILEPASS stops the reader
        Assert.Equal(BiffReadResult.PasswordNeeded, new Biff8Reader(new Recorder().Reader, Workbook("rc4_pw.xls")).Read(ExcelOpenFlags.NoFlagsSet));

        // Standard97 builds a plain copy of the RC4 stream: the password is checked against the
        // stream, and the key derived from it is set in RC4 before Check and the copy.
        Stream encrypted = Workbook("rc4_pw.xls");
        Standard97 rc4 = new Standard97(null);
        rc4.CheckPrtPassword("pw", encrypted);
        rc4.RC4 = rc4.GetEncryptKey("pw", 0);
        Assert.True(rc4.Check());
        Stream plain = rc4.Copy2PrintPassword(encrypted, rc4.DecryptWithoutPassword("pw", encrypted));
        Recorder rec = new Recorder();
        Biff8Reader reader = new Biff8Reader(rec.Reader, plain);
        // The plain stream still holds FILEPASS, so the reader reports it and checks the password
        // set here; "wrong" therefore gives WrongPassword below, even though the data are already
        // decrypted.
        reader.SetPassword("pw");
        Assert.Equal(BiffReadResult.Done, reader.Read(ExcelOpenFlags.NoFlagsSet));
        Assert.True(rec.Has("ExcelSetFilePass()"));
        Assert.Contains(rec.Calls, c => c.Contains("secret"));
        reader = new Biff8Reader(rec.Reader, plain);
        reader.SetPassword("wrong");
        Assert.Equal(BiffReadResult.WrongPassword, reader.Read(ExcelOpenFlags.NoFlagsSet));

        // not BIFF, or cut inside a record: IsBiff8Stream() fails (ExcelFileHandler then throws BiffStreamError)
        Assert.False(new Biff8Reader(rec.Reader, new MemoryStream(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 })).IsBiff8Stream());
        byte[] truncated = new byte[100];
        Workbook("reader.xls").Read(truncated, 0, 100);
        Assert.False(new Biff8Reader(rec.Reader, new MemoryStream(truncated)).IsBiff8Stream());
        // IsBiff8Stream only answers false for the cut stream, but Read on the same bytes throws
        // ExcelException.
        Assert.Throws<ExcelException>(() => new Biff8Reader(rec.Reader, new MemoryStream(truncated)).Read(ExcelOpenFlags.NoFlagsSet));
    }
}
