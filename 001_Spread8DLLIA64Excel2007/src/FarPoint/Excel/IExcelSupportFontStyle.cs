namespace FarPoint.Excel
{
    /// <summary>
    /// A cell format that says which font styles it sets (and which it clears), apart from the font itself.
    /// </summary>
    public interface IExcelSupportFontStyle
    {
        bool UseFontStyle { get; set; }
        bool IsRegularFontStyleSet { get; set; }
        bool IsBoldFontStyleSet { get; set; }
        bool IsItalicFontStyleSet { get; set; }
        bool IsUnderlineFontStyleSet { get; set; }
        bool IsNoUnderlineFontStyleSet { get; set; }
        bool IsStrikeoutFontStyleSet { get; set; }
        bool IsNoStrikeoutFontStyle { get; set; }
    }
}
