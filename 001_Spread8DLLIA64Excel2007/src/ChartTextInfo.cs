using System.Drawing;
using System.IO;
using FarPoint.Excel;

/// <summary>
/// The text of a chart title, axis title or legend as the chart converter (ChartXmlConverter) carries it: text and formula, font,
/// colour, direction and rotation (ITextOrientation), layout (ChartLayoutInfo) and frame (Pattern).
/// </summary>
internal class ChartTextInfo : ITextOrientation
{
    private string text;
    private string formula;
    private BinaryReader formulaReader;
    private Font font;
    private Color color;
    private TextVerticalType verticalType;
    private int rotation;
    private ChartLayoutInfo layout;
    private Pattern pattern;

    public string GetText() { return text; }
    public void SetText(string value) { text = value; }
    public string GetFormula() { return formula; }
    public void SetFormula(string value) { formula = value; }
    public BinaryReader GetFormulaReader() { return formulaReader; }
    public Font GetFont() { return font; }
    public void SetFont(Font value) { font = value; }
    public Color GetColor() { return color; }
    public void SetColor(Color value) { color = value; }
    public TextVerticalType GetVerticalType() { return verticalType; }
    public void SetVerticalType(TextVerticalType value) { verticalType = value; }
    public int GetRotation() { return rotation; }
    public void SetRotation(int value) { rotation = value; }
    public ChartLayoutInfo GetLayout() { return layout; }
    public void SetLayout(ChartLayoutInfo value) { layout = value; }
    public Pattern GetPattern() { return pattern; }
    public void SetPattern(Pattern value) { pattern = value; }
}
