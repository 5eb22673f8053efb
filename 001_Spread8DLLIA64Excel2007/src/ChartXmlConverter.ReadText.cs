/*
 * Converts the DrawingML title and legend of an Excel chart into calls on an IExcelChartReader,
 * resolving fonts, colours, text, rotation and manual layout along the way. ReadChartTitle and
 * ReadLegend are the entry points. Each builds an info object, fills it through ReadTitle or the
 * ApplyLegend helpers, patches anything still missing from the shared static CurrentFont,
 * CurrentText and CurrentColor, and then reports it to the reader. Text bodies go through
 * ReadTextBody, which takes font and colour from the first paragraph and joins all runs into one
 * string. Fonts come from GetCharacterFont, GetRunFont or CreateFont, which resolve theme
 * placeholders through GetMajorFontName and GetMinorFontName and trim the style to what the
 * installed family offers. UpdateDefaultFont sets CurrentText from the theme, and the fallbacks
 * use whatever CurrentText holds when they run.
 */
using System.Text;

internal partial class ChartXmlConverter
{
    /// <summary>
    /// Sends one chart title to the reader, or nothing at all when title is null. ReadTitle
    /// overrides whatever the XML supplies, using 18 pt when no size is given. The steps after it
    /// fill in the font, colour and layout that are still unset.
    /// </summary>
    private static void ReadChartTitle(FarPoint.Excel.IExcelChartReader reader, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Title title, short sheet, int chart)
    {
        if (title != null)
        {
            ChartTextInfo titleInfo = new ChartTextInfo();
            // The default text and formula must be set before ReadTitle. ReadTitle compares the
            // text before and after reading a rich text body to decide whether to clear the
            // formula.
            titleInfo.SetText(DefaultChartTitle); titleInfo.SetFormula(DefaultChartTitleFormula);
            // style is the font style ReadTitle found, so a fallback font can still show bold or
            // italic even when no typeface was resolved.
            ReadTitle(title, styleSheet, titleInfo, 18, out System.Drawing.FontStyle style);
            // With a CurrentFont and a Regular style, the shared font object itself is reused.
            // Otherwise a new font is built from CurrentFont's name and size, or from CurrentText
            // at 18 pt, with the style read from the XML. CreateFont returns null for an empty
            // CurrentText, so the title font can still be null after this.
            if (titleInfo.GetFont() == null)
            {
                if (CurrentFont != null)
                {
                    titleInfo.SetFont((style == System.Drawing.FontStyle.Regular) ? CurrentFont : CreateFont(CurrentFont.Name, CurrentFont.Size, style));
                }
                else
                {
                    titleInfo.SetFont(CreateFont(CurrentText, 18, style));
                }
            }
            // An Empty colour means no solid fill was read from the text, so the shared
            // CurrentColor is used instead.
            if (titleInfo.GetColor().IsEmpty)
            {
                titleInfo.SetColor(CurrentColor);
            }
            // PointF.IsEmpty is true only when X and Y are both zero. A layout element without
            // manualLayout, or one with x and y both 0, therefore gets the default location (0.5,
            // 0.02) and size (0.01, 0).
            if (titleInfo.GetLayout() == null || titleInfo.GetLayout().GetLocation().IsEmpty)
            {
                titleInfo.SetLayout(new ChartLayoutInfo());
                titleInfo.GetLayout().SetLocation(new System.Drawing.PointF(0.5f, 0.02f));
                titleInfo.GetLayout().SetSize(new System.Drawing.SizeF(0.01f, 0));
            }

            // Readers that implement IExcelChartReader2 also receive the vertical text type and
            // rotation. Plain readers get only formula, text, font and colour.
            if (reader is FarPoint.Excel.IExcelChartReader2 reader2)
            {
                reader2.ExcelSetChartTitle(sheet, chart, titleInfo.GetFormula(), titleInfo.GetFormulaReader(), titleInfo.GetText(), titleInfo.GetFont(), titleInfo.GetColor(), titleInfo.GetVerticalType(), titleInfo.GetRotation());
            }
            else
            {
                reader.ExcelSetChartTitle(sheet, chart, titleInfo.GetFormula(), titleInfo.GetFormulaReader(), titleInfo.GetText(), titleInfo.GetFont(), titleInfo.GetColor());
            }
            // GetLayout() cannot be null here because the block above creates a layout whenever
            // one is missing.
            reader.ExcelSetChartTitlePostion(sheet, chart, titleInfo.GetLayout().GetLocation(), titleInfo.GetLayout().GetSize());
            // ReadTitle sets a pattern only when the title has spPr, so border, shadow and fill
            // are sent only in that case.
            if (titleInfo.GetPattern() != null)
            {
                reader.ExcelSetChartTitleBorder(sheet, chart, titleInfo.GetPattern().Border, titleInfo.GetPattern().ShowShadow);
                reader.ExcelSetChartTitleArea(sheet, chart, titleInfo.GetPattern().Fill);
            }
        }
    }

    /// <summary>
    /// Reports a legend, or calls ExcelSetNoLegend when the chart has no legend element. Shape,
    /// text and layout are applied to a fresh ChartLegendInfo in that order. Each part is then sent
    /// to the reader only if it was produced.
    /// </summary>
    private static void ReadLegend(FarPoint.Excel.IExcelChartReader reader, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Legend legend, short sheet, int chart)
    {
        FarPoint.Excel.ChartLegendInfo legendInfo = null;

        if (legend != null)
        {
            legendInfo = new FarPoint.Excel.ChartLegendInfo();
            ApplyLegendShapeProperties(legend.spPr, styleSheet, legendInfo);
            ApplyLegendTextProperties(legend.txPr, styleSheet, legendInfo);
            ApplyLegendLayout(legend.layout, legend.legendPos, legendInfo);
        }

        if (legendInfo == null)
        {
            reader.ExcelSetNoLegend(sheet, chart);
            return;
        }

        // Font, colour and position are all sent inside this check, so the legend position reaches
        // the reader only together with text info. GetLayout() is non-null because
        // ApplyLegendLayout always stores one.
        if (legendInfo.GetText() != null)
        {
            reader.ExcelSetLegendFont(sheet, chart, legendInfo.GetText().GetFont(), legendInfo.GetText().GetColor());
            reader.ExcelSetLegendPosition(sheet, chart, legendInfo.GetLayout().GetLocation(), legendInfo.GetLayout().GetSize(), legendInfo.GetPosition(), legendInfo.GetVertical());
        }

        // A pattern exists only when the legend element had spPr.
        if (legendInfo.GetPattern() != null)
        {
            reader.ExcelSetLegendBorder(sheet, chart, legendInfo.GetPattern().Border, legendInfo.GetPattern().ShowShadow);
            reader.ExcelSetLegendArea(sheet, chart, legendInfo.GetPattern().Fill);
        }
    }

    /// <summary>
    /// Leaves the legend pattern unset when spPr is absent; otherwise stores the border, shadow and
    /// fill read by ReadPattern.
    /// </summary>
    private static void ApplyLegendShapeProperties(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties shapeProperties, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, FarPoint.Excel.ChartLegendInfo legendInfo)
    {
        if (shapeProperties != null)
        {
            FarPoint.Excel.Pattern pattern;
            ReadPattern(shapeProperties, styleSheet, out pattern);
            legendInfo.SetPattern(pattern);
        }
    }

    /// <summary>
    /// Sets the legend font and colour, with 10 pt as the size when the XML gives none. Runs even
    /// without txPr, because the final fallbacks must leave a font and a colour in place. Unlike
    /// the title, CurrentFont is never reused directly: a new font is always built from its name
    /// and size with the style read from the XML.
    /// </summary>
    private static void ApplyLegendTextProperties(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, FarPoint.Excel.ChartLegendInfo legendInfo)
    {
        if (textBody != null)
        {
            ReadTextBody(styleSheet, textBody, legendInfo.GetText(), 10, out System.Drawing.FontStyle style);
            if (legendInfo.GetText().GetFont() == null)
            {
                if (CurrentFont != null)
                {
                    legendInfo.GetText().SetFont(CreateFont(CurrentFont.Name, CurrentFont.Size, style));
                }
                else
                {
                    legendInfo.GetText().SetFont(CreateFont(CurrentText, 10, style));
                }
            }
        }
        // Reached when txPr is missing, or when CreateFont returned null because CurrentText was
        // empty. GetDefaultFont then supplies CurrentFont or a 10 pt regular CurrentText font.
        if (legendInfo.GetText().GetFont() == null)
        {
            legendInfo.GetText().SetFont(GetDefaultFont());
        }
        if (legendInfo.GetText().GetColor().IsEmpty)
        {
            legendInfo.GetText().SetColor(CurrentColor);
        }
    }

    /// <summary>
    /// A manual layout takes priority over legendPos only when both its location and its size are
    /// non-empty. Each counts as empty only when both of its values are zero. For example, x = 0.8
    /// and y = 0 with w and h missing still falls back to legendPos, because the size is empty.
    /// </summary>
    private static void ApplyLegendLayout(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Layout layout, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LegendPos legendPosition, FarPoint.Excel.ChartLegendInfo legendInfo)
    {
        ReadManualLayout(layout, out System.Drawing.PointF location, out System.Drawing.SizeF size);
        if (location.IsEmpty || size.IsEmpty)
        {
            if (legendPosition != null)
            {
                // Each position also sets whether entries stack vertically: top-right and right
                // stack, top and bottom run horizontally, and left leaves the vertical flag as it
                // was. Any other value leaves the position unchanged.
                switch (legendPosition.val)
                {
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.tr:
                        legendInfo.SetPosition(FarPoint.Excel.LegendPosition.TopRight);
                        legendInfo.SetVertical(true);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.b:
                        legendInfo.SetPosition(FarPoint.Excel.LegendPosition.Bottom);
                        legendInfo.SetVertical(false);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.t:
                        legendInfo.SetPosition(FarPoint.Excel.LegendPosition.Top);
                        legendInfo.SetVertical(false);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.l:
                        legendInfo.SetPosition(FarPoint.Excel.LegendPosition.Left);
                        break;
                    case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.r:
                        legendInfo.SetPosition(FarPoint.Excel.LegendPosition.Right);
                        legendInfo.SetVertical(true);
                        break;
                    default:
                        break;
                }
            }
        }
        // The layout is stored even when its location and size are empty, so ReadLegend can always
        // dereference GetLayout().
        legendInfo.SetLayout(new ChartLayoutInfo());
        legendInfo.GetLayout().SetLocation(location);
        legendInfo.GetLayout().SetSize(size);
    }

    /// <summary>
    /// Fills titleInfo from the title's tx, txPr, layout and spPr in that order, and later steps
    /// overwrite earlier ones. title must not be null. A null titleInfo leaves everything untouched
    /// and style Regular.
    /// </summary>
    private static void ReadTitle(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Title title, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, ChartTextInfo titleInfo, float defaultSize, out System.Drawing.FontStyle style)
    {
        style = System.Drawing.FontStyle.Regular;
        if (titleInfo != null)
        {
            if (title.tx != null && title.tx.Item != null)
            {
                if (title.tx.Item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody)
                {
                    // Holds the text set before reading, which is the caller's default title text.
                    // If the rich text changes it, the title is literal text and the default
                    // formula is cleared. If the body yields no text, the formula is kept.
                    string formula = titleInfo.GetText();
                    ReadTextBody(styleSheet, textBody, titleInfo, defaultSize, out style);
                    if (!string.Equals(formula, titleInfo.GetText()))
                    {
                        titleInfo.SetFormula(string.Empty);
                    }
                }
                else if (title.tx.Item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef stringReference)
                {
                    // A string reference stores its formula and, when the cache has values, uses
                    // the first cached string as the displayed text.
                    ReadStringReference(stringReference, titleInfo);
                }
            }

            if (title.txPr != null)
            {
                // txPr is read after tx, so a default run font or colour found there replaces the
                // one taken from the rich text. style is replaced by this call's result, which is
                // Regular when txPr has no default run properties.
                ReadTextBody(styleSheet, title.txPr, titleInfo, defaultSize, out style);
            }

            // A layout element without manualLayout still replaces the layout, but with an empty
            // location, which ReadChartTitle then swaps for its default position.
            if (title.layout != null)
            {
                ReadManualLayout(title.layout, out System.Drawing.PointF location, out System.Drawing.SizeF size);
                titleInfo.SetLayout(new ChartLayoutInfo());
                titleInfo.GetLayout().SetLocation(location);
                titleInfo.GetLayout().SetSize(size);
            }

            if (title.spPr != null)
            {
                FarPoint.Excel.Pattern pattern;
                ReadPattern(title.spPr, styleSheet, out pattern);
                titleInfo.SetPattern(pattern);
            }
        }
    }

    /// <summary>
    /// Does nothing for a null reference. When the cache has no values, the formula is still set
    /// but the text keeps its previous value.
    /// </summary>
    private static void ReadStringReference(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef stringReference, ChartTextInfo titleInfo)
    {
        if (stringReference != null)
        {
            titleInfo.SetFormula(stringReference.f);
            System.Collections.Generic.List<string> values = GetStringValues(stringReference.strCache, out int count);
            if (count > 0)
            {
                titleInfo.SetText(values[0]);
            }
        }
    }

    /// <summary>
    /// Reads font, colour, text and orientation from a text body into text. Font and colour come
    /// only from the first paragraph. Its default run properties take priority, and the first run's
    /// properties are used only when those leave no font. GetCharacterFont can return null, which
    /// is what lets the run fallback below take effect.
    /// </summary>
    private static void ReadTextBody(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody, ChartTextInfo text, float defaultSize, out System.Drawing.FontStyle style)
    {
        style = System.Drawing.FontStyle.Regular;
        if (textBody != null)
        {
            if (textBody.p != null && textBody.p.Length > 0)
            {
                if (textBody.p[0] != null)
                {
                    if (textBody.p[0].pPr != null && textBody.p[0].pPr.defRPr != null)
                    {
                        text.SetFont(GetCharacterFont(textBody.p[0].pPr.defRPr, styleSheet, defaultSize, out style));
                        if (textBody.p[0].pPr.defRPr.solidFill != null)
                        {
                            text.SetColor(GetColorBySolidColorFillProperties(textBody.p[0].pPr.defRPr.solidFill, styleSheet));
                        }
                    }
                    // The run's colour is applied only when this fallback is taken. A colour
                    // already set from the default run properties stays unless the run has its own
                    // fill.
                    if (text.GetFont() == null && textBody.p[0].r != null && textBody.p[0].r.Length > 0 && textBody.p[0].r[0] != null && textBody.p[0].r[0].rPr != null)
                    {
                        text.SetFont(GetRunFont(textBody.p[0].r[0].rPr, styleSheet, defaultSize, out style));
                        if (textBody.p[0].r[0].rPr.solidFill != null)
                        {
                            text.SetColor(GetColorBySolidColorFillProperties(textBody.p[0].r[0].rPr.solidFill, styleSheet));
                        }
                    }
                }
                if (textBody.p.Length > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    // Paragraphs are joined with "\n" and their runs concatenated, with an empty
                    // or null run text written as a single space. Paragraphs ["Sales", ""] and
                    // ["Q1"] give "Sales \nQ1". Two paragraphs without runs give "\n", which is
                    // non-empty and so becomes the text.
                    for (int paragraph = 0; paragraph < textBody.p.Length; paragraph++)
                    {
                        if (paragraph != 0)
                        {
                            builder.Append("\n");
                        }

                        if (textBody.p[paragraph].r != null)
                        {
                            for (int run = 0; run < textBody.p[paragraph].r.Length; run++)
                            {
                                if (!string.IsNullOrEmpty(textBody.p[paragraph].r[run].t))
                                {
                                    builder.Append(textBody.p[paragraph].r[run].t);
                                }
                                else
                                {
                                    builder.Append(" ");
                                }
                            }
                        }
                    }
                    // Empty output keeps the existing text, with one exception: a single paragraph
                    // with no runs and no default run properties clears it to an empty string. A
                    // txPr body with default run properties and no runs therefore leaves the title
                    // text alone.
                    if (builder.Length > 0)
                    {
                        text.SetText(builder.ToString());
                    }
                    else
                    {
                        if (textBody.p.Length == 1 && textBody.p[0].r == null)
                        {
                            if (textBody.p[0].pPr == null || textBody.p[0].pPr.defRPr == null)
                            {
                                text.SetText(string.Empty);
                            }
                        }
                    }
                }
                // Orientation is applied only when the body has at least one paragraph.
                ApplyTextBodyProperties(text, textBody.bodyPr);
            }
        }
    }

    /// <summary>
    /// The vertical type is set before rotation because NormalizeRotation depends on it. rot is
    /// divided by EXCEL_ANGLE_MULTIPLE using integer division, so any remainder is dropped before
    /// normalising.
    /// </summary>
    private static void ApplyTextBodyProperties(ITextOrientation target, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBodyProperties bodyProperties)
    {
        if (bodyProperties != null)
        {
            int rotation = bodyProperties.rot;
            target.SetVerticalType(FarPoint.Excel.ExcelXMLHelpers.ConvertST_TextVerticalTypeToTextVerticalType(bodyProperties.vert));
            target.SetRotation(rotation / FarPoint.Excel.ExcelXMLHelpers.EXCEL_ANGLE_MULTIPLE);
            target.SetRotation(NormalizeRotation(target.GetRotation(), target.GetVerticalType()));
        }
    }

    /// <summary>
    /// Maps a rotation in degrees into -90..90 for horizontal text and returns 0 for any other
    /// vertical type. The value -1000 becomes 0 before any arithmetic.
    /// </summary>
    private static int NormalizeRotation(int rotation, FarPoint.Excel.TextVerticalType verticalType)
    {
        if (verticalType == FarPoint.Excel.TextVerticalType.Horizontal)
        {
            if (rotation == -1000)
            {
                return 0;
            }
            // The C# remainder keeps the sign, so angle lies within -359..359. The two adjustments
            // bring it into -269..90. For example, -300 becomes 60 and 135 becomes -225.
            int angle = rotation % 360;
            if ((angle <= -270) && (angle >= -360))
            {
                angle += 360;
            }
            if ((angle > 90) && (angle < 360))
            {
                angle -= 360;
            }
            if (angle <= 90 && angle >= -90)
            {
                return angle;
            }
            // Angles past vertical are clamped. 200 becomes -160 after wrapping and returns -90,
            // while -225 (from 135) returns 90.
            if (angle < -90 && angle >= -180)
            {
                return -90;
            }
            if ((angle < -180) && (angle > -270))
            {
                return 90;
            }
        }

        // Only non-horizontal text reaches this line, because the checks above cover every
        // horizontal angle from -269 to 90.
        return 0;
    }

    /// <summary>
    /// Update the Fonts for Chart viewer.
    /// </summary>
    private static void UpdateDefaultFont(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet)
    {
        // Picks CurrentText from the theme: the minor font first, then the major font, each trying
        // latin, ea, then cs. The first element present wins even if its typeface is empty, in
        // which case the fallbacks below apply. Without a style sheet or font scheme, the previous
        // CurrentText is kept unless it is empty.
        if (styleSheet != null)
        {
            if (styleSheet.themeElements != null && styleSheet.themeElements.fontScheme != null)
            {
                if (styleSheet.themeElements.fontScheme.minorFont.latin != null) 
                {
                    CurrentText = styleSheet.themeElements.fontScheme.minorFont.latin.typeface;
                }
                else if (styleSheet.themeElements.fontScheme.minorFont.ea != null) 
                {
                    CurrentText = styleSheet.themeElements.fontScheme.minorFont.ea.typeface;
                }
                else if (styleSheet.themeElements.fontScheme.minorFont.cs != null) 
                {
                    CurrentText = styleSheet.themeElements.fontScheme.minorFont.cs.typeface;
                }
                else if (styleSheet.themeElements.fontScheme.majorFont.latin != null) 
                {
                    CurrentText = styleSheet.themeElements.fontScheme.majorFont.latin.typeface;
                }
                else if (styleSheet.themeElements.fontScheme.majorFont.ea != null) 
                {
                    CurrentText = styleSheet.themeElements.fontScheme.majorFont.ea.typeface;
                }
                else if (styleSheet.themeElements.fontScheme.majorFont.cs != null)
                {
                    CurrentText = styleSheet.themeElements.fontScheme.majorFont.cs.typeface;
                }
            }
        }
        // Guarantees a non-empty CurrentText, trying ChartFonts.DefaultFontName first and then
        // "Calibri". The title and legend fallback fonts are built from CurrentText.
        if (string.IsNullOrEmpty(CurrentText))
            CurrentText = ChartFonts.DefaultFontName;
        if (string.IsNullOrEmpty(CurrentText))
            CurrentText = "Calibri";
    }


    /// <summary>
    /// Forwards with no reader, so the SpreadWeb placeholder handling in GetCharacterFont never
    /// applies on this path.
    /// </summary>
    private static System.Drawing.Font GetTextBodyFont(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, float defaultSize, out System.Drawing.FontStyle style) 
    {
        return (GetTextBodyFont((FarPoint.Excel.IExcelRead)null, textBody, styleSheet, defaultSize, out style));
    }

    /// <summary>
    /// Returns the first paragraph's default run font. Only when there are no default run
    /// properties does it use the first run's font. Unlike ReadTextBody, a null font from default
    /// run properties does not fall back to the run. Returns null when the body or its paragraphs
    /// are missing.
    /// </summary>
    private static System.Drawing.Font GetTextBodyFont(FarPoint.Excel.IExcelRead excelRead, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, float defaultSize, out System.Drawing.FontStyle style)
    {
        System.Drawing.Font font = null;
        style = System.Drawing.FontStyle.Regular;
        if (textBody != null)
        {
            if (textBody.p != null && textBody.p.Length > 0)
            {
                if (textBody.p[0].pPr != null && textBody.p[0].pPr.defRPr != null)
                {
                    font = GetCharacterFont(excelRead, textBody.p[0].pPr.defRPr, styleSheet, defaultSize, out style);
                }
                else if (font == null && textBody.p[0].r != null)
                {
                    if (textBody.p[0].r.Length > 0)
                    {
                        if (textBody.p[0].r[0] != null && textBody.p[0].r[0].rPr != null)
                        {
                            font = GetRunFont(textBody.p[0].r[0].rPr, styleSheet, defaultSize, out style);
                        }
                    }
                }
            }

        }
        return font;
    }

    /// <summary>
    /// Overload for callers without a reader; only the generic "+mj-lt" and "+mn-lt" resolution
    /// applies.
    /// </summary>
    private static System.Drawing.Font GetCharacterFont(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextCharacterProperties properties, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, float defaultSize, out System.Drawing.FontStyle style) 
    {
        return (GetCharacterFont((FarPoint.Excel.IExcelRead)null, properties, styleSheet, defaultSize, out style));
    }

    /// <summary>
    /// Builds a font from character properties, or returns null when no typeface name results.
    /// Style flags come from i, b, strike and u without checking whether they were specified. size
    /// is the fallback point size and is replaced by sz when present.
    /// </summary>
    private static System.Drawing.Font GetCharacterFont(FarPoint.Excel.IExcelRead excelRead, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextCharacterProperties properties, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, float size, out System.Drawing.FontStyle style)
    {
        System.Drawing.Font font = null;
        style = System.Drawing.FontStyle.Regular;
        if (properties != null)
        {
            string fontName = string.Empty;
            if (properties.i)
            {
                style |= System.Drawing.FontStyle.Italic;
            }
            if (properties.b)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if (properties.strike != FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextStrikeType.noStrike)
            {
                style |= System.Drawing.FontStyle.Strikeout;
            }
            if (properties.u != FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextUnderlineType.none)
            {
                style |= System.Drawing.FontStyle.Underline;
            }
            byte charSet = 0;
            // The typeface lookup tries latin, ea, sym, then cs. It moves on while the name is
            // empty or is the "+mj-lt" or "+mn-lt" theme placeholder. The charset always follows
            // the typeface that was chosen.
            if (properties.latin != null)
            {
                fontName = properties.latin.typeface;
                charSet = (byte)properties.latin.charset;
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.ea != null)
                {
                    fontName = properties.ea.typeface;
                    charSet = (byte)properties.ea.charset;
                }
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.sym != null)
                {
                    fontName = properties.sym.typeface;
                    charSet = (byte)properties.sym.charset;
                }
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.cs != null)
                {
                    fontName = properties.cs.typeface;
                    charSet = (byte)properties.cs.charset;
                }
            }
            // A placeholder still left after all candidates resolves to the theme's major or minor
            // font name. That name may be empty, in which case no font is built.
            if (!string.IsNullOrEmpty(fontName) && fontName.Equals("+mj-lt"))
            {
                fontName = GetMajorFontName(styleSheet);
            }
            else if (!string.IsNullOrEmpty(fontName) && fontName.Equals("+mn-lt"))
            {
                fontName = GetMinorFontName(styleSheet);
            }
            // Applies only to SpreadWeb readers, when the name is still some other placeholder
            // starting with "+"; the latin typeface then decides. For example, latin "+mn-lt" with
            // ea "+mn-ea" leaves fontName as "+mn-ea" above, and here it becomes the theme minor
            // font name.
            if (excelRead is FarPoint.Excel.ISupportedProduct && ((FarPoint.Excel.ISupportedProduct)excelRead).Product == FarPoint.Excel.SupportedProduct.SpreadWeb && properties.latin != null && fontName.StartsWith("+", System.StringComparison.Ordinal))
            {
                string latinTypeface = properties.latin.typeface;
                if (!string.IsNullOrEmpty(latinTypeface))
                {
                    if (latinTypeface.Equals("+mn-lt", System.StringComparison.Ordinal))
                    {
                        fontName = GetMinorFontName(styleSheet);
                    }
                    else if (latinTypeface.Equals("+mj-lt", System.StringComparison.Ordinal))
                    {
                        fontName = GetMajorFontName(styleSheet);
                    }
                }
            }
            // sz is in hundredths of a point, so 1400 gives 14 pt.
            if (properties.szSpecified)
            {
                size = (float)(properties.sz / 100f);
            }
            if (!string.IsNullOrEmpty(fontName))
            {
                System.Drawing.FontFamily family;
                // If the family cannot be created, a "Microsoft Sans Serif" family is used only to
                // test which styles are available; the Font itself is still requested by fontName.
                try
                {
                    family = new System.Drawing.FontFamily(fontName);
                }
                catch
                {
                    family = new System.Drawing.FontFamily("Microsoft Sans Serif");
                }
                // The style is trimmed to what the family offers. A family without Regular gets
                // Bold. A family without Bold loses it, and one with neither Regular nor Bold gets
                // Italic instead, so a family with only an italic face ends up Italic.
                bool hasRegular = family.IsStyleAvailable(System.Drawing.FontStyle.Regular);
                if (!hasRegular)
                {
                    style |= System.Drawing.FontStyle.Bold;
                }
                if (!family.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                {
                    style &= ~System.Drawing.FontStyle.Bold;
                    if (!hasRegular)
                    {
                        style |= System.Drawing.FontStyle.Italic;
                    }                 
                }
                // The charset from the chosen typeface element is passed as the GDI character set,
                // and the size is in points.
                font = new System.Drawing.Font(fontName, size, style, System.Drawing.GraphicsUnit.Point, charSet);

            }
        }
        return font;
    }

    /// <summary>
    /// Returns the first paragraph's default run fill colour, else the first run's fill colour,
    /// else Black. The result is Color.Empty only when the body or its paragraphs are missing.
    /// </summary>
    private static System.Drawing.Color GetTextBodyColor(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet)
    {
        System.Drawing.Color color = System.Drawing.Color.Empty;
        if (textBody != null)
        {
            if (textBody.p != null && textBody.p.Length > 0)
            {
                if (textBody.p[0].pPr != null && textBody.p[0].pPr.defRPr != null && textBody.p[0].pPr.defRPr.solidFill != null)
                {
                    color = GetColorBySolidColorFillProperties(textBody.p[0].pPr.defRPr.solidFill, styleSheet);
                }
                else if (textBody.p[0].r != null && textBody.p[0].r.Length > 0 && textBody.p[0].r[0] != null && textBody.p[0].r[0].rPr != null && textBody.p[0].r[0].rPr.solidFill != null)
                {
                    color = GetColorBySolidColorFillProperties(textBody.p[0].r[0].rPr.solidFill, styleSheet);
                }
                else
                {
                    // default text color 
                    color = System.Drawing.Color.Black;
                }

            }
        }
        return color;
    }

    /// <summary>
    /// Works like GetCharacterFont with three differences: bold, italic, underline and strike count
    /// only when their Specified flags are set; the typeface order is latin, ea, cs, sym; and there
    /// is no SpreadWeb handling.
    /// </summary>
    private static System.Drawing.Font GetRunFont(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextCharacterProperties properties, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, float size, out System.Drawing.FontStyle style)
    {
        style = System.Drawing.FontStyle.Regular;
        System.Drawing.Font font = null;
        if (properties != null)
        {
            if (properties.bSpecified && properties.b)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if (properties.iSpecified && properties.i)
            {
                style |= System.Drawing.FontStyle.Italic;
            }
            if (properties.uSpecified && (properties.u != FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextUnderlineType.none))
            {
                style |= System.Drawing.FontStyle.Underline;
            }
            if (properties.strikeSpecified && (properties.strike != FarPoint.Excel.EntityClassLibrary.DrawingML.ST_TextStrikeType.noStrike))
            {
                style |= System.Drawing.FontStyle.Strikeout;
            }
            string fontName = string.Empty;
            byte charSet = 0;
            if (properties.latin != null)
            {
                fontName = properties.latin.typeface;
                charSet = (byte)properties.latin.charset;
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.ea != null)
                {
                    fontName = properties.ea.typeface;
                    charSet = (byte)properties.ea.charset;
                }
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.cs != null)
                {
                    fontName = properties.cs.typeface;
                    charSet = (byte)properties.cs.charset;
                }
            }
            if (string.IsNullOrEmpty(fontName) || fontName.Equals("+mj-lt") || fontName.Equals("+mn-lt"))
            {
                if (properties.sym != null)
                {
                    fontName = properties.sym.typeface;
                    charSet = (byte)properties.sym.charset;
                }
            }
            if (!string.IsNullOrEmpty(fontName) && fontName.Equals("+mj-lt"))
            {
                fontName = GetMajorFontName(styleSheet);
            }
            else if (!string.IsNullOrEmpty(fontName) && fontName.Equals("+mn-lt"))
            {
                fontName = GetMinorFontName(styleSheet);
            }
            if (properties.szSpecified)
            {
                size = properties.sz / 100f;
            }
            if (!string.IsNullOrEmpty(fontName))
            {
                System.Drawing.FontFamily family;
                try
                {
                    family = new System.Drawing.FontFamily(fontName);
                }
                catch
                {
                    family = new System.Drawing.FontFamily("Microsoft Sans Serif");
                }
                bool hasRegular = family.IsStyleAvailable(System.Drawing.FontStyle.Regular);
                if (!hasRegular)
                {
                    style |= System.Drawing.FontStyle.Bold;
                }
                if (!family.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                {
                    style &= ~System.Drawing.FontStyle.Bold;
                    if (!hasRegular)
                    {
                        style |= System.Drawing.FontStyle.Italic;
                    }
                }
                font = new System.Drawing.Font(fontName, size, style, System.Drawing.GraphicsUnit.Point, charSet);
            }
        }
        return font;
    }

    /// <summary>
    /// Gets a major font name of the chart.
    /// </summary>
    private static string GetMajorFontName(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet)
    {
        // Takes the first present of latin, ea and cs in the theme's major font, returning its
        // typeface even if empty. The result is an empty string when there is no style sheet,
        // theme elements or font scheme.
        string fontName = string.Empty;
        if (styleSheet != null && styleSheet.themeElements != null && styleSheet.themeElements.fontScheme != null)
        {
            if (styleSheet.themeElements.fontScheme.majorFont.latin != null)
            {
                fontName = styleSheet.themeElements.fontScheme.majorFont.latin.typeface;
            }
            else if (styleSheet.themeElements.fontScheme.majorFont.ea != null)
            {
                fontName = styleSheet.themeElements.fontScheme.majorFont.ea.typeface;
            }
            else if (styleSheet.themeElements.fontScheme.majorFont.cs != null)
            {
                fontName = styleSheet.themeElements.fontScheme.majorFont.cs.typeface;
            }
        }
        return (fontName);
    }

    /// <summary>
    /// Gets a minor font name of the chart.
    /// </summary>
    /// <returns>Returns a minor font name.</returns>
    private static string GetMinorFontName(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet)
    {
        // Same lookup as GetMajorFontName, applied to the theme's minor font.
        string fontName = string.Empty;
        if (styleSheet != null && styleSheet.themeElements != null && styleSheet.themeElements.fontScheme != null)
        {
            if (styleSheet.themeElements.fontScheme.minorFont.latin != null)
            {
                fontName = styleSheet.themeElements.fontScheme.minorFont.latin.typeface;
            }
            else if (styleSheet.themeElements.fontScheme.minorFont.ea != null)
            {
                fontName = styleSheet.themeElements.fontScheme.minorFont.ea.typeface;
            }
            else if (styleSheet.themeElements.fontScheme.minorFont.cs != null)
            {
                fontName = styleSheet.themeElements.fontScheme.minorFont.cs.typeface;
            }
        }
        return (fontName);
    }

    /// <summary>
    /// Uses the same style trimming as GetCharacterFont, but with the default charset; the
    /// constructor without a unit measures size in points. Returns null for an empty name, which
    /// the legend path replaces through GetDefaultFont.
    /// </summary>
    private static System.Drawing.Font CreateFont(string fontName, float size, System.Drawing.FontStyle style)
    {
        if (!string.IsNullOrEmpty(fontName))
        {
            System.Drawing.FontFamily family;
            try
            {
                family = new System.Drawing.FontFamily(fontName);
            }
            catch
            {
                family = new System.Drawing.FontFamily("Microsoft Sans Serif");
            }
            bool hasRegular = family.IsStyleAvailable(System.Drawing.FontStyle.Regular);
            if (!hasRegular)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if (!family.IsStyleAvailable(System.Drawing.FontStyle.Bold))
            {
                style &= ~System.Drawing.FontStyle.Bold;
                if (!hasRegular)
                {
                    style |= System.Drawing.FontStyle.Italic;
                }
            }
            return new System.Drawing.Font(fontName, size, style);
        }
        return null;
    }

    /// <summary>
    /// Prefers the shared CurrentFont. Otherwise it builds a 10 pt regular font from CurrentText
    /// without checking which styles the family supports.
    /// </summary>
    private static System.Drawing.Font GetDefaultFont()
    {
        System.Drawing.Font font = CurrentFont;
        if (font == null)
            font = new System.Drawing.Font(CurrentText, 10, System.Drawing.FontStyle.Regular);
        return font;
    }

    /// <summary>
    /// Both outputs start Empty. Only the x, y, w and h values of a manualLayout are copied, each
    /// one independently. Missing w and h leave the size Empty, which callers treat as having no
    /// manual layout.
    /// </summary>
    private static void ReadManualLayout(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Layout layout, out System.Drawing.PointF location, out System.Drawing.SizeF size)
    {
        location = System.Drawing.PointF.Empty;
        size = System.Drawing.SizeF.Empty;
        if (layout != null)
        {
            if (layout.manualLayout != null)
            {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ManualLayout manualLayout = layout.manualLayout;
                if (manualLayout.x != null)
                    location.X = (float)manualLayout.x.val;
                if (manualLayout.y != null)
                    location.Y = (float)manualLayout.y.val;
                if (manualLayout.w != null)
                    size.Width = (float)manualLayout.w.val;
                if (manualLayout.h != null)
                    size.Height = (float)manualLayout.h.val;
            }
        }
    }

    /// <summary>
    /// pattern stays null when there are no shape properties. Otherwise its border, shadow flag and
    /// fill all come from AnalyzeShapePropertiesFormat.
    /// </summary>
    private static void ReadPattern(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties shapeProperties, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, out FarPoint.Excel.Pattern pattern)
    {
        pattern = null;
        if (shapeProperties != null)
        {
            pattern = new FarPoint.Excel.Pattern();
            FarPoint.Excel.BorderLine border;
            bool showShadow;
            FarPoint.Excel.FillInfo fill;
            AnalyzeShapePropertiesFormat(shapeProperties, styleSheet, out border, out showShadow, out fill);
            pattern.Border = border;
            pattern.ShowShadow = showShadow;
            pattern.Fill = fill;
        }
    }
}
