using FarPoint.Excel;

/// <summary>A category or date axis (c:catAx, c:dateAx) of the chart converter, with its label offset.</summary>
internal class CategoryAxisInfo : ChartAxisInfo
{
    private short labelOffset = -1;

    public new void a(int value) { id = value; }
    public new void b(int value) { crossAxisId = value; }
    public new void f(bool value) { visible = value; }
    public new void d(double value) { crossValue = value; }
    public new void f(double value) { labelUnit = value; }
    public new void g(bool value) { autoLabelUnit = value; }
    public new void e(bool value) { autoMajor = value; }
    public new void a(double value) { major = value; }
    public new void i(bool value) { isDate = value; }
    public void a(short value) { labelOffset = value; }

    public new bool a() { return autoMax; }
    public new bool b() { return isAuto; }
    public new bool c() { return autoMin; }
    public new int d() { return crossAxisId; }
    public new short e() { return labelOffset; }
    public new double f() { return major; }
    public new bool g() { return autoLabelUnit; }
    public double h() { return max; }
    public double i() { return crossValue; }
    public bool j() { return autoMinor; }
    public bool k() { return visible; }
    public CellStyleInfo l() { return format; }
    public double m() { return labelUnit; }
    public bool n() { return tickBetween; }
    public double o() { return min; }
    public AxisLocation p() { return location; }
    public double q() { return minor; }
    public new int r() { return id; }
    public new bool s() { return isDate; }
    public new int t() { return formatId; }
    public bool u() { return reverse; }
    public bool v() { return autoMajor; }
    public string w() { return formatCode; }
}
