using FarPoint.Excel;

/// <summary>A value axis (c:valAx) of the chart converter, with its logarithmic scale and display units.</summary>
internal class ValueAxisInfo : ChartAxisInfo
{
    private bool logarithmic;
    private double logBase;
    private double displayUnits;

    public new void a(int value) { id = value; }
    public new void b(int value) { crossAxisId = value; }
    public void c(int value) { formatId = value; }
    public new void f(bool value) { visible = value; }
    public new void c(double value) { crossValue = value; }
    public new void e(double value) { displayUnits = value; }
    public new void g(bool value) { logarithmic = value; }
    public void g(double value) { logBase = value; }
    public void k(bool value) { autoMin = value; }
    public new void b(double value) { min = value; }
    public new void b(bool value) { autoMax = value; }
    public new void f(double value) { max = value; }
    public new void i(bool value) { autoMinor = value; }
    public void h(double value) { minor = value; }
    public new void e(bool value) { autoMajor = value; }
    public new void d(double value) { major = value; }
    public new void h(bool value) { autoLabelUnit = value; }
    public new void a(double value) { labelUnit = value; }
    public new void a(bool value) { reverse = value; }

    public new bool a() { return autoMax; }
    public new bool b() { return isAuto; }
    public new bool c() { return autoMin; }
    public new int d() { return crossAxisId; }
    public new double e() { return logBase; }
    public new double f() { return major; }
    public double h() { return max; }
    public double i() { return crossValue; }
    public bool j() { return autoMinor; }
    public bool k() { return visible; }
    public double l() { return displayUnits; }
    public bool m() { return logarithmic; }
    public CellStyleInfo n() { return format; }
    public bool p() { return tickBetween; }
    public double q() { return min; }
    public new AxisLocation r() { return location; }
    public new double s() { return minor; }
    public new int t() { return id; }
    public bool u() { return isDate; }
    public int v() { return formatId; }
    public bool w() { return reverse; }
    public bool x() { return autoMajor; }
    public string y() { return formatCode; }
}
