using FarPoint.Excel;

/// <summary>
/// A chart axis as the xlsx chart converter (ChartXmlConverter) carries it between a c:catAx/c:dateAx/c:valAx/c:serAx and
/// IExcelChartReader/IExcelChartWriter. The kinds (CategoryAxisInfo category or date, ValueAxisInfo value, SeriesAxisInfo
/// series) reach the same fields through their own letters.
/// </summary>
internal class ChartAxisInfo
{
    protected int id;
    protected int crossAxisId;
    protected bool visible = true;
    protected bool isDate;
    protected bool isAuto;
    protected bool autoMin = true;
    protected double min;
    protected bool autoMax = true;
    protected double max;
    protected bool autoMinor = true;
    protected double minor;
    protected bool autoMajor = true;
    protected double major;
    protected bool autoLabelUnit = true;
    protected double labelUnit;
    protected bool reverse;
    protected bool tickBetween;
    protected AxisLocation location;
    protected double crossValue;
    protected int formatId;
    protected string formatCode;
    protected CellStyleInfo format;

    public int a() { return id; }
    public bool b() { return visible; }
    public bool c() { return reverse; }
    public bool d() { return tickBetween; }
    public bool e() { return isDate; }
    public bool f() { return autoMin; }
    public double g() { return min; }
    public AxisLocation r() { return location; }
    public CellStyleInfo s() { return format; }
    public double t() { return crossValue; }

    public void a(int value) { id = value; }

    public void a(bool value) { visible = value; }
    public void d(bool value) { isDate = value; }
    public void j(bool value) { isAuto = value; }
    public void e(bool value) { autoMin = value; }
    public void a(double value) { min = value; }
    public void f(bool value) { autoMax = value; }
    public void b(double value) { max = value; }
    public void h(bool value) { autoMinor = value; }
    public void d(double value) { minor = value; }
    public void g(bool value) { autoMajor = value; }
    public void c(double value) { major = value; }
    public void i(bool value) { autoLabelUnit = value; }
    public void e(double value) { labelUnit = value; }
    public void f(double value) { crossValue = value; }
    public void c(bool value) { tickBetween = value; }
    public void b(bool value) { reverse = value; }
    public void a(AxisLocation value) { location = value; }
    public void b(int value) { formatId = value; }
    public void a(string value) { formatCode = value; }
    public void a(CellStyleInfo value) { format = value; }
}
