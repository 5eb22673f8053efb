/*
 * Extends the shared axis state with a label offset and a setter for the cross-axis id. It also
 * adds read access to fields that the base class lets callers set but not read back, so
 * WriteCategoryAxis can pass those fields to the chart reader.
 */
using FarPoint.Excel;

/// <summary>A category or date axis (c:catAx, c:dateAx) of the chart converter, with its label offset.</summary>
internal class CategoryAxisInfo : ChartAxisInfo
{
    /// <summary>
    /// -1 means no offset was read. WriteCategoryAxis forwards the offset only when it is above 0
    /// and not 100, so this default is never sent.
    /// </summary>
    private short labelOffset = -1;

    public void SetCrossAxisId(int value) { crossAxisId = value; }
    public void SetLabelOffset(short value) { labelOffset = value; }

    public bool GetAutoMax() { return autoMax; }
    public bool GetIsAuto() { return isAuto; }
    public int GetCrossAxisId() { return crossAxisId; }
    public short GetLabelOffset() { return labelOffset; }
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
