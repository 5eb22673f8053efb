/*
 * Tests the xlsx writer by running ExcelXMLFile.Write against a RealProxy that plays the source
 * workbook behind IExcelWrite, then opening the zip it produced and checking the SpreadsheetML
 * parts. TwoSheets builds a table of answers, and single tests change it by replacing entries
 * before writing. Write gathers a fixed list of part names into XDocuments and leaves out any part
 * that is absent. Further tests read the written stream back through the same proxy posing as
 * IExcelRead, carry a theme over from a cached package, and save one SpreadDll control to a file,
 * open it in a second control and convert it with a command-line office program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using FarPoint.Excel.EntityClassLibrary.Package;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using FarPoint.Com.Excel;
using FarPoint.Excel;
using GrapeCity.Office.Package;
using Xunit;

public class XlsxWriterTests
{
    /// <summary>
    /// Namespace of the SpreadsheetML main schema; every element lookup in the sheet, workbook,
    /// styles, strings and comments parts below is qualified with it.
    /// </summary>
    static readonly XNamespace Sml = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    /// <summary>A workbook behind IExcelWrite (or IExcelRead): each call logged and answered from a table by method name (ref arguments by position).</summary>
    class Workbook : RealProxy
    {
        /// <summary>
        /// Answers are keyed either by method name or by "name/argument count". The longer key is
        /// tried first, so overloads such as the 11-argument ExcelGetAxisInfo can be told apart. An
        /// answer sets ref and out parameters by writing into the array it is given.
        /// </summary>
        public readonly Dictionary<string, Func<object[], object>> Calls = new Dictionary<string, Func<object[], object>>();
        /// <summary>
        /// Every call in order. The stored array is the same one the answer wrote into, so ref
        /// values an answer set also show in the log.
        /// </summary>
        public readonly List<KeyValuePair<string, object[]>> Log = new List<KeyValuePair<string, object[]>>();

        /// <summary>
        /// Defaults to recording a write; pass typeof(IExcelRead) to record the setter calls of a
        /// read instead.
        /// </summary>
        public Workbook(Type type = null) : base(type ?? typeof(IExcelWrite)) { }

        public object[][] Of(string name) { return Log.Where(c => c.Key == name).Select(c => c.Value).ToArray(); }

        public IExcelWrite Writer { get { return (IExcelWrite) GetTransparentProxy(); } }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            var args = call.Args;
            var method = (System.Reflection.MethodInfo) call.MethodBase;
            Log.Add(new KeyValuePair<string, object[]>(method.Name, args));
            Func<object[], object> answer;
            // With no answer, a bool method returns true so the code under test carries on, any
            // other value type returns its default, and a reference type returns null.
            object result = Calls.TryGetValue(method.Name + "/" + args.Length, out answer) || Calls.TryGetValue(method.Name, out answer) ? answer(args)
                : method.ReturnType == typeof(bool) ? (object) true : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            // Passing args back as the out arguments is what returns values an answer wrote into
            // them to the caller's ref and out parameters.
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// Builds a source workbook with sheet 0 "Data" and a hidden sheet 1 "Hidden". Format 1 is
    /// bold. Sheet 0 holds four cells, a merge, one column width, a frozen row, protection, a grid
    /// colour and a note, and the workbook holds one defined name. Tests replace single entries of
    /// this table to vary one feature.
    /// </summary>
    static Workbook TwoSheets()
    {
        var book = new Workbook();
        var bold = new ExcelXFormat { Font = new Font("Arial", 10, FontStyle.Bold) };
        book.Calls["ExcelGetFormats"] = a => { ((ArrayList) a[0]).Add(new ExcelXFormat { Font = new Font("Arial", 10) }); ((ArrayList) a[0]).Add(bold); return true; };
        book.Calls["ExcelIsCalcError"] = book.Calls["ExcelGetRightToLeft"] = a => false;
        book.Calls["ExcelGetSheetCount"] = a => { a[0] = (short) 2; return true; };
        // Returns the sheet name and sets the flag in a[1] for sheet 1 only; the tests expect only
        // that sheet to be written with state="hidden".
        book.Calls["ExcelGetSheetInfo"] = a => { a[1] = (short) a[0] == 1; return (short) a[0] == 0 ? "Data" : "Hidden"; };
        book.Calls["ExcelGetAxisInfo/11"] = a =>
        {
            // Only sheet 0, and only when a[9] is false, gets an entry: index 0 with size 140 and
            // further fields false and -1. The sheet part must show it as one col of width 20, and
            // reading it back must give 140 again.
            if ((short) a[0] == 0 && !(bool) a[9])
            {
                ((ArrayList) a[1]).Add(0); ((ArrayList) a[2]).Add(140); ((ArrayList) a[3]).Add(false); ((ArrayList) a[4]).Add((short) -1);
            }
            return true;
        };
        // Default column width 64 and default row height 15.0 are returned through the ref
        // parameter a[1].
        book.Calls["ExcelGetDefColWidthXML"] = a => { a[1] = (short) 64; return true; };
        book.Calls["ExcelGetDefaultRowHeight/2"] = a => { a[1] = 15.0; return true; };
        book.Calls["ExcelGetCellInfo"] = a =>
        {
            if ((short) a[0] != 0)
                return true;
            object[][] cells = { new object[] { 0, 0, 1.5, null, (short) -1 }, new object[] { 0, 1, "te\u0001xt", null, (short) 0 },
                                 new object[] { 0, 2, 3.0, "=A1*2", (short) -1 }, new object[] { 1, 0, true, null, (short) -1 } };
            foreach (var c in cells)
            {
                ((ArrayList) a[1]).Add(new TriCoord(0, (int) c[0], (int) c[1])); ((ArrayList) a[2]).Add(c[2]); ((ArrayList) a[3]).Add(c[3]); ((ArrayList) a[4]).Add(c[4]);
            }
            return true;
        };
        book.Calls["ExcelGetCellFormulaString"] = a => (string) a[0];
        book.Calls["ExcelGetMergeCells"] = a =>
        {
            // One merge on sheet 0, with 2, 3, 0, 1 put into argument lists 2 to 5; the sheet part
            // must show it as A3:B4.
            if ((short) a[0] == 0) { ((ArrayList) a[2]).Add(2); ((ArrayList) a[3]).Add(3); ((ArrayList) a[4]).Add(0); ((ArrayList) a[5]).Add(1); }
            return true;
        };
        // A blue grid colour, protection and one frozen row for sheet 0, and a top-left value of 5
        // for sheet 1. Both round-trip in WrittenWorkbookReadsBack.
        book.Calls["ExcelGetRowColGridColor"] = a => (short) a[0] == 0 ? Color.Blue : Color.Empty;
        book.Calls["ExcelGetProtect"] = a => { a[1] = (short) a[0] == 0; return true; };
        book.Calls["ExcelGetTopLeft"] = a => { a[1] = (short) a[0] == 1 ? 5 : 0; return true; };
        book.Calls["ExcelGetFrozen"] = a => { a[1] = (short) a[0] == 0 ? 1 : 0; return true; };
        // The selection point (1, 1) is expected as active cell B2.
        book.Calls["ExcelGetSelectionList"] = a => { a[2] = new Point(1, 1); return true; };
        // The value array holds (short) -1, the name and the formula with a leading '='. The
        // workbook part must show the formula without the '='.
        book.Calls["ExcelGetCustomNames"] = a => { ((Hashtable) a[0])["MyName"] = new object[] { (short) -1, "MyName", "=Data!$A$1" }; return true; };
        // Only sheet 0 has a note, at A1; other sheets get an empty array, not null.
        book.Calls["ExcelGetNoteAsShape"] = a => (int) a[0] == 0 ? new ExcelShape[] { new ExcelNoteShape { Row = 0, Column = 0, Text = "hello", Font = new Font("Arial", 9) } } : new ExcelShape[0];
        return book;
    }

    /// <summary>
    /// Writes into memory through the given handler, or a new one. It reopens the zip and parses
    /// each listed part that exists. A missing part is simply not in the dictionary, so tests can
    /// check for absence with ContainsKey.
    /// </summary>
    static Dictionary<string, XDocument> Write(IExcelWrite writer, ExcelSaveFlags flags, ExcelXMLFile handler = null)
    {
        var zip = new MemoryStream();
        Assert.True((handler ?? new ExcelXMLFile()).Write(writer, null, zip, flags));
        // Rewinds the stream so ZipPackage.Load reads the archive from its start rather than from
        // the end where Write left off.
        zip.Position = 0;
        var package = ZipPackage.Load(zip);
        var parts = new Dictionary<string, XDocument>();
        foreach (var name in new[] { "[Content_Types].xml", "_rels/.rels", "xl/workbook.xml", "xl/_rels/workbook.xml.rels", "xl/styles.xml", "xl/sharedStrings.xml",
                                     "xl/worksheets/sheet1.xml", "xl/worksheets/_rels/sheet1.xml.rels", "xl/comments1.xml", "xl/drawings/vmlDrawing1.vml", "xl/theme/theme1.xml" })
        {
            var data = package.GetPart(name);
            if (data != null)
                parts[name] = XDocument.Load(data);
        }
        return parts;
    }

    [Fact]
    public void WorkbookIsWrittenAsSpreadsheetMLParts()
    {
        var parts = Write(TwoSheets().Writer, ExcelSaveFlags.NoFlagsSet);
        var sheet = parts["xl/worksheets/sheet1.xml"].Root;
        // Cells keyed by their A1 reference; ToDictionary throws if any reference appears twice.
        var cells = sheet.Descendants(Sml + "c").ToDictionary(c => (string) c.Attribute("r"));
        Assert.Equal("1.5", (string) cells["A1"].Element(Sml + "v"));
        Assert.Equal("A1*2", (string) cells["C1"].Element(Sml + "f"));
        Assert.Equal("b", (string) cells["A2"].Attribute("t"));
        Assert.Equal("1", (string) cells["B1"].Attribute("s"));
        Assert.Equal("te_x0001_xt", parts["xl/sharedStrings.xml"].Root.Descendants(Sml + "t").Single().Value);
        // Two formats in, two cellXfs entries out.
        Assert.Equal(2, parts["xl/styles.xml"].Root.Element(Sml + "cellXfs").Elements().Count());
        Assert.Equal("A3:B4", (string) sheet.Descendants(Sml + "mergeCell").Single().Attribute("ref"));
        Assert.Equal(20.0, (double) sheet.Descendants(Sml + "col").Single().Attribute("width"), 2);
        var pane = sheet.Descendants(Sml + "pane").Single();
        Assert.Equal("frozen", (string) pane.Attribute("state"));
        Assert.Equal("B2", (string) sheet.Descendants(Sml + "selection").Single().Attribute("activeCell"));
        // elements in schema order
        Assert.Equal(new[] { "dimension", "sheetViews", "sheetFormatPr", "cols", "sheetData", "sheetProtection", "mergeCells", "pageMargins", "pageSetup", "legacyDrawing" },
                     sheet.Elements().Select(e => e.Name.LocalName).ToArray());

        var workbook = parts["xl/workbook.xml"].Root;
        // Sheets appear in index order. Only the flagged second sheet carries state="hidden", and
        // the defined name is written without its '='.
        Assert.Equal(new[] { "Data", "Hidden" }, workbook.Descendants(Sml + "sheet").Select(s => (string) s.Attribute("name")).ToArray());
        Assert.Equal("hidden", (string) workbook.Descendants(Sml + "sheet").Last().Attribute("state"));
        Assert.Equal("Data!$A$1", workbook.Descendants(Sml + "definedName").Single(n => (string) n.Attribute("name") == "MyName").Value);

        // The note needs a comments part and a VML drawing. The comments part must also be named
        // in the sheet's relationships and in a content-type override.
        Assert.Equal("hello", parts["xl/comments1.xml"].Root.Descendants(Sml + "t").Single().Value);
        Assert.Contains("ClientData", parts["xl/drawings/vmlDrawing1.vml"].ToString());
        var rels = parts["xl/worksheets/_rels/sheet1.xml.rels"].Root.Elements().Select(r => (string) r.Attribute("Target")).ToArray();
        Assert.Contains("/xl/comments1.xml", rels);
        Assert.Contains(parts["[Content_Types].xml"].Root.Elements(), e => (string) e.Attribute("PartName") == "/xl/comments1.xml");
    }

    [Fact]
    public void NoFormulasWritesValuesOnly()
    {
        // With NoFormulas, no f element is written, C1 keeps only its value 3, and defined names
        // are dropped too.
        var parts = Write(TwoSheets().Writer, ExcelSaveFlags.NoFormulas);
        var sheet = parts["xl/worksheets/sheet1.xml"].Root;
        Assert.Empty(sheet.Descendants(Sml + "f"));
        Assert.Equal("3", (string) sheet.Descendants(Sml + "c").Single(c => (string) c.Attribute("r") == "C1").Element(Sml + "v"));
        Assert.Empty(parts["xl/workbook.xml"].Root.Descendants(Sml + "definedName"));
    }

    [Fact]
    public void DocumentCachingKeepsTheThemeOfTheLastOpen()
    {
        // Content type of a theme part. It is used both to register the cached theme and to find
        // it in the output.
        const string Theme = "application/vnd.openxmlformats-officedocument.theme+xml";
        var zip = new MemoryStream();
        new ExcelXMLFile().Write(TwoSheets().Writer, null, zip, ExcelSaveFlags.NoFlagsSet);
        zip.Position = 0;
        var cache = ZipPackage.Load(zip);
        // Adds a minimal theme part to a written workbook, together with its override in
        // [Content_Types].xml, so the cached package lists every part it holds.
        var types = (CT_Types) XmlSerializerCollection.GetXmlSerializer(typeof(CT_Types)).Deserialize(cache.GetPart("[Content_Types].xml"));
        types.Override = types.Override.Concat(new[] { new CT_Override { PartName = "/xl/theme/theme1.xml", ContentType = Theme } }).ToArray();
        cache.SetPart("[Content_Types].xml", ExcelXMLHelpers.CreateStreamFromObject(types, typeof(CT_Types)));
        cache.SetPart("xl/theme/theme1.xml", new MemoryStream(Encoding.UTF8.GetBytes("<a:theme xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main'/>")));

        var handler = new ExcelXMLFile();
        handler.SetPackage(cache);
        // With the cache set but no DocumentCaching flag, the theme is not carried over. With the
        // flag, it is copied in, related from the workbook and given its content type.
        Assert.False(Write(TwoSheets().Writer, ExcelSaveFlags.NoFlagsSet, handler).ContainsKey("xl/theme/theme1.xml"));
        var parts = Write(TwoSheets().Writer, ExcelSaveFlags.DocumentCaching, handler);
        Assert.True(parts.ContainsKey("xl/theme/theme1.xml"));
        Assert.Contains(parts["xl/_rels/workbook.xml.rels"].Root.Elements(), r => (string) r.Attribute("Target") == "theme/theme1.xml" && ((string) r.Attribute("Type")).EndsWith("/theme"));
        Assert.Contains(parts["[Content_Types].xml"].Root.Elements(), e => (string) e.Attribute("ContentType") == Theme);
    }

    [Fact]
    public void WrittenWorkbookReadsBack()
    {
        var zip = new MemoryStream();
        new ExcelXMLFile().Write(TwoSheets().Writer, null, zip, ExcelSaveFlags.NoFlagsSet);
        var read = new Workbook(typeof(IExcelRead));
        // Reads the written zip straight from the stream (no file name), with the proxy posing as
        // IExcelRead and logging each setter the reader calls.
        Assert.True(new ExcelXMLFile().Read((IExcelRead) read.GetTransparentProxy(), null, zip, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        Assert.Equal(new[] { "Data", "Hidden" }, read.Of("ExcelAddSheet").Select(a => (string) a[0]));
        Assert.Contains(read.Of("ExcelSetVisible"), a => (short) a[0] == 1 && !(bool) a[1]);
        var values = read.Of("ExcelSetCellValue").Where(a => (short) a[0] == 0).ToDictionary(a => ((int) a[1], (int) a[2]), a => a[3]);
        Assert.Equal(1.5, values[(0, 0)]);
        Assert.Equal(true, values[(1, 0)]);
        Assert.Contains(read.Of("ExcelSetCellFormula"), a => (int) a[1] == 0 && (int) a[2] == 2 && (string) a[3] == "A1*2");
        Assert.Contains(read.Of("ExcelSetCellFormat"), a => (int) a[1] == 0 && (int) a[2] == 1 && (int) a[3] == 1);
        // The merge comes back with the same four numbers it was written with, after sheet index
        // 0.
        Assert.Equal(new object[] { (short) 0, 2, 3, 0, 1 }, read.Of("ExcelSetMergeCells").Single());
        Assert.Equal(140.0, (double) read.Of("ExcelSetColInfo").Single()[4]);
        Assert.Equal(1, (int) read.Of("ExcelSetPane").Single()[2]);
        Assert.Contains(read.Of("ExcelSetTopLeft"), a => (short) a[0] == 1 && (int) a[1] == 5);
        // One protect call, for sheet 0, the only sheet whose answer set protection.
        Assert.Equal(new object[] { (short) 0, true }, read.Of("ExcelSetProtect").Single());
        Assert.Equal(Color.Blue.ToArgb(), ((Color) read.Of("ExcelSetRowColGridColor").Single()[1]).ToArgb());
        Assert.Equal("hello", read.Of("ExcelSetCellNote").Single()[4]);
        Assert.Contains("MyName", ((ArrayList) read.Of("ExcelSetCustomNames").Single()[1]).Cast<string>());
    }

    [Fact]
    public void FormatsInOneFontShareOneFontEntry()
    {
        // 600 formats that differ in their fill only: one font, not one per format (Excel keeps at most 512 fonts)
        var book = TwoSheets();
        // 600 formats that differ only in fill colour must produce one font entry, with every
        // cellXfs entry pointing at font 0.
        book.Calls["ExcelGetFormats"] = a =>
        {
            for (int i = 0; i < 600; i++)
                ((ArrayList) a[0]).Add(new ExcelXFormat { Font = new Font("Arial", 10), BackForeColor = Color.FromArgb(i % 256, i / 256, 0) });
            return true;
        };
        var styles = Write(book.Writer, ExcelSaveFlags.NoFlagsSet)["xl/styles.xml"].Root;
        Assert.Single(styles.Element(Sml + "fonts").Elements());
        Assert.All(styles.Element(Sml + "cellXfs").Elements(), xf => Assert.Equal("0", (string) xf.Attribute("fontId")));
    }

    [Fact]
    public void ASheetNamedTrueKeepsItsName()
    {
        var book = TwoSheets();
        // Both sheets are visible and named "true" and "false", words that must be written as
        // names, not as boolean values.
        book.Calls["ExcelGetSheetInfo"] = a => { a[1] = false; return (short) a[0] == 0 ? "true" : "false"; };
        var sheets = Write(book.Writer, ExcelSaveFlags.NoFlagsSet)["xl/workbook.xml"].Root.Descendants(Sml + "sheet").ToArray();
        Assert.Equal(new[] { "true", "false" }, sheets.Select(s => (string) s.Attribute("name")));
        // the booleans are written as 1 and 0 still
        Assert.Equal("1", (string) sheets[0].Parent.Parent.Descendants(Sml + "calcPr").Single().Attribute("fullCalcOnLoad"));
    }

    [Fact]
    public void TextWithSpacesAtItsEndsKeepsThem()
    {
        var book = TwoSheets();
        // Three text cells in column 0. Each one's row is the count of coordinates added so far,
        // giving rows 0, 1 and 2.
        book.Calls["ExcelGetCellInfo"] = a =>
        {
            if ((short) a[0] == 0)
                foreach (var text in new[] { "  indented", "in the middle", "trailing " })
                {
                    ((ArrayList) a[1]).Add(new TriCoord(0, ((ArrayList) a[1]).Count, 0)); ((ArrayList) a[2]).Add(text); ((ArrayList) a[3]).Add(null); ((ArrayList) a[4]).Add((short) -1);
                }
            return true;
        };
        XNamespace xml = "http://www.w3.org/XML/1998/namespace";
        var texts = Write(book.Writer, ExcelSaveFlags.NoFlagsSet)["xl/sharedStrings.xml"].Root.Descendants(Sml + "t").ToArray();
        Assert.Equal(new[] { "  indented", "in the middle", "trailing " }, texts.Select(t => t.Value));
        // Only strings with a space at either end get xml:space="preserve"; the middle one gets no
        // attribute.
        Assert.Equal(new[] { "preserve", null, "preserve" }, texts.Select(t => (string) t.Attribute(xml + "space")));
    }

    [Fact]
    public void ANoteInAnUnderlinedFontIsWritten()
    {
        var book = TwoSheets();
        book.Calls["ExcelGetNoteAsShape"] = a => (int) a[0] == 0 ? new ExcelShape[] { new ExcelNoteShape { Row = 0, Column = 0, Text = "hello", Font = new Font("Arial", 9, FontStyle.Underline) } } : new ExcelShape[0];
        // An underlined note font must give a single run with a u element and the same text.
        var run = Write(book.Writer, ExcelSaveFlags.NoFlagsSet)["xl/comments1.xml"].Root.Descendants(Sml + "r").Single();
        Assert.Single(run.Descendants(Sml + "u"));
        Assert.Equal("hello", (string) run.Element(Sml + "t"));
    }

    /// <summary>
    /// Runs a getter that fills a StringBuilder of capacity 256 and returns the text. Getters below
    /// that take a length pass 64.
    /// </summary>
    static string Text(Action<StringBuilder> get)
    {
        var text = new StringBuilder(256);
        get(text);
        return text.ToString();
    }

    [Fact]
    public void StandInControlSavedAsXlsxOpensInASecondControlAndInLibreOffice()
    {
        IntPtr source = new IntPtr(0x6101), target = new IntPtr(0x6102);
        // Each handle is also wrapped in an unmanaged FPCONTROL block, because the save and open
        // calls take the control by pointer. Both blocks are freed in finally.
        IntPtr fpSource = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL))), fpTarget = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FPCONTROL)));
        Marshal.StructureToPtr(new FPCONTROL { hWnd = source }, fpSource, false);
        Marshal.StructureToPtr(new FPCONTROL { hWnd = target }, fpTarget, false);
        // Sheet 1 gets two values, a formula joining them, a bold font, a column width, a row
        // height, a frozen row, a span and a custom name. Sheet 2 gets one value. Sheet 1 is made
        // current again before saving.
        SpreadDll.SSSetSheetCount(source, 2);
        SpreadDll.SSSetSheetName(source, 1, "Data");
        SpreadDll.SSSetSheetName(source, 2, "Other");
        SpreadDll.SSSetSheet(source, 1);
        SpreadDll.SSSetValue(source, 1, 1, "Hello");
        SpreadDll.SSSetValue(source, 2, 1, "world");
        SpreadDll.SSSetFormula(source, 3, 1, "A1&B1", false);
        var font = new LOGFONT();
        using (var bold = new Font("DejaVu Sans", 10, FontStyle.Bold))
            bold.ToLogFont(font);
        SpreadDll.SSSetLogFont(source, 2, 1, new FPLOGFONT(font));
        SpreadDll.SSSetColWidthInPixels(source, 1, 150);
        SpreadDll.SSSetRowHeightInPixels(source, 2, 40);
        SpreadDll.SSSetFreeze(source, 0, 1);
        SpreadDll.SSAddCellSpan(source, 1, 3, 2, 1);
        SpreadDll.SSSetCustomName(source, "MyName", "Data!$A$1");
        SpreadDll.SSSetSheet(source, 2);
        SpreadDll.SSSetValue(source, 1, 1, "two");
        SpreadDll.SSSetSheet(source, 1);
        // A unique temp folder holds the workbook, the log, the converter's profile and its CSV
        // output. All of it is deleted at the end.
        var dir = Path.Combine(Path.GetTempPath(), "xlsxw" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "book.xlsx"), log = Path.Combine(dir, "log.txt");
        try
        {
            var stub = new PriraLioStub();
            // On failure, the log file's text becomes the assertion message.
            Assert.True(stub.SaveExcelEx(fpSource, file, log, 0, null), File.ReadAllText(log));
            Assert.True(stub.OpenExcelEx(fpTarget, file, log, -1, -1, null), File.ReadAllText(log));

            Assert.Equal("Other", Text(t => SpreadDll.SSGetSheetName(target, 2, t, 64)));
            SpreadDll.SSSetSheet(target, 1);
            Assert.Equal("Hello", Text(t => SpreadDll.SSGetValue(target, 1, 1, t)));
            Assert.Equal("A1&B1", Text(t => SpreadDll.SSGetExcelFormula(target, 3, 1, t)));
            Assert.Equal("Data!$A$1", Text(t => SpreadDll.SSGetCustomName(target, "MyName", t, 64)));
            var read = new FPLOGFONT();
            NativeMethods.GetObject(new HandleRef(null, SpreadDll.SSGetDirectFont(target, 2, 1)), Marshal.SizeOf(read), read);
            Assert.Equal(700, read.lfWeight);
            int width = 0, height = 0, frozenColumns = 0, frozenRows = 0, col = 0, row = 0, columns = 0, rows = 0;
            SpreadDll.SSGetColWidthInPixels(target, 1, ref width);
            SpreadDll.SSGetRowHeightInPixels(target, 2, ref height);
            SpreadDll.SSGetFreeze(target, ref frozenColumns, ref frozenRows);
            SpreadDll.SSGetCellSpan(target, 1, 3, ref col, ref row, ref columns, ref rows);
            // The 150-pixel width, 40-pixel height, one frozen row and 2-by-1 span must all
            // survive the trip through xlsx.
            Assert.Equal(new[] { 150, 40, 0, 1, 2, 1 }, new[] { width, height, frozenColumns, frozenRows, columns, rows });

            // UserInstallation points the headless converter at a profile inside the temp folder,
            // so it does not use the default user profile.
            var info = new System.Diagnostics.ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to csv --outdir " + dir + " " + file)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(info))
                Assert.True(process.WaitForExit(180000));
            // the formula is computed on open
            Assert.Equal(new[] { "Hello,world,Helloworld" }, File.ReadAllLines(Path.Combine(dir, "book.csv")));
        }
        finally
        {
            Directory.Delete(dir, true);
            Marshal.FreeHGlobal(fpSource);
            Marshal.FreeHGlobal(fpTarget);
        }
    }
}
