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

    public string a() { return text; }
    public void b(string value) { text = value; }
    public string b() { return formula; }
    public void a(string value) { formula = value; }
    public BinaryReader k() { return formulaReader; }
    public Font j() { return font; }
    public void a(Font value) { font = value; }
    public Color ejk() { return color; }
    public void a(Color value) { color = value; }
    public TextVerticalType l() { return verticalType; }
    public void a(TextVerticalType value) { verticalType = value; }
    public int h() { return rotation; }
    public void a(int value) { rotation = value; }
    public ChartLayoutInfo t() { return layout; }
    public void a(ChartLayoutInfo value) { layout = value; }
    public Pattern w() { return pattern; }
    public void a(Pattern value) { pattern = value; }

    TextVerticalType ITextOrientation.a() { return verticalType; }
    int ITextOrientation.b() { return rotation; }
}
