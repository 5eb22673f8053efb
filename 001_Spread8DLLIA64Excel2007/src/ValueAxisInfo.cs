/*
 * Holds a value axis's settings, adding a logarithmic flag, log base and display units to fields
 * inherited from ChartAxisInfo; it sets only these three and the inherited cross-axis id, and
 * reads the rest through getters.
 */
using FarPoint.Excel;

/// <summary>A value axis (c:valAx) of the chart converter, with its logarithmic scale and display units.</summary>
internal class ValueAxisInfo : ChartAxisInfo
{
    private bool logarithmic;
    /// <summary>
    /// Stays 0.0 until SetLogBase runs, and is stored apart from the logarithmic flag, so a linear
    /// axis can still hold a base.
    /// </summary>
    private double logBase;
    private double displayUnits;

    public void SetCrossAxisId(int value) { crossAxisId = value; }
    public void SetDisplayUnits(double value) { displayUnits = value; }
    public void SetLogarithmic(bool value) { logarithmic = value; }
    public void SetLogBase(double value) { logBase = value; }

    /// <summary>
    /// The remaining getters read inherited fields that this class never sets.
    /// </summary>
    public bool GetAutoMax() { return autoMax; }
    public bool GetIsAuto() { return isAuto; }
    public int GetCrossAxisId() { return crossAxisId; }
    public double GetLogBase() { return logBase; }
    public double GetMajor() { return major; }
    public double GetMax() { return max; }
    public bool GetAutoMinor() { return autoMinor; }
    public double GetDisplayUnits() { return displayUnits; }
    public bool GetLogarithmic() { return logarithmic; }
    public double GetMinor() { return minor; }
    public int GetFormatId() { return formatId; }
    public bool GetAutoMajor() { return autoMajor; }
    public string GetFormatCode() { return formatCode; }
}
