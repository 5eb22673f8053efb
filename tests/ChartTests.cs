/*
 * Tests reading and writing drawings and charts in xlsx packages through ExcelXMLFile. Recorder, a
 * RealProxy, stands in for the reader, chart reader and chart writer interfaces that ExcelXMLFile
 * calls. It logs every call and answers with true, defaults, or values its OnCall hook writes into
 * out arguments. Most tests load chart.xlsx or book.xlsx as a ZipPackage, edit one XML part as
 * text, save it to a rewound MemoryStream, read that, and assert on the arguments a recorded call
 * received. Two tests go through the spreadsheet control by window handle, saving and reading
 * back, one optionally checked by a LibreOffice CSV conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using FarPoint.Com.Excel;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using GrapeCity.Office.Package;
using Xunit;

// tests/data/chart.xlsx: made with LibreOffice (soffice --convert-to xlsx) from a sheet with A1:B3 = Apples 3, Pears 5, Plums 2,
// a column chart "Fruit" of B1:B3 by A1:A3 and an 8x8 picture "Pic".
public partial class ChartTests
{

    // The library's caller: an IExcelRead and an IExcelChartReader that answer true and keep each call made on them.
    class Recorder<T> : RealProxy
    {
        /// <summary>
        /// Every intercepted call in order; Args and the tests search it by method name.
        /// </summary>
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();
        /// <summary>
        /// Returned by any method whose name starts with "get_ExcelChart", the getters of
        /// properties named ExcelChart..., so one field serves as chart reader or chart writer.
        /// Null leaves the caller with none.
        /// </summary>
        public object ChartReader;
        /// <summary>
        /// Returned for ExcelGetChartCount; 0 unless set.
        /// </summary>
        public short ChartCount;
        /// <summary>
        /// Runs on each call after value-type out parameters are defaulted. It gets the method name
        /// and the argument copy that goes back to the caller, so it can fill out and by-ref
        /// arguments.
        /// </summary>
        public System.Action<string, object[]> OnCall = (name, args) => { };
        public Recorder() : base(typeof(T)) { }
        public T Proxy { get { return (T) GetTransparentProxy(); } }
        /// <summary>
        /// Arguments of the first recorded call of that name; First throws when there is none,
        /// failing the test.
        /// </summary>
        public object[] Args(string name) { return Calls.First(c => c.MethodName == name).Args; }
        /// <summary>
        /// Each call on Proxy lands here. It is logged and its arguments are copied, value-type out
        /// parameters get their type's default, and OnCall may change the copy. The copy then
        /// returns as the out arguments, with a result chosen by method name and return type.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            Calls.Add(call);
            var method = (System.Reflection.MethodInfo) call.MethodBase;
            var args = (object[]) call.Args.Clone();
            // An out parameter of a value type gets Activator's default instance, such as 0 for an
            // out short, so it comes back typed unless OnCall sets it.
            foreach (var p in method.GetParameters().Where(p => p.IsOut && p.ParameterType.GetElementType().IsValueType))
                args[p.Position] = System.Activator.CreateInstance(p.ParameterType.GetElementType());
            OnCall(call.MethodName, args);
            var type = method.ReturnType;
            // Result order: ExcelGetChartCount gets ChartCount, and a get_ExcelChart getter gets
            // ChartReader. Any other bool method gets true, any other value type its default, and
            // void or reference returns null.
            object result = call.MethodName == "ExcelGetChartCount" ? ChartCount : call.MethodName.StartsWith("get_ExcelChart") ? ChartReader
                : type == typeof(bool) ? true : type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)] // the adapter hands in no chart reader: the chart is skipped, the picture still read
    public void EsHandsPictureAndChartOfTheDrawingPartToTheReader(bool withChartReader)
    {
        var chart = new Recorder<IExcelChartReader>();
        var reader = new Recorder<IExcelRead> { ChartReader = withChartReader ? chart.Proxy : null };

        Assert.True(new ExcelXMLFile().Read(reader.Proxy, Path.Combine("data", "chart.xlsx"), null, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        // ExcelSetShapes' third argument is the drawing and its fourth the blip list. The drawing
        // keeps both two-cell anchors, the chart's frame and the picture, but only the picture
        // brings a blip.
        var shapes = reader.Args("ExcelSetShapes");
        Assert.Equal(2, ((CT_Drawing1) shapes[2]).twoCellAnchor.Length);
        var blip = ((List<Blip>) shapes[3]).Single();
        Assert.Equal("image1.png", blip.Name);
        // 0x89 is the first byte of the PNG signature, so the blip's stream starts at the image
        // data.
        Assert.Equal(0x89, blip.Stream.ReadByte());
        if (!withChartReader)
        {
            Assert.Empty(chart.Calls);
            return;
        }
        // ExcelAddChart's arguments in order, including the chart name "Fruit".
        Assert.Equal(new object[] { (short) 0, 0, "Fruit", true }, chart.Args("ExcelAddChart"));
        // The series cache is ExcelSetSeires' fourth argument, carrying the bar type, the cached
        // category texts and values, and the value formula from the chart part.
        var series = (SeriesCache) chart.Args("ExcelSetSeires")[3];
        Assert.Equal(SeriesType.ClusteredBar, series.SeriesType); // c:barChart grouping="clustered"
        Assert.Equal(new[] { "Apples", "Pears", "Plums" }, series.CategoryValueList);
        Assert.Equal(new[] { 3.0, 5.0, 2.0 }, series.ValueList);
        Assert.Equal("Sheet1!$B$1:$B$3", series.ValueFormula);
        Assert.Equal(PlotAreaType.YPlotArea, chart.Args("ExcelCreateYAxis")[3]);
        // c:catAx: numFmt "General" (built-in id 0), majorTickMark out, minorTickMark none, tickLblPos none
        Assert.Equal(new object[] { AxisType.CategoryAxis, 0, false, 0, "General" }, chart.Args("ExcelSetAxisLabelFormat").Skip(3));
        Assert.Equal(new object[] { AxisType.CategoryAxis, 0, true, false, false }, chart.Args("ExcelSetAxisTick").Skip(3));
    }

    [Fact]
    public void ABlankCellOfASeriesKeepsItsPlaceInTheCaches()
    {
        // chart.xlsx with A2 and B2 blank: their c:pt are left out of the caches, as Excel does, and the points after them keep
        // their idx.
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "chart.xlsx")));
        // The first Replace drops the "Pears" point from the category cache and the second drops 5
        // from the value cache; both had idx 1.
        string chart = new StreamReader(package.GetPart("\\xl\\charts\\chart1.xml")).ReadToEnd();
        chart = chart.Replace("<c:pt idx=\"1\"><c:v>Pears</c:v></c:pt>", "").Replace("<c:pt idx=\"1\"><c:v>5</c:v></c:pt>", "");
        package.SetPart("\\xl\\charts\\chart1.xml", new MemoryStream(Encoding.UTF8.GetBytes(chart)));
        // The edited package is saved into memory and rewound, then handed to Read as its stream
        // argument with a null path.
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        var reader = new Recorder<IExcelChartReader>();

        Assert.True(new ExcelXMLFile().Read(new Recorder<IExcelRead> { ChartReader = reader.Proxy }.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        var series = (SeriesCache) reader.Args("ExcelSetSeires")[3];
        // The missing idx 1 keeps its place as an empty text among the categories and NaN among
        // the values, so Plums stays third.
        Assert.Equal(new[] { "Apples", "", "Plums" }, series.CategoryValueList);
        Assert.Equal(new[] { 3.0, double.NaN, 2.0 }, series.ValueList);
    }

    [Fact]
    public void ALinkedPictureTurnedInItsLegacyDrawingIsRead()
    {
        // book.xlsx with a linked picture of A1 (a camera picture, x:Camera with x:FmlaPict) next to its note, turned by 45
        // degrees: its style ends with the rotation, as a CSS style may, without a closing semicolon.
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "book.xlsx")));
        string vml = new StreamReader(package.GetPart("\\xl\\drawings\\vmlDrawing1.vml")).ReadToEnd();
        // The camera shape goes just before the part's closing </xml> tag; the test asserts only
        // that Read succeeds.
        vml = vml.Replace("</xml>", "<v:shape id=\"_x0000_s1026\" type=\"#_x0000_t75\" style=\"position:absolute;margin-left:0;margin-top:0;"
            + "width:48pt;height:15pt;z-index:2;rotation:45\"><x:ClientData ObjectType=\"Pict\"><x:Anchor>1, 0, 2, 0, 2, 0, 3, 0</x:Anchor>"
            + "<x:FmlaPict>$A$1</x:FmlaPict><x:Camera/></x:ClientData></v:shape></xml>");
        package.SetPart("\\xl\\drawings\\vmlDrawing1.vml", new MemoryStream(Encoding.UTF8.GetBytes(vml)));
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        var reader = new Recorder<IExcelRead>();

        Assert.True(new ExcelXMLFile().Read(reader.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));
    }

    [Fact]
    public void DateAxisCrossingIsReadInAnyCulture()
    {
        // chart.xlsx with a date axis of noon on 1, 2 and 3 January 2024 (cached as 45292.5, 45293.5, 45294.5) that the value
        // axis crosses at the second date: the reader hands the crossing as the second category.
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "chart.xlsx")));
        string chart = new StreamReader(package.GetPart("\\xl\\charts\\chart1.xml")).ReadToEnd();
        // The whole c:cat element is replaced by a numRef whose cache holds the three date
        // serials.
        int cat = chart.IndexOf("<c:cat>"), catEnd = chart.IndexOf("</c:cat>");
        chart = chart.Substring(0, cat) + "<c:cat><c:numRef><c:f>Sheet1!$A$1:$A$3</c:f><c:numCache><c:formatCode>General</c:formatCode><c:ptCount val=\"3\"/>"
            + "<c:pt idx=\"0\"><c:v>45292.5</c:v></c:pt><c:pt idx=\"1\"><c:v>45293.5</c:v></c:pt><c:pt idx=\"2\"><c:v>45294.5</c:v></c:pt>"
            + "</c:numCache></c:numRef>" + chart.Substring(catEnd);
        // "c:catAx>" matches both the opening and the closing tag, so the category axis becomes a
        // date axis element.
        chart = chart.Replace("c:catAx>", "c:dateAx>");
        int valAx = chart.IndexOf("<c:valAx>");
        // Only the text from the value axis on is searched, so the crossing changed is the value
        // axis's, from autoZero to 45293.5.
        chart = chart.Substring(0, valAx) + chart.Substring(valAx).Replace("<c:crosses val=\"autoZero\"/>", "<c:crossesAt val=\"45293.5\"/>");
        package.SetPart("\\xl\\charts\\chart1.xml", new MemoryStream(Encoding.UTF8.GetBytes(chart)));
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        // Recording IExcelChartReader2 lets its six-argument ExcelCreateYAxis call be logged.
        var reader = new Recorder<IExcelChartReader2>();
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // de-DE writes decimals with a comma, so reading the cached "45293.5" by the thread
        // culture would go wrong. The old culture is restored in finally.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.True(new ExcelXMLFile().Read(new Recorder<IExcelRead> { ChartReader = reader.Proxy }.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }

        // The crossing comes as a Custom location and 2.0: 45293.5 is the cache point at idx 1,
        // the second category.
        var axis = reader.Calls.First(c => c.MethodName == "ExcelCreateYAxis" && c.ArgCount == 6).Args;
        Assert.Equal(AxisLocation.Custom, axis[4]);
        Assert.Equal(2.0, axis[5]);
    }

    [Fact]
    public void ChartInAOneCellAnchorKeepsItsNameAndAnchor()
    {
        // chart.xlsx with the chart anchored at its top left cell only (xdr:oneCellAnchor with its size), as some writers anchor
        // a chart; the picture keeps its two cell anchor.
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "chart.xlsx")));
        string drawing = new StreamReader(package.GetPart("\\xl\\drawings\\drawing1.xml")).ReadToEnd();
        // The first anchor's xdr:to block becomes an xdr:ext size. At 360000 EMU per centimetre,
        // 2880000 × 2160000 is 8 cm × 6 cm.
        int to = drawing.IndexOf("<xdr:to>"), toEnd = drawing.IndexOf("</xdr:to>") + "</xdr:to>".Length;
        drawing = drawing.Substring(0, to) + "<xdr:ext cx=\"2880000\" cy=\"2160000\"/>" + drawing.Substring(toEnd);
        // Together with the closing tag swapped below, this turns the first anchor, the chart's,
        // into a one cell anchor.
        drawing = drawing.Replace("<xdr:twoCellAnchor editAs=\"oneCell\">", "<xdr:oneCellAnchor>");
        int end = drawing.IndexOf("</xdr:twoCellAnchor>");
        drawing = drawing.Substring(0, end) + "</xdr:oneCellAnchor>" + drawing.Substring(end + "</xdr:twoCellAnchor>".Length);
        package.SetPart("\\xl\\drawings\\drawing1.xml", new MemoryStream(Encoding.UTF8.GetBytes(drawing)));
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        var chart = new Recorder<IExcelChartReader>();

        Assert.True(new ExcelXMLFile().Read(new Recorder<IExcelRead> { ChartReader = chart.Proxy }.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        Assert.Equal("Fruit", chart.Args("ExcelAddChart")[2]);
        // The position arrives as a CT_OneCellAnchor in ExcelSetChartPosAndSize's fourth argument,
        // with its from column as written in the file.
        Assert.Equal(2, ((CT_OneCellAnchor) chart.Args("ExcelSetChartPosAndSize")[3]).from.col);
    }

    [Fact]
    public void HslColourOfASeriesIsReadInDrawingMLUnits()
    {
        // chart.xlsx with its series filled in a:hslClr red (hue 0 degrees, saturation 100 %, luminance 50 %, in 60000ths of a
        // degree and 1000ths of a percent).
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "chart.xlsx")));
        string chart = new StreamReader(package.GetPart("\\xl\\charts\\chart1.xml")).ReadToEnd();
        // The first srgbClr 99ccff in the part, the series fill, is swapped for the HSL colour.
        int fill = chart.IndexOf("<a:srgbClr val=\"99ccff\"/>");
        chart = chart.Substring(0, fill) + "<a:hslClr hue=\"0\" sat=\"100000\" lum=\"50000\"/>" + chart.Substring(fill + "<a:srgbClr val=\"99ccff\"/>".Length);
        package.SetPart("\\xl\\charts\\chart1.xml", new MemoryStream(Encoding.UTF8.GetBytes(chart)));
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        var reader = new Recorder<IExcelChartReader>();

        Assert.True(new ExcelXMLFile().Read(new Recorder<IExcelRead> { ChartReader = reader.Proxy }.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        var color = ((SeriesCache) reader.Args("ExcelSetSeires")[3]).SeriesPattern.Fill.ForeColor;
        // red, to the step of the 0..255 scale the colour's HSL goes through (luminance 127/255)
        Assert.InRange(color.R, 254, 255);
        // Green and blue together at most 1 allows the same one-step rounding.
        Assert.InRange(color.G + color.B, 0, 1);
    }

    [Fact]
    public void TransparencyOfADarkenedColourIsKept()
    {
        // chart.xlsx with its series filled half transparent in the system window colour darkened to half its luminance.
        var package = ZipPackage.Load(File.OpenRead(Path.Combine("data", "chart.xlsx")));
        string chart = new StreamReader(package.GetPart("\\xl\\charts\\chart1.xml")).ReadToEnd();
        int fill = chart.IndexOf("<a:srgbClr val=\"99ccff\"/>");
        // alpha 50000 is 50 % opacity in DrawingML's 1000ths of a percent. lumMod halves the
        // luminance of the system colour's last value FFFFFF.
        chart = chart.Substring(0, fill) + "<a:sysClr val=\"window\" lastClr=\"FFFFFF\"><a:alpha val=\"50000\"/><a:lumMod val=\"50000\"/></a:sysClr>"
            + chart.Substring(fill + "<a:srgbClr val=\"99ccff\"/>".Length);
        package.SetPart("\\xl\\charts\\chart1.xml", new MemoryStream(Encoding.UTF8.GetBytes(chart)));
        var file = new MemoryStream();
        package.Save(file);
        file.Position = 0;
        var reader = new Recorder<IExcelChartReader>();

        Assert.True(new ExcelXMLFile().Read(new Recorder<IExcelRead> { ChartReader = reader.Proxy }.Proxy, null, file, -1, null, false, ExcelOpenFlags.NoFlagsSet));

        // Only the alpha is checked: 255 × 50 % = 127.5, expected as 127.
        Assert.Equal(127, ((SeriesCache) reader.Args("ExcelSetSeires")[3]).SeriesPattern.Fill.ForeColor.A);
    }

    [Fact]
    public void ChartSheetIsASheetOnlyForAReaderWithAChartReader()
    {
        var withCharts = new Recorder<IExcelRead> { ChartReader = new Recorder<IExcelChartReader>().Proxy };
        Assert.True(new ExcelXMLFile().Read(withCharts.Proxy, Path.Combine("data", "book.xlsx"), null, -1, null, false, ExcelOpenFlags.NoFlagsSet));
        // With a chart reader, the chart sheet of book.xlsx is added as a sheet in file order,
        // giving four sheets.
        Assert.Equal(new[] { "Data", "Chart", "Second", "Hidden" }, withCharts.Calls.Where(c => c.MethodName == "ExcelAddSheet").Select(c => c.Args[0]));
        // The last cell set to "two" is on sheet index 2: Data is 0 and Chart 1, so Second is 2.
        Assert.Equal((short) 2, withCharts.Calls.Last(c => c.MethodName == "ExcelSetCellValue" && "two".Equals(c.Args[3])).Args[0]);
    }

    // A chart writer with one chart: "Fruit", a clustered column chart of B1:B3 by A1:A3, in the anchor given.
    static Recorder<IExcelChartWriter> ChartWriter(CT_TwoCellAnchor anchor)
    {
        var series = new SeriesCache { SeriesType = SeriesType.ClusteredBar, SeriesName = "Fruit", ValueFormula = "Sheet1!$B$1:$B$3",
            ValueList = new List<double> { 3, 5, 2 }, CategotyFormula = "Sheet1!$A$1:$A$3", CategoryValueList = new List<string> { "Apples", "Pears", "Plums" } };
        // Every ExcelGetSeries call appends the same series to the caller's list in argument four.
        // ExcelGetPlotAreaTypes returns one Y plot area, and ExcelGetChartAnchor names the chart
        // and gives the anchor. ChartCount 1 makes ExcelGetChartCount report one chart.
        var chart = new Recorder<IExcelChartWriter> { OnCall = (name, args) =>
        {
            if (name == "ExcelGetSeries") ((List<SeriesCache>) args[3]).Add(series);
            if (name == "ExcelGetPlotAreaTypes") args[2] = new List<PlotAreaType> { PlotAreaType.YPlotArea };
            if (name == "ExcelGetChartAnchor") { args[2] = "Fruit"; args[3] = anchor; }
        }, ChartCount = 1 };
        return chart;
    }

    [Fact]
    public void ChartOfTheWriterBecomesAChartSpace()
    {
        // The chart writer is returned for the IExcelWrite getter whose name starts with
        // ExcelChart, so GetChartSpace finds the one chart.
        var writer = new Recorder<IExcelWrite> { ChartReader = ChartWriter(null).Proxy };

        var bar = ChartXmlConverter.GetChartSpace(writer.Proxy, 0, 0).chart.plotArea.Items.OfType<CT_BarChart>().Single();
        Assert.Equal(ST_BarGrouping.clustered, bar.grouping.val);
        Assert.Equal("Sheet1!$B$1:$B$3", ((CT_NumRef) bar.ser.Single().val.Item).f);
        // Cached values come out as text points, one per value, in series order.
        Assert.Equal(new[] { "3", "5", "2" }, ((CT_NumRef) bar.ser[0].val.Item).numCache.pt.Select(p => p.v));
        Assert.Equal("Sheet1!$A$1:$A$3", ((CT_StrRef) bar.ser[0].cat.Item).f);
    }

    [Fact]
    public void ThreeDViewKeepsItsRotationAndElevation()
    {
        var chart = ChartWriter(null);
        // The plain writer's hook is kept and called first, so the added 3D view comes on top of
        // its series, plot area types and anchor.
        var write = chart.OnCall;
        chart.OnCall = (name, args) =>
        {
            write(name, args);
            if (name == "ExcelGetPlotArea3DView") args[3] = new View3DInfo { anRot = 15, anElev = 20, pcDepth = 100, RightAngle = true };
        };
        var writer = new Recorder<IExcelWrite> { ChartReader = chart.Proxy };

        var view = ChartXmlConverter.GetChartSpace(writer.Proxy, 0, 0).chart.view3D;
        // anRot becomes rotY and anElev becomes rotX.
        Assert.Equal(15, view.rotY.val);
        Assert.Equal(20, view.rotX.val);
    }

    // An adapter that takes shapes: it keeps the drawing ExcelXMLFile hands it and gives its pictures back when saving, with the
    // charts of a chart writer.
    class ShapeAdapter : FarPoint.Com.Excel.Excel, IExcelXml, IExcelBiffWrite
    {
        public CT_Drawing1 Drawing;
        public List<Blip> Blips;
        public IExcelChartWriter ChartWriter;
        /// <summary>
        /// The chart writer is offered through IExcelBiffWrite's property; null unless set.
        /// </summary>
        IExcelChartWriter IExcelBiffWrite.ExcelChartWriter { get { return ChartWriter; } }
        public ShapeAdapter(IntPtr hWnd) : base(new FPCONTROL { hWnd = hWnd }) { }
        /// <summary>
        /// Reading hands the sheet's drawing and blips here, and they are kept for ExcelGetShapes
        /// when saving.
        /// </summary>
        bool IExcelXml.ExcelSetShapes(short sheet, CT_OfficeStyleSheet themes, CT_Drawing1 drawing, List<Blip> blips) { Drawing = drawing; Blips = blips; return true; }
        /// <summary>
        /// Only two-cell anchors holding a picture are given back, with all kept blips; the chart's
        /// frame is left out, and charts come from ChartWriter instead.
        /// </summary>
        bool IExcelXml.ExcelGetShapes(short sheet, List<CT_AbsoluteAnchor> absolute, List<CT_OneCellAnchor> oneCell, List<CT_TwoCellAnchor> twoCell, List<Blip> blips)
        {
            twoCell.AddRange(Drawing.twoCellAnchor.Where(a => a.Item is CT_Picture1));
            blips.AddRange(Blips);
            return true;
        }
    }

    /// <summary>
    /// Reads a cell's value as text from the control window, column then row counted from 1, into a
    /// buffer of capacity 256.
    /// </summary>
    static string Value(IntPtr hWnd, int col, int row)
    {
        var text = new StringBuilder(256);
        SpreadDll.SSGetValue(hWnd, col, row, text);
        return text.ToString();
    }

    [Fact]
    public void ChartWorkbookOpensThroughEsIntoTheControlAndSavesAgainWithItsPicture()
    {
        IntPtr control = new IntPtr(0x6301);
        // A fresh temporary directory per run, removed with everything in it in finally,
        // LibreOffice profile and CSV included.
        var dir = Path.Combine(Path.GetTempPath(), "chart" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "saved.xlsx");
        try
        {
            // Reading fills the control's cells and hands the drawing to ExcelSetShapes; with no
            // chart writer set, the chart itself is skipped.
            var adapter = new ShapeAdapter(control) { Context = new Context(file, 0, false, -1, -1, null, null) };
            Assert.True(new ExcelXMLFile().Read(adapter, Path.Combine("data", "chart.xlsx"), null, -1, null, false, ExcelOpenFlags.NoFlagsSet));
            // Column, row from 1: A1 Apples, B1 3, A3 Plums, B3 2.
            Assert.Equal(new[] { "Apples", "3", "Plums", "2" }, new[] { Value(control, 1, 1), Value(control, 2, 1), Value(control, 1, 3), Value(control, 2, 3) });
            Assert.Equal("image1.png", adapter.Blips.Single().Name); // the chart's frame comes too; its chart is skipped (no chart reader)
            Assert.Equal(2, adapter.Drawing.twoCellAnchor.Length);

            // The chart's frame anchor from reading goes to the chart writer, so the written chart
            // takes its old place.
            var frame = adapter.Drawing.twoCellAnchor.Single(a => a.Item is CT_GraphicalObjectFrame);
            // The saver gets the drawing and blips kept by reading and a chart writer with the one
            // Fruit chart; Load is called on it before Write.
            var saver = new ShapeAdapter(control) { Context = new Context(file, 0, true, -1, -1, null, null), Drawing = adapter.Drawing, Blips = adapter.Blips,
                ChartWriter = ChartWriter(frame).Proxy };
            saver.Load();
            Assert.True(new ExcelXMLFile().Write(saver, file, null, ExcelSaveFlags.UseOOXMLFormat));
            var chart = new Recorder<IExcelChartReader>();
            var reread = new Recorder<IExcelRead> { ChartReader = chart.Proxy };
            Assert.True(new ExcelXMLFile().Read(reread.Proxy, file, null, -1, null, false, ExcelOpenFlags.NoFlagsSet));
            // Reading the saved file with a chart reader yields the clustered bar series, so the
            // written frame and chart part are linked.
            Assert.Equal(SeriesType.ClusteredBar, ((SeriesCache) chart.Args("ExcelSetSeires")[3]).SeriesType); // the chart's frame refers to its part
            var picture = (CT_Picture1) ((CT_Drawing1) reread.Args("ExcelSetShapes")[2]).twoCellAnchor.Single(a => a.Item is CT_Picture1).Item;
            var blip = ((List<Blip>) reread.Args("ExcelSetShapes")[3]).Single();
            // The picture's XML refers to its blip by relationship id in an embed attribute, so
            // picture and image part still match after saving.
            Assert.Contains(":embed=\"" + blip.Id + "\"", string.Concat(picture.any.Select(e => e.OuterXml)));
            Assert.Equal(0x89, blip.Stream.ReadByte());

            // The LibreOffice check runs only where /usr/bin/soffice exists; elsewhere the test
            // ends after the round trip.
            if (!File.Exists("/usr/bin/soffice"))
                return;
            // A profile inside the temporary directory keeps LibreOffice away from the user's own
            // profile. It converts the saved book headless to saved.csv, and WaitForExit allows
            // 180000 ms, three minutes.
            var info = new System.Diagnostics.ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to csv --outdir " + dir + " " + file)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(info))
                Assert.True(process.WaitForExit(180000));
            // The CSV must show all three rows, Pears,5 included, as LibreOffice reads the saved
            // cells.
            Assert.Equal(new[] { "Apples,3", "Pears,5", "Plums,2" }, File.ReadAllLines(Path.Combine(dir, "saved.csv")));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void TextWithAControlCharacterRoundTrips()
    {
        IntPtr source = new IntPtr(0x6302), target = new IntPtr(0x6303);
        // The text holds a control character and a literal in OOXML's _xHHHH_ escape form; both
        // must survive writing and reading to come back unchanged.
        SpreadDll.SSSetValue(source, 1, 1, "a\u0001b_x0041_");
        var stream = new MemoryStream();
        // One control is saved into a memory stream, and a second control reads that stream; the
        // Context flags differ between writer and reader.
        var from = new FarPoint.Com.Excel.Excel(new FPCONTROL { hWnd = source }) { Context = new Context("a.xlsx", 0, true, -1, -1, null, null) };
        from.Load();
        Assert.True(new ExcelXMLFile().Write(from, null, stream, ExcelSaveFlags.UseOOXMLFormat));
        var to = new FarPoint.Com.Excel.Excel(new FPCONTROL { hWnd = target }) { Context = new Context("a.xlsx", 0, false, -1, -1, null, null) };
        Assert.True(new ExcelXMLFile().Read(to, null, stream, -1, null, false, ExcelOpenFlags.NoFlagsSet));
        Assert.Equal("a\u0001b_x0041_", Value(target, 1, 1));
    }
}
