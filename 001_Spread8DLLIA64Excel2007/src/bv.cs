/*
 * Holds horizontal and vertical alignment, indent and rotation values behind paired get and set
 * methods, and only rotation is range-checked when set.
 */
using System;
using FarPoint.Excel;

internal class bv
{
    private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center;
    private VerticalAlignment verticalAlignment = VerticalAlignment.Center;
    /// <summary>
    /// Indent starts at zero, and its setter stores any value without a check.
    /// </summary>
    private int indent;
    private int rotation = 0;
    public HorizontalAlignment b() { return horizontalAlignment; }
    public void a(HorizontalAlignment value) { horizontalAlignment = value; }
    public VerticalAlignment a() { return verticalAlignment; }
    public void a(VerticalAlignment value) { verticalAlignment = value; }
    public int c() { return indent; }
    public void b(int value) { indent = value; }
    public int d() { return rotation; }
    public void a(int value)
    {
        // Accepts 0 through 180 inclusive, so 180 is stored, while -1 or 181 throws before the
        // field changes and the earlier rotation stays.
        if (value < 0 || value > 180)
        {
            throw new ArgumentOutOfRangeException("value", ExceptionStrings.ResourceManager.GetString("PriraLio.ValueOutOfRangeFrom0To180"));
        }
        rotation = value;
    }
}
