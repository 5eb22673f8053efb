/*
 * Exposes a series axis's scale settings through getters only: maximum, major unit, minor unit and
 * label unit, each beside an auto flag, plus a number format id and code. Nothing shown here sets
 * them.
 */
using FarPoint.Excel;

/// <summary>A series axis (c:serAx) of the chart converter.</summary>
internal class SeriesAxisInfo : ChartAxisInfo
{

    public bool GetAutoMax() { return autoMax; }
    public double GetMajor() { return major; }
    public bool GetAutoLabelUnit() { return autoLabelUnit; }
    public double GetMax() { return max; }
    public bool GetAutoMinor() { return autoMinor; }
    public double GetLabelUnit() { return labelUnit; }
    public double GetMinor() { return minor; }
    public int GetFormatId() { return formatId; }
    public bool GetAutoMajor() { return autoMajor; }
    public string GetFormatCode() { return formatCode; }
}
