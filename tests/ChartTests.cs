using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using GrapeCity.Office.Package;
using Xunit;

// tests/data/chart.xlsx: made with LibreOffice (soffice --convert-to xlsx) from a sheet with A1:B3 = Apples 3, Pears 5, Plums 2,
// a column chart "Fruit" of B1:B3 by A1:A3 and an 8x8 picture "Pic".
public class ChartTests
{
    const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

    // The library's caller: an IExcelRead and an IExcelChartReader that answer true and keep each call made on them.
    class Recorder<T> : RealProxy
    {
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();
        public object ChartReader;
        public System.Action<string, object[]> OnCall = (name, args) => { };
        public Recorder() : base(typeof(T)) { }
        public T Proxy { get { return (T) GetTransparentProxy(); } }
        public object[] Args(string name) { return Calls.First(c => c.MethodName == name).Args; }
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            Calls.Add(call);
            var method = (System.Reflection.MethodInfo) call.MethodBase;
            var args = (object[]) call.Args.Clone();
            foreach (var p in method.GetParameters().Where(p => p.IsOut && p.ParameterType.GetElementType().IsValueType))
                args[p.Position] = System.Activator.CreateInstance(p.ParameterType.GetElementType());
            OnCall(call.MethodName, args);
            var type = method.ReturnType;
            object result = call.MethodName.StartsWith("get_ExcelChart") ? ChartReader
                : type == typeof(bool) ? true : type.IsValueType && type != typeof(void) ? System.Activator.CreateInstance(type) : null;
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }

    static m DrawingPart(out bi package)
    {
        package = new bi(bne.Load(File.OpenRead(Path.Combine("data", "chart.xlsx"))));
        return PackageRelationships.ReadRelationships(package).GetFirstByContentType(Rel + "officeDocument")
            .GetFirstByContentType(Rel + "worksheet").GetFirstByContentType(Rel + "drawing");
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)] // the adapter hands in no chart reader: the chart is skipped, the picture still read
    public void DrawingPartHandsPictureAndChartToTheReader(bool withChartReader)
    {
        bi package;
        var drawingPart = DrawingPart(out package);
        var chart = new Recorder<IExcelChartReader>();
        var reader = new Recorder<IExcelRead> { ChartReader = withChartReader ? chart.Proxy : null };

        Assert.True(DrawingPartHelper.ReadDrawing(reader.Proxy, null, 0, drawingPart, package, ExcelOpenFlags.NoFlagsSet));

        var shapes = reader.Args("ExcelSetShapes");
        Assert.Equal(2, ((CT_Drawing1) shapes[2]).twoCellAnchor.Length);
        var blip = ((List<Blip>) shapes[3]).Single();
        Assert.Equal("image1.png", blip.Name);
        Assert.Equal(0x89, blip.Stream.ReadByte());
        if (!withChartReader)
        {
            Assert.Empty(chart.Calls);
            return;
        }
        Assert.Equal(new object[] { (short) 0, 0, "Fruit", true }, chart.Args("ExcelAddChart"));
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
    public void ChartOfTheWriterBecomesAChartSpace()
    {
        var series = new SeriesCache { SeriesType = SeriesType.ClusteredBar, SeriesName = "Fruit", ValueFormula = "Sheet1!$B$1:$B$3",
            ValueList = new List<double> { 3, 5, 2 }, CategotyFormula = "Sheet1!$A$1:$A$3", CategoryValueList = new List<string> { "Apples", "Pears", "Plums" } };
        var chart = new Recorder<IExcelChartWriter> { OnCall = (name, args) =>
        {
            if (name == "ExcelGetSeries") ((List<SeriesCache>) args[3]).Add(series);
            if (name == "ExcelGetPlotAreaTypes") args[2] = new List<PlotAreaType> { PlotAreaType.YPlotArea };
        } };
        var writer = new Recorder<IExcelWrite> { ChartReader = chart.Proxy };

        var bar = bmf.b(writer.Proxy, 0, 0).chart.plotArea.Items.OfType<CT_BarChart>().Single();
        Assert.Equal(ST_BarGrouping.clustered, bar.grouping.val);
        Assert.Equal("Sheet1!$B$1:$B$3", ((CT_NumRef) bar.ser.Single().val.Item).f);
        Assert.Equal(new[] { "3", "5", "2" }, ((CT_NumRef) bar.ser[0].val.Item).numCache.pt.Select(p => p.v));
        Assert.Equal("Sheet1!$A$1:$A$3", ((CT_StrRef) bar.ser[0].cat.Item).f);
    }
}
