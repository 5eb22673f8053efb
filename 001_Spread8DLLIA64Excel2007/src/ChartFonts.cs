/// <summary>
/// String constants of the chart converter: DefaultFontName is the default chart font, the minor font of the default Office
/// theme (ECMA-376 Part 1, 20.1.4.1.25), used when a workbook's theme names none.
/// </summary>
internal static class ChartFonts
{
    public static readonly string DefaultFontName = "Calibri";
}
