using FarPoint.Excel;

/// <summary>A series axis (c:serAx) of the chart converter.</summary>
internal class SeriesAxisInfo : ChartAxisInfo
{
    public new void f(bool value) { visible = value; }
    public new void f(double value) { labelUnit = value; }
    public new void g(bool value) { autoLabelUnit = value; }
    public new void e(bool value) { autoMajor = value; }
    public new void a(double value) { major = value; }
    public new void j(bool value) { autoMin = value; }
    public new void e(double value) { min = value; }
    public new void b(bool value) { autoMax = value; }
    public new void c(double value) { max = value; }
    public new void b(double value) { minor = value; }
    public new void b(int value) { formatId = value; }
    public new void a(bool value) { reverse = value; }

    public new bool a() { return autoMax; }
    public new bool c() { return autoMin; }
    public new double e() { return major; }
    public new bool f() { return autoLabelUnit; }
    public new double g() { return max; }
    public bool i() { return autoMinor; }
    public bool j() { return visible; }
    public CellStyleInfo k() { return format; }
    public double l() { return labelUnit; }
    public bool m() { return reverse; }
    public double n() { return min; }
    public AxisLocation o() { return location; }
    public double p() { return minor; }
    public new int s() { return formatId; }
    public new bool t() { return autoMajor; }
    public string u() { return formatCode; }
}
