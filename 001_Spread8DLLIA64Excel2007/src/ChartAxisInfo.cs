/*
 * Holds the state that every axis kind shares, as protected fields. ReadSeriesAxis and
 * ApplyScaling fill these fields, and the Write*Axis methods replay them onto a chart reader. Most
 * scale settings come in pairs: an auto flag that starts true, and a value that ApplyScaling
 * stores when it clears that flag. The Write methods pass both the flag and the value to
 * ExcelSetAxisScale. Every field except crossAxisId has a setter here, but only some have getters;
 * the subclasses add the rest.
 */
using FarPoint.Excel;

/// <summary>
/// A chart axis as the xlsx chart converter (ChartXmlConverter) carries it between a c:catAx/c:dateAx/c:valAx/c:serAx and
/// IExcelChartReader/IExcelChartWriter. The kinds (CategoryAxisInfo category or date, ValueAxisInfo value, SeriesAxisInfo
/// series) add the accessors the converter uses on them.
/// </summary>
internal class ChartAxisInfo
{
    protected int id;
    protected int crossAxisId;
    /// <summary>
    /// Axes start visible. ReadSeriesAxis clears this for c:delete, and the Write methods call
    /// ExcelSetAxisVisible only when it is false.
    /// </summary>
    protected bool visible = true;
    protected bool isDate;
    protected bool isAuto;
    /// <summary>
    /// All auto flags start true, so an axis with no c:scaling element, or with only some of its
    /// bounds set, keeps automatic values for the rest.
    /// </summary>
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
    /// <summary>
    /// ReadSeriesAxis stores 2 for a right or top c:axPos and 0 for any other position, and leaves
    /// this field untouched when axPos is absent.
    /// </summary>
    protected AxisLocation location;
    protected double crossValue;
    protected int formatId;
    protected string formatCode;
    /// <summary>
    /// Used as a container for axis styling rather than cell styling. The axis line goes in the
    /// left border, major gridlines in the top border and minor gridlines in the bottom border.
    /// Major tick, minor tick and label visibility go in Wrap, ShrinkToFit and Locked.
    /// </summary>
    protected CellStyleInfo format;

    public int GetId() { return id; }
    public bool GetVisible() { return visible; }
    public bool GetReverse() { return reverse; }
    public bool GetTickBetween() { return tickBetween; }
    public bool GetIsDate() { return isDate; }
    public bool GetAutoMin() { return autoMin; }
    public double GetMin() { return min; }
    public AxisLocation GetLocation() { return location; }
    public CellStyleInfo GetFormat() { return format; }
    public double GetCrossValue() { return crossValue; }

    public void SetId(int value) { id = value; }

    public void SetVisible(bool value) { visible = value; }
    public void SetIsDate(bool value) { isDate = value; }
    public void SetIsAuto(bool value) { isAuto = value; }
    public void SetAutoMin(bool value) { autoMin = value; }
    public void SetMin(double value) { min = value; }
    public void SetAutoMax(bool value) { autoMax = value; }
    public void SetMax(double value) { max = value; }
    public void SetAutoMinor(bool value) { autoMinor = value; }
    public void SetMinor(double value) { minor = value; }
    public void SetAutoMajor(bool value) { autoMajor = value; }
    public void SetMajor(double value) { major = value; }
    public void SetAutoLabelUnit(bool value) { autoLabelUnit = value; }
    public void SetLabelUnit(double value) { labelUnit = value; }
    public void SetCrossValue(double value) { crossValue = value; }
    public void SetTickBetween(bool value) { tickBetween = value; }
    public void SetReverse(bool value) { reverse = value; }
    public void SetLocation(AxisLocation value) { location = value; }
    public void SetFormatId(int value) { formatId = value; }
    public void SetFormatCode(string value) { formatCode = value; }
    public void SetFormat(CellStyleInfo value) { format = value; }
}
