/*
 * Describes where a chart text element sits: whether it uses a two-cell anchor, two position
 * modes, four short indices, and a floating location and size. In this document only GetLocation
 * is read, by WriteAxisTitle. WriteAxisTitle passes its X and Y to the IExcelChartReader6 or
 * IExcelChartReader5 form of ExcelSetAxisTitle, and only when a title has a layout.
 */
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

    public bool GetIsTwoCellAnchor() { return isTwoCellAnchor; }
    public void SetIsTwoCellAnchor(bool value) { isTwoCellAnchor = value; }
    public PositionMode GetFirstMode() { return firstMode; }
    public void SetFirstMode(PositionMode value) { firstMode = value; }
    public PositionMode GetSecondMode() { return secondMode; }
    public void SetSecondMode(PositionMode value) { secondMode = value; }
    public short GetFirstIndex() { return firstIndex; }
    public void SetFirstIndex(short value) { firstIndex = value; }
    public short GetSecondIndex() { return secondIndex; }
    public void SetSecondIndex(short value) { secondIndex = value; }
    public short GetThirdIndex() { return thirdIndex; }
    public void SetThirdIndex(short value) { thirdIndex = value; }
    public short GetFourthIndex() { return fourthIndex; }
    public void SetFourthIndex(short value) { fourthIndex = value; }
    public PointF GetLocation() { return location; }
    public void SetLocation(PointF value) { location = value; }
    public SizeF GetSize() { return size; }
    public void SetSize(SizeF value) { size = value; }
}
