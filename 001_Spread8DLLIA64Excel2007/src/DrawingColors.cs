using System.Drawing;

/// <summary>
/// Colour constants of the drawing and chart readers: NoColor is the colour of a DrawingML fill that names no colour
/// (no colour: the reader then takes the chart's or the theme's).
/// </summary>
internal static class DrawingColors
{
    public static readonly Color NoColor = Color.Empty;
}
