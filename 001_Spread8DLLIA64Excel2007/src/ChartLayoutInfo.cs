using System.Drawing;
using FarPoint.Excel;

internal class ChartLayoutInfo
{
    private bool isTwoCellAnchor;
    private PositionMode firstMode;
    private PositionMode secondMode;

    private short firstIndex;
    private short secondIndex;
    private short thirdIndex;
    private short fourthIndex;
    private PointF location;
    private SizeF size;

    public bool c() { return isTwoCellAnchor; }
    public void a(bool value) { isTwoCellAnchor = value; }
    public PositionMode e() { return firstMode; }
    public void b(PositionMode value) { firstMode = value; }
    public PositionMode h() { return secondMode; }
    public void a(PositionMode value) { secondMode = value; }
    public short d() { return firstIndex; }
    public void d(short value) { firstIndex = value; }
    public short g() { return secondIndex; }
    public void a(short value) { secondIndex = value; }
    public short b() { return thirdIndex; }
    public void c(short value) { thirdIndex = value; }
    public short i() { return fourthIndex; }
    public void b(short value) { fourthIndex = value; }
    public PointF f() { return location; }
    public void a(PointF value) { location = value; }
    public SizeF a() { return size; }
    public void a(SizeF value) { size = value; }
}
