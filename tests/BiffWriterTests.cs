using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using FarPoint.CalcEngine;
using FarPoint.Excel;
using Xunit;

// The BIFF8 writer (BiffWriter): a workbook handed over through IExcelBiffWrite, written as the Workbook stream of a
// compound file (as ExcelFileHandler.SaveBiff does), read back record by record.
public class BiffWriterTests
{
    // Two sheets; on "Data": text, number, bool, date, error, a formula (=A2*2), a blank with a style, a merge,
    // a bold red custom-format style, a column width and a row height; a name "Total" = Data!$A$2:$A$3.
    class Book : IExcelBiffWrite, ISupportedProduct
    {
        static TriCoordCellData Cell(int row, int col, object value, short style = -1, object formula = null)
        {
            return new TriCoordCellData(0, row, col) { Value = value, StyleIndex = style, Formula = formula };
        }
        public string[] Texts;   // more text cells on "Other", below its "Name"
        public SupportedProduct Product { get { return SupportedProduct.SpreadWin; } }
        public bool ExcelGetSheetCount(ref short count) { count = 2; return true; }
        public string ExcelGetSheetInfo(short sheet, ref bool hidden) { return sheet == 0 ? "Data" : "Other"; }
        public bool ExcelGetFormats(ArrayList formats)
        {
            formats.Add(new ExcelXFormat { Font = new Font("Arial", 10f), Locked = true });
            formats.Add(new ExcelXFormat { Font = new Font("Arial", 12f, FontStyle.Bold), ForeColor = Color.FromArgb(200, 10, 10), FormatID = -1, Format = "0.000", BackForeColor = Color.FromArgb(255, 1, 2, 3), Locked = true, Rotation = 255, ReadingOrder = 1 });
            return true;
        }
        public bool ExcelGetCellInfo(short sheet, ArrayList coords, ArrayList values, ArrayList formulas, ArrayList styles)
        {
            if (sheet == 0)
                coords.AddRange(new[] { Cell(0, 0, "Name"), Cell(1, 0, 42.5, 0), Cell(2, 0, true), Cell(3, 0, new DateTime(2020, 1, 2)),
                    Cell(4, 0, CalcError.DivideByZero), Cell(5, 0, 85.0, -1, "A2*2"), Cell(6, 0, null, 0) });
            else
                coords.Add(Cell(0, 0, "Name"));
            for (int i = 0; sheet == 1 && Texts != null && i < Texts.Length; i++)
                coords.Add(Cell(i + 1, 0, Texts[i]));
            return true;
        }
        public ArrayList ExcelGetCellFormula(short sheet, int row, int col, object formula)
        {   // PtgRef A2 (relative), PtgInt 2, PtgMul
            return new ArrayList { new byte[] { 0x24, 1, 0, 0, 0xC0, 0x1E, 2, 0, 0x05 } };
        }
        public bool ExcelIsCalcError(object value, ref short error) { error = 7; return value is CalcError; }
        public bool ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList size, ArrayList hidden, ArrayList style, ArrayList formatted, ArrayList level, ArrayList zero, ArrayList collapsed, bool rows, ref int max)
        {
            if (rows) { index.Add(9); size.Add(300); hidden.Add(true); style.Add((short) -1); }   // a hidden row, handed before row 0
            index.Add(rows ? 0 : 1); size.Add(rows ? 400 : 150); hidden.Add(false); style.Add((short) -1);
            return true;
        }
        public bool ExcelGetAxisInfo(short sheet, ArrayList index, ArrayList size, ArrayList hidden, ArrayList style, ArrayList formatted, bool columns, ref int max) { return false; }
        public bool ExcelGetMergeCells(short sheet, ref int count, ArrayList r1, ArrayList r2, ArrayList c1, ArrayList c2)
        {
            if (sheet == 0) { count = 1; r1.Add(7); r2.Add(7); c1.Add(0); c2.Add(2); }
            return true;
        }
        public bool ExcelGetNames(ArrayList names, ArrayList definitions, ArrayList sheets, bool externNames)
        {
            sheets.Add((short) 0);
            if (names == null) return true;
            names.Add("Total");  // PtgArea3d, XTI 0, rows 1-2, column 0 (absolute)
            definitions.Add(new ArrayList { new byte[] { 0x3B, 0, 0, 1, 0, 2, 0, 0, 0, 0, 0 } });
            return true;
        }
        public bool ExcelGetDefaultRowHeight(short sheet, ref short height) { height = 255; return true; }
        public bool ExcelGetDefColWidth(short sheet, ref short width) { width = 8; return true; }
        public bool ExcelGetTabs(ref bool show, ref int current, ref int first, ref int selected, ref int ratio) { current = 0; selected = 1; ratio = 600; return true; }
        public bool ExcelGetDimensions(short sheet, ref int col, ref int row) { col = 3; row = 8; return true; }
        public bool ExcelGetSelectionList(short sheet, ArrayList list, ref Point active, ref byte pane)
        {
            if (sheet == 0 && pane == 3) list.Add(new Rectangle(1, -1, 1, -1));   // all of column B
            return pane == 3;
        }
        public bool ExcelGetFontInfo(ref bool fromResource) { fromResource = false; return true; }
        public IExcelChartWriter ExcelChartWriter { get { return null; } }
        public void Finish() { }
        public bool ExcelGetLeftMargin(short sheet, ref double margin) { return false; }
        public bool ExcelGetTopMargin(short sheet, ref double margin) { return false; }
        public bool ExcelGetRightMargin(short sheet, ref double margin) { return false; }
        public bool ExcelGetBottomMargin(short sheet, ref double margin) { return false; }
        public bool ExcelGetCalcMode(short sheet, ref short mode) { mode = 1; return true; }
        public bool ExcelGetDelta(short sheet, ref double delta) { delta = 0.001; return true; }
        public bool ExcelGetConditionalFormats(short sheet, ref int[] rows, ref int[] columns, ref ArrayList[] xfs, ref ArrayList[] first, ref ArrayList[] last, ref ArrayList[] ops) { return false; }
        public ArrayList ExcelGetExternSheetInfo(ArrayList sheets) { return null; }
        public bool ExcelGetDisplayElements(short sheet, ref bool formulas, ref bool zeros, ref bool grid, ref bool headers, ref bool rtl) { return true; }
        public bool ExcelGetExternNames(ArrayList names) { return true; }
        public bool ExcelGetFrozen(short sheet, ref int rows, ref int cols, ref int trailingRows, ref int trailingCols) { return true; }
        public bool ExcelGetCalcCount(short sheet, ref short count) { count = 100; return true; }
        public bool ExcelGetIteration(short sheet, ref short iteration) { return true; }
        public bool ExcelGetFooter(short sheet, StringBuilder text) { return false; }
        public bool ExcelGetHeader(short sheet, StringBuilder text) { text.Append("&CHead"); return true; }
        public bool ExcelGetRowPageBreaks(short sheet, ArrayList breaks) { return false; }
        public bool ExcelGetColumnPageBreaks(short sheet, ArrayList breaks) { return false; }
        public bool ExcelGetPrintGridlines(short sheet, ref bool print) { return true; }
        public bool ExcelGetPrintHeaders(short sheet, ref bool print) { return true; }
        public bool ExcelGetHCenter(short sheet, ref bool center) { return true; }
        public bool ExcelGetVCenter(short sheet, ref bool center) { return true; }
        public bool ExcelGetPageSetup(short sheet, ref short paperSize, ref short scale, ref short pageStart, ref short fitWidth, ref short fitHeight, ref bool leftToRight, ref bool portrait, ref bool noPls, ref bool noColor, ref bool draft, ref bool notes, ref bool noOrient, ref bool usePage, ref bool endNotes, ref short res, ref short vertRes, ref double header, ref double footer, ref short copies, ref bool fitToPage) { scale = 100; copies = 1; return true; }
        public bool ExcelGetPrintTitles(short sheet, ref int row, ref int column, ref int rowCount, ref int columnCount) { return true; }
        public bool ExcelGetPane(short sheet, ref int x, ref int y, ref int top, ref int left, ref int pane) { return true; }
        public bool ExcelGetProtect(short sheet, ref bool isProtected) { return true; }
        public bool ExcelGetRefMode(short sheet, ref int mode) { mode = 1; return true; }
        public Color ExcelGetRowColGridColor(short sheet) { return Color.Empty; }
        public bool ExcelGetTopLeft(short sheet, ref int top, ref int left) { return true; }
        public bool ExcelGetWindow(Rectangle rect, ref bool hidden, ref bool iconic) { return true; }
        public bool ExcelGetScroll(ref bool h, ref bool v) { return true; }
        public bool ExcelGetZoom(short sheet, ref float zoom) { return false; }
        public void ExcelHasExternNames() { }
        public void ExcelGetGutters(short sheet, ref int rowLevels, ref int columnLevels) { }
        public void ExcelGetValidationData(int sheet, ArrayList texts, ArrayList rows, ArrayList columns, ArrayList editable) { }
        public ExcelShape[] ExcelGetExcelShape(int sheet) { return null; }
        public ExcelShape[] ExcelGetNoteAsShape(int sheet) { return null; }
        public ExcelShape[] ExcelGetImageCellAsShape(int sheet) { return null; }
        public bool ExcelGetSheetTabColor(short sheet, out Color color) { color = Color.Empty; return false; }
        public List<ExcelChartShape> ExcelGetChartShape(int sheet) { return null; }
        public bool ExcelGetDrawingObjectVisble() { return false; }
        public void AddExportWarningMessage(short sheet, int row, int col, string message, ExcelWarningCode code) { }
    }

    // Writes the book as SaveBiff does and returns the Workbook stream read back from the compound file.
    static byte[] Save(bool encrypt, string path = null, Book book = null)
    {
        MemoryStream workbook = new MemoryStream();
        BiffWriter writer = new BiffWriter(book ?? new Book(), workbook);
        writer.SetHasVbaProject(false);
        writer.SetEncrypt(encrypt);
        Assert.True(writer.Write(ExcelSaveFlags.NoFlagsSet));
        CompoundFile file = new CompoundFile(null);
        Assert.True(file.AddStream(WorkbookStreamNames.Workbook, workbook));
        MemoryStream image = new MemoryStream();
        Assert.True(file.Write(image));
        if (path != null) File.WriteAllBytes(path, image.ToArray());
        CompoundFile copy = new CompoundFile(null);
        image.Position = 0;
        Assert.True(copy.Read(image));
        return ((MemoryStream) copy.GetStream(WorkbookStreamNames.Workbook)).ToArray();
    }

    // (record type, body offset, body length) of each record from an offset up to its substream's EOF.
    static List<Tuple<BiffRec, int, int>> Records(byte[] data, int offset)
    {
        var list = new List<Tuple<BiffRec, int, int>>();
        BiffRec type;
        do
        {
            type = (BiffRec) BitConverter.ToUInt16(data, offset);
            int length = BitConverter.ToUInt16(data, offset + 2);
            list.Add(Tuple.Create(type, offset + 4, length));
            offset += 4 + length;
        } while (type != BiffRec.EOF);
        return list;
    }

    static BinaryReader Body(byte[] data, Tuple<BiffRec, int, int> record)
    {
        return new BinaryReader(new MemoryStream(data, record.Item2, record.Item3));
    }

    [Fact]
    public void WritesTheGlobalsAndEachSheetInRecordOrder()
    {
        byte[] data = Save(false);
        var globals = Records(data, 0);
        Assert.Equal(new[] { BiffRec.BOF, BiffRec.WINDOW1, BiffRec.FONT }, globals.GetRange(0, 3).ConvertAll(r => r.Item1).ToArray());
        Assert.Equal(5, BitConverter.ToUInt16(data, globals[0].Item2 + 2));                   // BOF dt: globals
        Assert.Equal(2, globals.FindAll(r => r.Item1 == BiffRec.FONT).Count);
        Assert.Equal(22, globals.FindAll(r => r.Item1 == BiffRec.XF).Count);                   // 21 fixed + 1 style
        var xf21 = Body(data, globals.FindAll(r => r.Item1 == BiffRec.XF)[21]);
        Assert.Equal(new ushort[] { 1, 164 }, new[] { xf21.ReadUInt16(), xf21.ReadUInt16() }); // font 1, format 164
        xf21.ReadUInt16();
        Assert.Equal(255, xf21.ReadUInt16() >> 8);                                            // trot: stacked
        ushort xf21Flags = xf21.ReadUInt16();
        Assert.Equal(0, xf21Flags & 0x10);                                                   // not fShrinkToFit
        Assert.Equal(1, (xf21Flags >> 6) & 3);                                               // iReadOrder: left to right
        var format = Body(data, globals.Find(r => r.Item1 == BiffRec.NUMBERFORMAT));
        Assert.Equal(164, format.ReadUInt16());
        Assert.Equal("0.000", Encoding.ASCII.GetString(format.ReadBytes(format.ReadUInt16() + 1), 1, 5));
        Assert.Equal(6, globals.FindAll(r => r.Item1 == BiffRec.STYLE).Count);
        Assert.Contains(globals, r => r.Item1 == BiffRec.PALETTE);                           // the fill colour was added

        var sheets = globals.FindAll(r => r.Item1 == BiffRec.BOUNDSHEET).ConvertAll(r => { var s = new BoundSheet8(); s.Read(Body(data, r)); return s; });
        Assert.Equal(new[] { "Data", "Other" }, sheets.ConvertAll(s => s.stName.Text).ToArray());
        var name = new Lbl();
        name.Read(Body(data, globals.Find(r => r.Item1 == BiffRec._NAME)));
        Assert.Equal("Total", name.Name.Text);
        Assert.Equal(0x3B, name.rgce[0]);
        var ext = Body(data, globals.Find(r => r.Item1 == BiffRec.EXTERNSHEET));
        Assert.Equal(new ushort[] { 1, 0, 0, 0 }, new[] { ext.ReadUInt16(), ext.ReadUInt16(), ext.ReadUInt16(), ext.ReadUInt16() });

        var sst = Body(data, globals.Find(r => r.Item1 == BiffRec.SST));
        sst.ReadInt32();
        Assert.Equal(1, sst.ReadInt32());                                                     // "Name", used on both sheets

        var data1 = Records(data, (int) sheets[0].lbPlyPos);
        var types = data1.ConvertAll(r => r.Item1);
        Assert.Equal(16, BitConverter.ToUInt16(data, data1[0].Item2 + 2));                    // BOF dt: worksheet
        Assert.True(types.IndexOf(BiffRec.DEFCOLWIDTH) < types.IndexOf(BiffRec.COLINFO));
        Assert.True(types.IndexOf(BiffRec.DIMENSIONS) < types.IndexOf(BiffRec.ROW));
        Assert.True(types.IndexOf(BiffRec.WINDOW2) < types.IndexOf(BiffRec.MERGECELLS));
        Assert.Equal(new[] { BiffRec.LABELSST, BiffRec.NUMBER, BiffRec.BOOLERR, BiffRec.NUMBER, BiffRec.BOOLERR, BiffRec.FORMULA2, BiffRec.BLANK },
            types.FindAll(t => t == BiffRec.LABELSST || t == BiffRec.NUMBER || t == BiffRec.BOOLERR || t == BiffRec.FORMULA2 || t == BiffRec.BLANK).ToArray());
        var number = Body(data, data1.Find(r => r.Item1 == BiffRec.NUMBER));
        Assert.Equal(new ushort[] { 1, 0, 21 }, new[] { number.ReadUInt16(), number.ReadUInt16(), number.ReadUInt16() });
        Assert.Equal(42.5, number.ReadDouble());
        var formula = Body(data, data1.Find(r => r.Item1 == BiffRec.FORMULA2));
        formula.ReadBytes(6);
        Assert.Equal(85.0, formula.ReadDouble());
        var selection = Body(data, data1.Find(r => r.Item1 == BiffRec.SELECTION));
        selection.ReadBytes(7);
        Assert.Equal(1, selection.ReadUInt16());
        Assert.Equal(new ushort[] { 0, 65535 }, new[] { selection.ReadUInt16(), selection.ReadUInt16() });   // rows 1 to 65536
        Assert.Equal(new byte[] { 1, 1 }, selection.ReadBytes(2));
        var rowNumbers = data1.FindAll(r => r.Item1 == BiffRec.ROW).ConvertAll(r => (int) BitConverter.ToUInt16(data, r.Item2));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 9 }, rowNumbers);                         // ascending, each once
        var merge = Body(data, data1.Find(r => r.Item1 == BiffRec.MERGECELLS));
        Assert.Equal(new ushort[] { 1, 7, 7, 0, 2 }, new[] { merge.ReadUInt16(), merge.ReadUInt16(), merge.ReadUInt16(), merge.ReadUInt16(), merge.ReadUInt16() });
        Assert.Equal(BiffRec.BOF, Records(data, (int) sheets[1].lbPlyPos)[0].Item1);
        Assert.Equal(data.Length, Records(data, (int) sheets[1].lbPlyPos).FindLast(r => true).Item2);
    }

    // The shared strings of the SST record and its CONTINUE records (MS-XLS 2.4.265, 2.5.293): a string split
    // between records goes on after a flag byte that says whether its characters are 8 or 16 bits wide.
    static List<string> SharedStrings(byte[] data)
    {
        var globals = Records(data, 0);
        int first = globals.FindIndex(r => r.Item1 == BiffRec.SST);
        var parts = new List<byte[]>();
        for (int i = first; i == first || globals[i].Item1 == BiffRec.CONTINUE; i++)
            parts.Add(data.Skip(globals[i].Item2).Take(globals[i].Item3).ToArray());
        var strings = new List<string>();
        int part = 0, offset = 8, count = BitConverter.ToInt32(parts[0], 4);
        while (strings.Count < count)
        {
            if (offset == parts[part].Length) { part++; offset = 0; }
            int length = BitConverter.ToUInt16(parts[part], offset);
            bool wide = (parts[part][offset + 2] & 1) == 1;
            offset += 3;
            var text = new StringBuilder();
            while (text.Length < length)
            {
                if (offset == parts[part].Length) { part++; wide = (parts[part][0] & 1) == 1; offset = 1; }
                int n = Math.Min(length - text.Length, (parts[part].Length - offset) / (wide ? 2 : 1));
                Assert.True(n > 0, "a character split between two records");
                text.Append(wide ? Encoding.Unicode.GetString(parts[part], offset, 2 * n) : Encoding.ASCII.GetString(parts[part], offset, n));
                offset += wide ? 2 * n : n;
            }
            strings.Add(text.ToString());
        }
        return strings;
    }

    [Fact]
    public void SplitsLongSharedStringsOverContinueRecords()
    {
        // "Name" and the first text leave 3 bytes in the SST record: too few for the next string's header, which
        // begins the first CONTINUE record; that string of 16-bit characters is longer than a record.
        string[] texts = { new string('a', 8224 - 8 - 7 - 3 - 3), new string('\u3042', 4200), "b\u3044" };
        byte[] data = Save(false, null, new Book { Texts = texts });
        Assert.Equal(new[] { "Name" }.Concat(texts), SharedStrings(data));
    }

    [Fact]
    public void WritesWhereEachEighthSharedStringBeginsInExtsst()
    {
        string[] texts = Enumerable.Range(0, 300).Select(i => i + new string('x', 90 + i % 7)).ToArray();
        byte[] data = Save(false, null, new Book { Texts = texts });
        List<string> strings = SharedStrings(data);
        var extsst = Body(data, Records(data, 0).Find(r => r.Item1 == BiffRec.EXTSST));
        Assert.Equal(8, extsst.ReadUInt16());                                 // dsst: at least 8 strings a bucket
        Assert.Equal(2 + 8 * ((strings.Count + 7) / 8), extsst.BaseStream.Length);
        for (int i = 0; i < strings.Count; i += 8)
        {
            int position = extsst.ReadInt32(), inRecord = extsst.ReadUInt16();
            extsst.ReadUInt16();
            Assert.Equal(strings[i].Length, BitConverter.ToUInt16(data, position));
            var record = (BiffRec) BitConverter.ToUInt16(data, position - inRecord);
            Assert.True(record == BiffRec.SST || record == BiffRec.CONTINUE);
        }
    }

    [Fact]
    public void WritesFilepassAfterTheBofSoThatRc4EncryptsTheStream()
    {
        byte[] plain = Save(true);
        var globals = Records(plain, 0);
        Assert.Equal(BiffRec.FILEPASS, globals[1].Item1);
        Assert.Equal(54, globals[1].Item3);
        // ExcelFileHandler.SaveBiff's encryption, then OpenBiff's decryption
        Standard97 rc4 = new Standard97(null);
        rc4.SetPassword("pw", 0);
        Assert.True(rc4.Check());
        MemoryStream input = new MemoryStream(plain);
        MemoryStream encrypted = rc4.Copy2PrintPassword(input, rc4.Encrypt("pw", input));
        Assert.DoesNotContain("Total", Encoding.ASCII.GetString(encrypted.ToArray()));
        Standard97 reader = new Standard97(null);
        reader.CheckPrtPassword("pw", encrypted);
        reader.RC4 = reader.GetEncryptKey("pw", 0);
        Assert.True(reader.Check());
        byte[] decrypted = reader.Copy2PrintPassword(encrypted, reader.DecryptWithoutPassword("pw", encrypted)).ToArray();
        Assert.Equal(plain.Skip(78), decrypted.Skip(78));
    }

    [Fact]
    public void WritesAgainTheCodeNamesAndEmptyNamesKeptFromTheOpenedFile()
    {
        byte[] codeName = { 6, 0, 0, (byte) 'S', (byte) 'h', (byte) 'e', (byte) 'e', (byte) 't', (byte) '2' };
        var cache = new SubstreamContainer();
        var other = new BoundSheet8();
        other.stName.Text = "Other";
        var kept = new Lbl { fHidden = true, rgce = new byte[0], itab = 0 };
        kept.Name.Text = "_kept";
        kept.cch = (byte) kept.Name.cch;
        cache.GetRecords().AddRange(new IBiff8Structure[] { other, kept, new UndefinedBiff8Structure(9, BiffRec.CODENAME, codeName) });
        var block = new WorkbookBlock();
        block.GetRecords().Add(new UndefinedBiff8Structure(9, BiffRec.CODENAME, codeName));
        cache.GetBlocks().Add(block);                                  // the block of the sheet named "Other"
        cache.SetItems(new List<SubstreamKind> { SubstreamKind.Worksheet });
        MemoryStream workbook = new MemoryStream();
        BiffWriter writer = new BiffWriter(new Book(), workbook);
        writer.SetHasVbaProject(true);
        writer.SetCache(cache);
        Assert.True(writer.Write(ExcelSaveFlags.NoFlagsSet));
        byte[] data = workbook.ToArray();
        var globals = Records(data, 0);
        Assert.Equal(BiffRec.CODENAME, globals[1].Item1);
        var names = globals.FindAll(r => r.Item1 == BiffRec._NAME).ConvertAll(r => { var l = new Lbl(); l.Read(Body(data, r)); return l; });
        Assert.Equal(new[] { "Total", "_kept" }, names.ConvertAll(l => l.Name.Text).ToArray());
        Assert.True(names[1].fHidden);
        var bound = globals.FindAll(r => r.Item1 == BiffRec.BOUNDSHEET).ConvertAll(r => { var b = new BoundSheet8(); b.Read(Body(data, r)); return (int) b.lbPlyPos; });
        Assert.DoesNotContain(Records(data, bound[0]), r => r.Item1 == BiffRec.CODENAME);
        Assert.Contains(Records(data, bound[1]), r => r.Item1 == BiffRec.CODENAME);
    }

    [Fact]
    public void LibreOfficeReadsTheValues()
    {
        if (!File.Exists("/usr/bin/soffice"))
            return;
        string dir = Path.Combine(Path.GetTempPath(), "gv-lo");
        Directory.CreateDirectory(dir);
        string xls = Path.Combine(dir, "book.xls");
        Save(false, xls);
        var run = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("soffice",
            "--headless -env:UserInstallation=file://" + dir + "/profile --convert-to csv --outdir " + dir + " " + xls) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        run.StandardOutput.ReadToEnd();
        Assert.True(run.WaitForExit(60000));
        Assert.Equal(new[] { "Name", "42.5", "1", "43832", "#DIV/0!", "85" }, File.ReadAllLines(Path.Combine(dir, "book.csv")));
    }

    [Theory]
    [InlineData("abcdefghij", 0xFEF1)]   // MS-XLS 2.2.9 / MS-OFFCRYPTO's example
    [InlineData("", 0)]
    public void HashesAPasswordAsMsXlsSays(string password, int hash)
    {
        Assert.Equal(hash, BitConverter.ToUInt16(Biff8Palette.PasswordVerifier(Encoding.ASCII.GetBytes(password)), 0));
    }
}
