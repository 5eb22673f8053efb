using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;
using Xunit;

// tests/data/book.xlsx: saved by LibreOffice Calc from a small sheet ("Data": 1.5 in a 0.000 format, bold "text",
// TRUE, 7 on a fill with a shown note, "boxed" with a blue border, =A1*2, a merge B2:C2, =B1&"!", a 1 cm high first row,
// a 4 cm wide column A, the defined name Total; "Second": "two"; "Hidden", hidden: =1/0, a page break before row 2); then, by hand, a frozen pane at B2, A4:A5
// turned into one shared formula (Calc writes neither), and the fill of D1 made Office 2007's theme colour
// "Accent 1, lighter 40%" (4F81BD with tint 0.4: 95B3D7 as Excel shows it); a chart sheet "Chart" after "Data"
// and a name "Local" of the sheet "Hidden".
public class XlsxReaderTests
{
    // An IExcelRead (and ISupportedProduct: SpreadWin, the default) that records every call and answers true.
    class Recorder : RealProxy, IRemotingTypeInfo
    {
        public string TypeName { get; set; }
        public bool CanCastTo(Type type, object o) { return type == typeof(IExcelRead) || type == typeof(ISupportedProduct) || type.IsAssignableFrom(typeof(IExcelRead)); }
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();
        public Recorder() : base(typeof(IExcelRead)) { }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            Calls.Add(new KeyValuePair<string, object[]>(call.MethodName, call.Args));
            var type = ((System.Reflection.MethodInfo) call.MethodBase).ReturnType;
            object result = type == typeof(bool) ? true : (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
            return new ReturnMessage(result, call.Args, call.Args.Length, call.LogicalCallContext, call);
        }

        public object[][] Of(string name) { return Calls.Where(c => c.Key == name).Select(c => c.Value).ToArray(); }
        public string[] Names() { return Calls.Select(c => c.Key).ToArray(); }
    }

    static readonly string Book = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "book.xlsx");

    static Recorder Read(int excelSheet)
    {
        var recorder = new Recorder();
        Assert.True(new ExcelXMLFile().Read((IExcelRead) recorder.GetTransparentProxy(), Book, null, excelSheet, null, false, ExcelOpenFlags.NoFlagsSet));
        return recorder;
    }

    [Fact]
    public void ReadsTheWorkbook()
    {
        Recorder r = Read(-1);
        var names = r.Names().ToList();
        Assert.Equal(new[] { "Data", "Second", "Hidden" }, r.Of("ExcelAddSheet").Select(a => (string) a[0]));
        Assert.Equal(new object[] { (byte) 0, (byte) 0, (byte) 1 }, r.Of("ExcelAddSheet").Select(a => a[1]));
        Assert.Equal(new object[] { true, true, false }, r.Of("ExcelSetVisible").Select(a => a[1]));
        Assert.Equal("Finish", names.Last());
        // styles first; default sizes before columns and rows
        Assert.True(names.IndexOf("ExcelSetStyle") < names.IndexOf("ExcelAddSheet"));
        Assert.True(names.IndexOf("ExcelSetDefColWidth") < names.IndexOf("ExcelSetColInfo"));
        Assert.True(names.IndexOf("ExcelSetDefaultRowHeight") < names.IndexOf("ExcelSetRowInfo"));

        // values of each type (sheet 0)
        var values = r.Of("ExcelSetCellValue").Where(a => (short) a[0] == 0).ToDictionary(a => ((int) a[1], (int) a[2]), a => a[3]);
        Assert.Equal(1.5, values[(0, 0)]);
        Assert.Equal("text", values[(0, 1)]);
        Assert.Equal(true, values[(0, 2)]);
        Assert.Equal("merged", values[(1, 1)]);
        Assert.Equal("text!", values[(2, 1)]);
        Assert.Contains(r.Of("ExcelSetCellValue"), a => (short) a[0] == 1 && (string) a[3] == "two");
        Assert.Contains(r.Of("ExcelSetCellValue"), a => (short) a[0] == 2 && (string) a[3] == "#DIV/0!");
        Assert.Equal(new[] { 1 }, (int[]) r.Of("ExcelSetRowPageBreaks").Single()[1]);

        // formulas, and the shared formula once with the cell that shares it
        var formulas = r.Of("ExcelSetCellFormula");
        Assert.Contains(formulas, a => a.Length == 4 && (int) a[1] == 1 && (string) a[3] == "A1*2");
        var shared = formulas.Single(a => a.Length == 5);
        Assert.Equal(new object[] { (short) 0, 3, 0, "A2+1" }, shared.Take(4));
        Assert.Equal(new object[] { 4, 0 }, (object[]) ((ArrayList) shared[4])[0]);

        // styles: the cell formats point at cellXfs that carry the font, fill, border and number format
        var styles = r.Of("ExcelSetStyle").ToDictionary(a => (int) a[2], a => (ExcelXMLStyle) a[0]);
        int Xf(int row, int col) => (int) r.Of("ExcelSetCellFormat").Single(a => (short) a[0] == 0 && (int) a[1] == row && (int) a[2] == col)[3];
        Assert.True(styles[Xf(0, 1)].Font.Bold);
        var fill = styles[Xf(0, 3)].BackColor;
        Assert.True(Math.Abs(fill.R - 0x95) <= 1 && Math.Abs(fill.G - 0xB3) <= 1 && Math.Abs(fill.B - 0xD7) <= 1, fill.ToString());
        Assert.Equal(System.Drawing.Color.Blue.ToArgb(), styles[Xf(0, 4)].Border.Left.Color.ToArgb());
        Assert.Equal("0.000", styles[Xf(0, 0)].FormatCode);

        // sizes: column A 4 cm (pixels), row 1 1 cm (points)
        var column = r.Of("ExcelSetColInfo").Single();
        Assert.Equal(0, (int) column[1]);
        Assert.InRange((double) column[4], 140, 160);
        Assert.InRange((double) r.Of("ExcelSetRowInfo").Single(a => (int) a[1] == 0)[5], 28, 29);

        // merge, frozen pane, defined name, note
        Assert.Contains(r.Of("ExcelSetMergeCells"), a => (short) a[0] == 0 && (int) a[1] == 1 && (int) a[2] == 1 && (int) a[3] == 1 && (int) a[4] == 2);
        var pane = r.Of("ExcelSetPane").Single();
        Assert.Equal(new object[] { (short) 0, 1, 1, 1, 1, 0, true }, pane);
        var custom = r.Of("ExcelSetCustomNames").Single();
        Assert.Equal(new object[] { -1, 2 }, ((ArrayList) custom[0]).ToArray());
        Assert.Equal(new object[] { "Total", "Local" }, ((ArrayList) custom[1]).ToArray());
        Assert.Equal("Data!$A$1:$A$2", ((ArrayList) custom[2])[0]);
        var note = r.Of("ExcelSetCellNote").Single();
        Assert.Equal(new object[] { (short) 0, 0, 3, true }, note.Take(4));
        Assert.Equal("a note", note[4]);
    }

    [Fact]
    public void ACommentOfSeveralRunsIsOneNoteText()
    {
        // as Excel writes a comment: the author in bold, then the text (with its line break); a bold word is a run too
        var runs = new[] { new CT_RElt { t = "Tom:" }, new CT_RElt { t = "\nsee " }, new CT_RElt { t = "here" }, new CT_RElt { t = "." } };
        var comments = new CT_Comments { commentList = new[] { new CT_Comment { @ref = "B2", text = new CT_Rst { r = runs } } } };
        Assert.Equal("Tom:\nsee here.", CommentConverter.ParseComment(comments)["B2"]);
    }

    [Fact]
    public void ReadsOneExcelSheetIntoSheetZero()
    {
        Recorder r = Read(1);
        Assert.Equal("Second", (string) r.Of("ExcelAddSheet").Single()[0]);
        Assert.All(r.Of("ExcelSetCellValue"), a => Assert.Equal((short) 0, a[0]));
        Assert.Equal("two", r.Of("ExcelSetCellValue").Single()[3]);
        Assert.Empty(r.Of("ExcelSetCellNote"));
        Assert.Equal(new object[] { "Total" }, ((ArrayList) r.Of("ExcelSetCustomNames").Single()[1]).ToArray());

        // a list of names asks for the names only; a sheet that is not there reads nothing
        var names = new ArrayList();
        var none = new Recorder();
        Assert.True(new ExcelXMLFile().Read((IExcelRead) none.GetTransparentProxy(), Book, null, -1, names, false, ExcelOpenFlags.NoFlagsSet));
        Assert.Equal(new[] { "Data", "Second", "Hidden" }, names.Cast<string>());
        Assert.Empty(none.Calls);
        Assert.False(new ExcelXMLFile().Read((IExcelRead) none.GetTransparentProxy(), Book, null, 3, null, false, ExcelOpenFlags.NoFlagsSet));
        Assert.Empty(none.Calls);
    }

    [Fact]
    public void AnEncryptedPackageIsReadFromTheDecryptedStream()
    {
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "standard_pw.xlsx");
        Stream decrypted;
        Assert.True(PackageEncryption.Decrypt(file, null, out decrypted, "pw", null));
        var handler = new ExcelXMLFile();
        handler.SetEncrypted(true);
        Assert.False(handler.Read(new Recorder().GetTransparentProxy() as IExcelRead, file, null, -1, null, false, ExcelOpenFlags.NoFlagsSet));
        var r = new Recorder();
        Assert.True(handler.Read((IExcelRead) r.GetTransparentProxy(), file, decrypted, -1, null, false, ExcelOpenFlags.NoFlagsSet));
        Assert.NotEmpty(r.Of("ExcelAddSheet"));
        Assert.NotNull(handler.GetPackage());
    }

    [Fact]
    public void TheProbeWantsAZipWithAWorkbook()
    {
        Assert.True(new ExcelXMLFile().Read(null, Book, null, -1, null, true, ExcelOpenFlags.NoFlagsSet));
        Assert.True(new ExcelXMLFile().Read(null, null, File.OpenRead(Book), -1, null, true, ExcelOpenFlags.NoFlagsSet));
        Assert.False(new ExcelXMLFile().Read(null, null, new MemoryStream(Encoding.ASCII.GetBytes("not a zip at all")), -1, null, true, ExcelOpenFlags.NoFlagsSet));
        var zip = new MemoryStream();
        using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(zip) { IsStreamOwner = false })
        {
            archive.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("readme.txt"));
            archive.Write(new byte[] { 65 }, 0, 1);
        }
        zip.Position = 0;
        Assert.False(new ExcelXMLFile().Read(null, null, zip, -1, null, true, ExcelOpenFlags.NoFlagsSet));
    }
}
