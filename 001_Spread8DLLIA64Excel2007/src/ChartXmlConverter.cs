/*
 * Converts charts between the application's chart model and DrawingML chart XML, in both
 * directions. On the write side, helpers query an IExcelChartWriter for axis scales, label
 * formats, legend settings and styles, and build CT_ objects: axes, legends, text bodies, fills,
 * borders and layouts. Several of these helpers build on one another; for example, FillLegend
 * relies on SetManualLayout, SetTextBody, ApplyFill and ApplyBorder. On the read side, ReadChart
 * parses a chart part and pushes its settings into an IExcelChartReader. It first sets the static
 * PlotAreaTypes, CurrentFont, CurrentColor and default-title fields, and the later plot area,
 * wall, title and legend reads share them. ReadChart then removes the chart part from the package.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using A = FarPoint.Excel.EntityClassLibrary.DrawingML;

using FarPoint.Excel;
    internal partial class ChartXmlConverter
    {
        /// <summary>
        /// Maps a cell style onto a series axis. Tick marks always come from GetTickMarks, the left
        /// border styles the axis line, the top border gives major gridlines, the bottom border
        /// gives minor gridlines, and the font gives axis text. A null axis or style leaves the
        /// axis untouched.
        /// </summary>
        private static void ApplySeriesAxisStyle(CT_SerAx axis, CellStyleInfo style)
        {
            if (axis != null)
            {
                if (style != null)
                {
                    CT_TickMark majorTickMark;
                    CT_TickMark minorTickMark;
                    CT_TickLblPos tickLblPos;
                    GetTickMarks(style, out majorTickMark, out minorTickMark, out tickLblPos);
                    axis.majorTickMark = majorTickMark;
                    axis.minorTickMark = minorTickMark;
                    axis.tickLblPos = tickLblPos;
                    if (style.GetLeftBorder() != null)
                    {
                        axis.spPr = new CT_ShapeProperties();
                        ApplyLineFormat(style.GetLeftBorder(), axis.spPr);
                    }
                    // A gridline element is created whenever the border is visible. If the border
                    // has no line, no spPr is attached, so the gridlines keep default formatting.
                    if (style.GetTopBorder() != null && style.GetTopBorder().GetVisible())
                    {
                        axis.majorGridlines = new CT_ChartLines();
                        if (style.GetTopBorder().GetBorderLine() != null)
                        {
                            axis.majorGridlines.spPr = new CT_ShapeProperties();
                            ApplyLineFormat(style.GetTopBorder(), axis.majorGridlines.spPr);
                        }
                    }
                    if (style.GetBottomBorder() != null && style.GetBottomBorder().GetVisible())
                    {
                        axis.minorGridlines = new CT_ChartLines();
                        if (style.GetBottomBorder().GetBorderLine() != null)
                        {
                            axis.minorGridlines.spPr = new CT_ShapeProperties();
                            ApplyLineFormat(style.GetBottomBorder(), axis.minorGridlines.spPr);
                        }
                    }
                    if (style.GetFont() != null)
                    {
                        // Label text combines the font with the style's fore color, vertical text
                        // type and indent.
                        axis.txPr = CreateTextBody(style.GetFont(), style.GetForeColor(), style.GetTextVerticalType(), style.GetTextIndent());
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the writer is null or when HasSeriesAxis rejects the plot area and
        /// series type combination. Otherwise it fills a SeriesAxisInfo from three writer queries
        /// and one style lookup.
        /// </summary>
        private static SeriesAxisInfo GetSeriesAxis(IExcelChartWriter writer, short sheet, int chartIndex, int axisIndex, PlotAreaType plotAreaType, SeriesType seriesType)
        {
            SeriesAxisInfo axis = null;
            if (writer != null && HasSeriesAxis(plotAreaType, seriesType))
            {
                axis = new SeriesAxisInfo();
                bool autoMinimum;
                double minimum;
                bool autoMaximum;
                double maximum;
                bool autoMinorUnit;
                double minorUnit;
                bool autoMajorUnit;
                double majorUnit;
                bool autoLabelUnit;
                double labelUnit;
                // This overload returns min, max, minor, major and label units, each with its auto
                // flag. Each value is stored next to its flag, so an explicit value is kept even
                // when the flag says auto.
                writer.ExcelGetAxisScale(sheet, chartIndex, axisIndex, plotAreaType, AxisType.SeriesAxis, out autoMinimum, out minimum, out autoMaximum, out maximum, out autoMinorUnit, out minorUnit, out autoMajorUnit, out majorUnit, out autoLabelUnit, out labelUnit);
                axis.SetAutoMin(autoMinimum);
                axis.SetMin(minimum);
                axis.SetAutoMax(autoMaximum);
                axis.SetMax(maximum);
                axis.SetAutoMinor(autoMinorUnit);
                axis.SetMinor(minorUnit);
                axis.SetAutoMajor(autoMajorUnit);
                axis.SetMajor(majorUnit);
                axis.SetAutoLabelUnit(autoLabelUnit);
                axis.SetLabelUnit(labelUnit);
                bool reverse;
                bool tickBetween;
                AxisLocation axisLocation;
                // This overload of the same call returns the reverse, tick-between and
                // crossing-location settings.
                writer.ExcelGetAxisScale(sheet, chartIndex, axisIndex, plotAreaType, AxisType.SeriesAxis, out reverse, out tickBetween, out axisLocation);
                axis.SetReverse(reverse);
                axis.SetTickBetween(tickBetween);
                axis.SetLocation(axisLocation);
                int formatId;
                string formatCode;
                // Fetches the axis number format as both a built-in id and a format code string.
                writer.ExcelGetAxisLabelFormat(sheet, chartIndex, plotAreaType, AxisType.SeriesAxis, axisIndex, false, out formatId, out formatCode);
                axis.SetFormatId(formatId);
                axis.SetFormatCode(formatCode);
                axis.SetFormat(GetAxisStyle(writer, plotAreaType, AxisType.SeriesAxis, sheet, chartIndex, 0));
            }

            return axis;
        }

        /// <summary>
        /// Only two cases have a series (depth) axis: a YPlotArea holding a bar, area or line
        /// series type, or an XYZPlotArea holding a surface type. For example, YPlotArea with
        /// StackedArea gives true, while XYZPlotArea with Bar gives false.
        /// </summary>
        private static bool HasSeriesAxis(PlotAreaType plotAreaType, SeriesType seriesType)
        {
            if ((plotAreaType == PlotAreaType.YPlotArea && (seriesType == SeriesType.Bar || seriesType == SeriesType.StackedBar || seriesType == SeriesType.StackedBar100 || seriesType == SeriesType.ClusteredBar || seriesType == SeriesType.Area || seriesType == SeriesType.StackedArea || seriesType == SeriesType.StackedArea100 || seriesType == SeriesType.Line)) || ((plotAreaType == PlotAreaType.XYZPlotArea) && (seriesType == SeriesType.Surface || seriesType == SeriesType.SurfaceWireFrame)))
                return true;
            return false;
        }

        /// <summary>
        /// The id is the index plus the SeriesAxisId constant, so index 2 gives SeriesAxisId + 2.
        /// </summary>
        private static CT_UnsignedInt CreateSeriesAxisId(int index)
        {
            CT_UnsignedInt id = new CT_UnsignedInt();
            id.val = (uint)(index + SeriesAxisId);
            return id;
        }

        /// <summary>
        /// Scaling with minMax orientation, so values run from minimum to maximum in the normal,
        /// non-reversed direction.
        /// </summary>
        private static CT_Scaling CreateScaling()
        {
            CT_Scaling result = new CT_Scaling();
            result.orientation = new CT_Orientation();
            result.orientation.val = ST_Orientation.minMax;
            return result;
        }

        /// <summary>
        /// Fills the legend in a fixed order: layout, font, fill, then border. The border step
        /// reuses any spPr the fill created and creates one only if the fill did not. Nothing
        /// happens if the writer or legend is null.
        /// </summary>
        private static void FillLegend(IExcelChartWriter writer, A.CT_Legend legend, Int16 sheet, int chartIndex)
        {
            if (writer != null)
            {
                if (legend != null)
                {
                    PointF ptfPos;
                    SizeF stfSize;
                    writer.ExcelGetLegendPosition(sheet, chartIndex, out ptfPos, out stfSize);
                    legend.layout = new CT_Layout();
                    // Passing false means no inner layout target, so the position and size apply
                    // to the legend's outer edge.
                    SetManualLayout(legend.layout, ptfPos, stfSize, false);

                    Font legendFont;
                    Color clrText;
                    writer.ExcelGetLegendFont(sheet, chartIndex, out legendFont, out clrText);
                    if (legendFont != null)
                    {
                        legend.txPr = CreateTitleTextBody(true);
                        // Empty text yields a paragraph with no runs, so the font only sets the
                        // default run properties that legend entries inherit.
                        SetTextBody(legend.txPr, string.Empty, legendFont, clrText);
                    }

                    FillInfo legendFill;
                    writer.ExcelGetLegendArea(sheet, chartIndex, out legendFill);
                    if (legendFill != null)
                    {
                        legend.spPr = new CT_ShapeProperties();
                        ApplyFill(legend.spPr, legendFill);
                    }

                    BorderLine legendBorder;
                    bool borderFlag;
                    writer.ExcelGetLegendBorder(sheet, chartIndex, out legendBorder, out borderFlag);
                    if (legendBorder != null)
                    {
                        if (legend.spPr == null)
                            legend.spPr = new CT_ShapeProperties();
                        ApplyBorder(legend.spPr, legendBorder);
                    }
                }
            }
        }

        /// <summary>
        /// The formula is always stored. A one-entry string cache is added only when text is
        /// non-empty, so a null or empty text leaves strCache as it was.
        /// </summary>
        private static void SetStringReference(CT_StrRef reference, string formula, string text)
        {
            if (reference != null)
            {
                reference.f = formula;
                if (!string.IsNullOrEmpty(text))
                {
                    List<string> list = new List<string>();
                    list.Add(text);
                    reference.strCache = CreateStringData(list);
                }
            }
        }

        /// <summary>
        /// Does nothing when text is empty and font is null. Otherwise textBody.p is replaced with
        /// a single paragraph carrying the font defaults and at most one run.
        /// </summary>
        private static void SetTextBody(CT_TextBody textBody, string text, Font font, Color color)
        {
            if (!string.IsNullOrEmpty(text) || font != null)
            {
                List<CT_TextParagraph> listCtTextParagraphs = new List<CT_TextParagraph>();
                CT_TextParagraph ctTextParagraph = new CT_TextParagraph();
                ctTextParagraph.pPr = new CT_TextParagraphProperties();
                SetParagraphFont(ctTextParagraph.pPr, font, color);
                ctTextParagraph.r = CreateTextRuns(text);
                // pPr was assigned just above, so this test always passes, and the paragraph is
                // kept even in the font-only case with no runs.
                if (ctTextParagraph.pPr != null || (ctTextParagraph.r != null && ctTextParagraph.r.Length > 0))
                    listCtTextParagraphs.Add(ctTextParagraph);
                if (listCtTextParagraphs.Count > 0)
                    textBody.p = listCtTextParagraphs.ToArray();
            }
        }

        /// <summary>
        /// Returns null for null or empty text. Otherwise it returns a one-element array holding
        /// the whole string as a single run, without splitting on line breaks.
        /// </summary>
        private static CT_RegularTextRun[] CreateTextRuns(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            List<CT_RegularTextRun> listCtRegularTextRuns = new List<CT_RegularTextRun>();
            CT_RegularTextRun ctRegularTextRun = new CT_RegularTextRun();
            ctRegularTextRun.t = text;
            listCtRegularTextRuns.Add(ctRegularTextRun);
            return listCtRegularTextRuns.ToArray();
        }

        /// <summary>
        /// Writes the font as default run properties; a null font leaves paragraphProperties
        /// unchanged. Size is in hundredths of a point, so 10.5 pt gives 1050. Each flag is paired
        /// with its Specified switch so the attribute is actually emitted.
        /// </summary>
        private static void SetParagraphFont(CT_TextParagraphProperties paragraphProperties, Font font, Color color)
        {
            if (font != null)
            {
                CT_TextCharacterProperties characterProperties = new CT_TextCharacterProperties();
                characterProperties.sz = (int)Math.Round((font.Size * 100f));
                characterProperties.szSpecified = true;
                characterProperties.i = font.Italic;
                characterProperties.iSpecified = true;
                characterProperties.b = font.Bold;
                characterProperties.bSpecified = true;
                if (font.Strikeout)
                    characterProperties.strike = ST_TextStrikeType.sngStrike;
                else
                    characterProperties.strike = ST_TextStrikeType.noStrike;
                characterProperties.strikeSpecified = true;
                if (font.Underline)
                    characterProperties.u = ST_TextUnderlineType.sng;
                else
                    characterProperties.u = ST_TextUnderlineType.none;
                characterProperties.uSpecified = true;
                characterProperties.latin = new CT_TextFont();
                characterProperties.latin.typeface = font.Name;
                // The same typeface and charset are used for the Latin, East Asian, symbol and
                // complex-script slots. The sbyte cast keeps the low 8 bits as a signed value, so
                // a GDI charset of 128 is stored as -128.
                characterProperties.latin.charset = (sbyte)font.GdiCharSet;
                characterProperties.ea = new CT_TextFont();
                characterProperties.ea.typeface = font.Name;
                characterProperties.ea.charset = (sbyte)font.GdiCharSet;
                characterProperties.sym = new CT_TextFont();
                characterProperties.sym.typeface = font.Name;
                characterProperties.sym.charset = (sbyte)font.GdiCharSet;
                characterProperties.cs = new CT_TextFont();
                characterProperties.cs.typeface = font.Name;
                characterProperties.cs.charset = (sbyte)font.GdiCharSet;
                characterProperties.solidFill = new CT_SolidColorFillProperties();
                characterProperties.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(color);
                paragraphProperties.defRPr = characterProperties;
            }
        }

        /// <summary>
        /// Builds a manual layout in edge mode, where x and y give the left and top edges. The
        /// xMode and yMode fields share one CT_LayoutMode instance. When inner is true, the target
        /// is the inner plot rectangle. Width and height are written only when the size is
        /// non-empty, meaning both dimensions are nonzero.
        /// </summary>
        private static void SetManualLayout(CT_Layout layout, PointF position, SizeF size, bool inner)
        {
            if (layout != null)
            {
                layout.manualLayout = new CT_ManualLayout();
                CT_LayoutMode ctLayoutMode = new CT_LayoutMode();
                if (inner)
                {
                    layout.manualLayout.layoutTarget = new CT_LayoutTarget();
                    layout.manualLayout.layoutTarget.val = ST_LayoutTarget.inner;
                }
                ctLayoutMode.val = ST_LayoutMode.edge;
                layout.manualLayout.xMode = ctLayoutMode;
                layout.manualLayout.yMode = ctLayoutMode;
                layout.manualLayout.x = new CT_Double();
                layout.manualLayout.x.val = position.X;
                layout.manualLayout.y = new CT_Double();
                layout.manualLayout.y.val = position.Y;
                if (!size.IsEmpty)
                {
                    layout.manualLayout.w = new CT_Double();
                    layout.manualLayout.w.val = size.Width;
                    layout.manualLayout.h = new CT_Double();
                    layout.manualLayout.h.val = size.Height;
                }
            }
        }

        /// <summary>
        /// Applies the border first, then the fill. Both callees return early on null, so a pattern
        /// with only one part is fine.
        /// </summary>
        private static void ApplyPattern(CT_ShapeProperties shapeProperties, Pattern pattern)
        {
            if (pattern != null && shapeProperties != null)
            {
                ApplyBorder(shapeProperties, pattern.Border);
                ApplyFill(shapeProperties, pattern.Fill);
            }
        }

        /// <summary>
        /// Picks one fill kind. An image fill writes nothing. If both colors are set, the result is
        /// a two-stop gradient. Otherwise it is a solid fill, a no-op, or noFill, depending on
        /// EmptyColors and ShadingStyle.
        /// </summary>
        private static void ApplyFill(CT_ShapeProperties shapeProperties, FillInfo fill)
        {
            if (fill != null && shapeProperties != null)
            {
                if (fill.Image != null)
                    return;
                Color backColor = fill.BackColor;
                if (!backColor.IsEmpty)
                {
                    Color foreColor = fill.ForeColor;
                    if (!foreColor.IsEmpty)
                    {
                        // Fore color sits at 0 percent and back color at 100 percent. For example,
                        // Blue fore, White back and Vertical shading give stops Blue then White
                        // with angle 90 * 60000 = 5400000.
                        shapeProperties.gradFill = new CT_GradientFillProperties();
                        List<CT_GradientStop> ctGradientStopList = new List<CT_GradientStop>();
                        CT_GradientStop ctGradientStop1 = CreateGradientStop(fill.ForeColor, 0);
                        ctGradientStopList.Add(ctGradientStop1);
                        CT_GradientStop ctGradientStop2 = CreateGradientStop(fill.BackColor, 100);
                        ctGradientStopList.Add(ctGradientStop2);
                        shapeProperties.gradFill.gsLst = ctGradientStopList.ToArray();
                        if (fill.ShadingStyle != ShadingStyle.None)
                        {
                            shapeProperties.gradFill.lin = new CT_LinearShadeProperties();
                            shapeProperties.gradFill.lin.ang = GetGradientAngle(fill.ShadingStyle);
                            shapeProperties.gradFill.lin.angSpecified = true;
                        }
                        return;
                    }
                }
                // Reached only when the back or fore color is empty. If colors are flagged
                // non-empty or shading is set, the fore color becomes a solid fill; an empty fore
                // color adds nothing, but the method still returns before noFill.
                if (!fill.EmptyColors || fill.ShadingStyle != ShadingStyle.None)
                {
                    if (!fill.ForeColor.IsEmpty)
                    {
                        shapeProperties.solidFill = new CT_SolidColorFillProperties();
                        shapeProperties.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(fill.ForeColor);
                    }
                    return;
                }
                
                shapeProperties.noFill = new CT_NoFillProperties();
            }
        }

        /// <summary>
        /// Converts the shading style to a DrawingML angle in 60000ths of a degree. For example,
        /// DiagonalDown gives 135 * 60000 = 8100000, and any style not listed gives 0.
        /// </summary>
        private static int GetGradientAngle(ShadingStyle shadingStyle)
        {
            int num = 0;
            switch (shadingStyle)
            {
                case ShadingStyle.DiagonalDown:
                    num = 135;
                    break;

                case ShadingStyle.DiagonalUp:
                    num = 45;
                    break;

                case ShadingStyle.FromCenter:
                    num = 315;
                    break;

                case ShadingStyle.FromCorner:
                    num = 225;
                    break;

                case ShadingStyle.Horizontal:
                    num = 0;
                    break;

                case ShadingStyle.Vertical:
                    num = 90;
                    break;
            }
            return (num * 60000);
        }

        /// <summary>
        /// Returns null for an empty color. Otherwise the position is percent times PercentUnit, so
        /// 100 percent gives 100 * PercentUnit.
        /// </summary>
        private static CT_GradientStop CreateGradientStop(Color color, int percent)
        {
            if (color.IsEmpty)
            {
                return null;
            }
            CT_GradientStop result = new CT_GradientStop();
            result.pos = percent * PercentUnit;
            result.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(color);
            return result;
        }

        /// <summary>
        /// Always replaces ln when the border is non-null. Width is converted from points to EMUs
        /// only when positive. Style None gives a no-fill line. An empty color leaves ln with at
        /// most a width. Any style other than Solid adds a preset dash.
        /// </summary>
        private static void ApplyBorder(CT_ShapeProperties shapeProperties, BorderLine border)
        {
            if (border != null && shapeProperties != null)
            {
                shapeProperties.ln = new CT_LineProperties();
                if (border.Width > 0f)
                {
                    shapeProperties.ln.w = (int)Math.Round((border.Width * EmusPerPoint));
                    shapeProperties.ln.wSpecified = true;
                }
                if (border.Style == LineStyle.None)
                {
                    shapeProperties.ln.noFill = new CT_NoFillProperties();
                    return;
                }
                if (border.LineColor.IsEmpty)
                    return;
                
                shapeProperties.ln.solidFill = new CT_SolidColorFillProperties();
                shapeProperties.ln.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(border.LineColor);
                if (border.Style != LineStyle.Solid)
                {
                    shapeProperties.ln.prstDash = new CT_PresetLineDashProperties();
                    shapeProperties.ln.prstDash.valSpecified = true;
                    shapeProperties.ln.prstDash.val = GetPresetDash(border.Style);
                }
            }
        }

        /// <summary>
        /// Maps Dash to dash, Dash_dot to dashDot, Dash_dot_dot to lgDashDotDot and Dot to dot.
        /// Every other style falls back to solid.
        /// </summary>
        private static ST_PresetLineDashVal GetPresetDash(LineStyle lineStyle)
        {
            if (lineStyle != LineStyle.Dash)
            {
                if (lineStyle == LineStyle.Dash_dot)
                {
                    return ST_PresetLineDashVal.dashDot;
                }
                if (lineStyle == LineStyle.Dash_dot_dot)
                {
                    return ST_PresetLineDashVal.lgDashDotDot;
                }
                if (lineStyle == LineStyle.Dot)
                {
                    return ST_PresetLineDashVal.dot;
                }
                return ST_PresetLineDashVal.solid;
            }
            return ST_PresetLineDashVal.dash;
        }

        /// <summary>
        /// Returns true only when the chart XML has a plot area of a recognized type. Returns false
        /// without touching the package if the reader, its chart reader or the part is null.
        /// Otherwise the chart part is removed from the package at the end, whether or not a chart
        /// was added.
        /// </summary>
        public static bool ReadChart(IExcelRead reader, PackageItem chartPart, Int16 sheet, int chartIndex, string name, bool isGroup, string relationshipId, Object anchor, CT_OfficeStyleSheet theme, PackagePartReader parts, Rectangle viewableBounds)
        {
            bool pbRM = false;
            if (reader == null || chartPart == null || reader.ExcelChartReader == null)
                return false;
            CT_ChartSpace ctChartSpace = parts.Read<CT_ChartSpace>(chartPart.PartName);
            if (ctChartSpace != null)
            {
                CT_Chart ctChart = ctChartSpace.chart;
                if (ctChart != null)
                {
                    PlotAreaTypes = GetPlotAreaTypes(ctChart.plotArea);
                    if (PlotAreaTypes != null && PlotAreaTypes.Count > 0)
                    {
                        pbRM = true;
                        PlotAreaType plotAreaType = PlotAreaType.YPlotArea;
                        plotAreaType = PlotAreaTypes[0];
                        if (PlotAreaTypes.Count > 1)
                            reader.ExcelChartReader.AddImportChartWaring(true, name, sheet, chartIndex);
                        bool pbRM2 = IsVisible(anchor);
                        reader.ExcelChartReader.ExcelAddChart(sheet, chartIndex, name, pbRM2);
                        reader.ExcelChartReader.ExcelSetChartPosAndSize(sheet, chartIndex, relationshipId, anchor, ref viewableBounds);
                        bool flag = false;
                        // A missing roundedCorners element is treated as rounded.
                        if (ctChartSpace.roundedCorners != null)
                            flag = ctChartSpace.roundedCorners.val;
                        else
                            flag = true;
                        ReadChartAreaFormat(reader.ExcelChartReader, sheet, chartIndex, ctChartSpace.spPr, theme, flag);
                        CT_TextBody ctTextBody = ctChartSpace.txPr;
                        FontStyle fs;
                        // CurrentFont and CurrentColor are static and are read by the later plot
                        // area, title and legend steps, so they must be set first. The value 10 is
                        // the fallback point size. When no font is found, UpdateDefaultFont
                        // derives one from the theme.
                        ChartXmlConverter.CurrentFont = GetTextBodyFont(reader, ctTextBody, theme, 10f, out fs);
                        ChartXmlConverter.CurrentColor = GetTextBodyColor(ctTextBody, theme);
                        if (ChartXmlConverter.CurrentFont == null)
                            UpdateDefaultFont(theme);

                        // The default titles are reset for each chart before the title and axis
                        // reads that may fall back to them.
                        ChartXmlConverter.DefaultChartTitle = "Chart Title";
                        ChartXmlConverter.DefaultChartTitleFormula = string.Empty;
                        ChartXmlConverter.DefaultAxisTitle = "Axis Title";
                        SeriesType seriesType;
                        // The series type found in the plot area decides how Write3DView treats
                        // the 3D settings.
                        ReadPlotArea(reader.ExcelChartReader, theme, ctChart, sheet, chartIndex, plotAreaType, out seriesType);
                        Write3DView(reader.ExcelChartReader, ctChart.view3D, sheet, chartIndex, seriesType);
                        WriteFloor(reader.ExcelChartReader, theme, ctChart.floor, sheet, chartIndex);
                        WriteBackWall(reader.ExcelChartReader, theme, ctChart, ctChart.plotArea, sheet, chartIndex);
                        WriteSideWall(reader.ExcelChartReader, theme, ctChart.sideWall, sheet, chartIndex);
                        ReadChartTitle(reader.ExcelChartReader, theme, ctChart.title, sheet, chartIndex);
                        ReadLegend(reader.ExcelChartReader, theme, ctChart.legend, sheet, chartIndex);
                        ReadHiddenData(reader.ExcelChartReader, sheet, chartIndex, ctChart.plotVisOnly, ctChart.dispBlanksAs);
                        if (ctChartSpace.userShapes != null)
                        {
                            // User shapes live in a separate part, found through the chart part's
                            // relationship id.
                            PackageItem userShapesPart = chartPart.GetById(ctChartSpace.userShapes.id);
                            if (userShapesPart != null)
                            {
                                ChartShapeReader.ReadCharts(reader, theme, sheet, chartIndex, userShapesPart, parts, viewableBounds);
                            }
                        }
                    }
                }
            }
            parts.GetPackage().RemovePart(chartPart.PartName);
            return pbRM;
        }

        /// <summary>
        /// Reads the hidden flag of the graphic frame inside a two-cell or absolute anchor. Any
        /// other anchor type, or a missing frame or properties, counts as visible.
        /// </summary>
        private static bool IsVisible(Object anchor)
        {
            bool visible = true;
            CT_TwoCellAnchor ctTwoCellAnchor = anchor as CT_TwoCellAnchor;
            CT_AbsoluteAnchor ctAbsoluteAnchor = anchor as CT_AbsoluteAnchor;
            CT_GraphicalObjectFrame ctGraphicalObjectFrame = null;
            if (ctTwoCellAnchor != null)
            {
                if (ctTwoCellAnchor.Item != null)
                    ctGraphicalObjectFrame = ctTwoCellAnchor.Item as CT_GraphicalObjectFrame;
            }
            else if (ctAbsoluteAnchor != null && ctAbsoluteAnchor.Item != null)
                ctGraphicalObjectFrame = ctAbsoluteAnchor.Item as CT_GraphicalObjectFrame;
            if (ctGraphicalObjectFrame != null && ctGraphicalObjectFrame.nvGraphicFramePr != null && ctGraphicalObjectFrame.nvGraphicFramePr.cNvPr != null)
                visible = !ctGraphicalObjectFrame.nvGraphicFramePr.cNvPr.hidden;
            return visible;
        }

        /// <summary>
        /// Sends the chart area border and fill when shape properties exist. Without them, a null
        /// border is still sent when corners are rounded, so the rounded flag still reaches the
        /// chart.
        /// </summary>
        private static void ReadChartAreaFormat(IExcelChartReader chartReader, short sheet, int chartIndex, CT_ShapeProperties shapeProperties, CT_OfficeStyleSheet theme, bool roundedCorners)
        {
            if (chartReader != null)
            {
                if (shapeProperties != null)
                {
                    Pattern pattern;
                    ReadPattern(shapeProperties, theme, out pattern);
                    if (pattern.Border != null)
                    {
                        chartReader.ExcelSetChartBorder(sheet, chartIndex, pattern.Border, false, roundedCorners);
                    }
                    if (pattern.Fill != null)
                    {
                        chartReader.ExcelSetChartArea(sheet, chartIndex, pattern.Fill);
                        return;
                    }
                }
                else if (roundedCorners)
                {
                    chartReader.ExcelSetChartBorder(sheet, chartIndex, null, false, roundedCorners);
                }
            }
        }

        /// <summary>
        /// With neither element present, the chart shows hidden data and blanks use code 0. A
        /// missing plotVisOnly alone also counts as showing hidden data. pbHidden is the inverse of
        /// plotVisOnly, so plotVisOnly=true gives pbHidden=false.
        /// </summary>
        private static void ReadHiddenData(IExcelChartReader chartReader, short sheet, int chartIndex, CT_Boolean plotVisibleOnly, CT_DispBlanksAs displayBlanksAs)
        {
            if (chartReader != null)
            {
                if (plotVisibleOnly == null && displayBlanksAs == null)
                {
                    chartReader.ExcelSetShowHiddenData(sheet, chartIndex, 0, true);
                }
                else
                {
                    Int16 iHidden = GetBlanksAs(displayBlanksAs);
                    bool pbHidden;
                    if (plotVisibleOnly != null)
                    {
                        pbHidden = !plotVisibleOnly.val;
                    }
                    else
                    {
                        pbHidden = true;
                    }
                    chartReader.ExcelSetShowHiddenData(sheet, chartIndex, iHidden, pbHidden);
                }
            }
        }

        /// <summary>
        /// Maps gap to 0, zero to 1 and span to 2. A null element or any other value also gives 0.
        /// </summary>
        private static Int16 GetBlanksAs(CT_DispBlanksAs displayBlanksAs)
        {
            Int16 result = 0;
            if (displayBlanksAs != null)
            {
                switch (displayBlanksAs.val)
                {
                    case ST_DispBlanksAs.gap:
                        result = 0;
                        break;
                    case ST_DispBlanksAs.zero:
                        result = 1;
                        break;
                    case ST_DispBlanksAs.span:
                        result = 2;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads series first, collecting category and value axis ids per plot area type. If no
        /// series are found, it returns false and skips layout, axes and series output. Otherwise
        /// it writes the layout, reads the axes, and sends each series to the chart reader.
        /// </summary>
        private static bool ReadPlotArea(IExcelChartReader chartReader, CT_OfficeStyleSheet theme, CT_Chart chart, Int16 sheet, int chartIndex, PlotAreaType plotAreaType, out SeriesType seriesType)
        {
            bool result = false;
            CT_PlotArea ctPlotArea = chart.plotArea;
            seriesType = SeriesType.None;
            if (ctPlotArea != null)
            {
                Dictionary<PlotAreaType, List<uint>> categoryAxisIds = new Dictionary<PlotAreaType, List<uint>>();
                Dictionary<PlotAreaType, List<uint>> valueAxisIds = new Dictionary<PlotAreaType, List<uint>>();
                bool vertical;
                bool is3D;
                List<SeriesCache> listSeries;
                ReadPlotAreaSeries(chartReader, ctPlotArea.Items, theme, sheet, chartIndex, categoryAxisIds, valueAxisIds, plotAreaType, out vertical, out is3D, out seriesType, out listSeries);
                if (listSeries != null && listSeries.Count > 0)
                {
                    result = true;
                    PointF ptfPos;
                    SizeF stfSize;
                    ReadManualLayout(ctPlotArea.layout, out ptfPos, out stfSize);
                    // The size and position are passed by ref so GetDefaultPlotBounds can replace
                    // the values read from the manual layout.
                    GetDefaultPlotBounds(chart, ref stfSize, ref ptfPos);
                    chartReader.ExcelSetPlotAreaLayout(sheet, chartIndex, ptfPos, stfSize, vertical, is3D, plotAreaType);
                    int secondaryCategoryAxisId;
                    int secondaryValueAxisId;
                    // A secondary axis id of -1 means the chart has no secondary axis of that
                    // kind. The series loop below compares against these ids.
                    ReadAxes(chartReader, ctPlotArea.Items1, theme, sheet, chartIndex, seriesType, categoryAxisIds, valueAxisIds, out secondaryCategoryAxisId, out secondaryValueAxisId, listSeries);
                    IExcelChart excelChart = chartReader as IExcelChart;
                    if (excelChart != null && !excelChart.SupportCrossAxis())
                    {
                        excelChart.AdjustAxisLocation(sheet, chartIndex);
                    }
                    foreach (SeriesCache seriesCache in listSeries)
                    {
                        // Series on the secondary value axis get remapped ids. All other series
                        // are pinned to axis 0, the primary axes.
                        if (secondaryValueAxisId != -1 && seriesCache.YAxisID == secondaryValueAxisId)
                        {
                            RemapAxisIds(valueAxisIds, categoryAxisIds, secondaryValueAxisId, secondaryCategoryAxisId, seriesCache);
                        }
                        else
                        {
                            seriesCache.XAxisID = 0;
                            seriesCache.YAxisID = 0;
                        }
                        chartReader.ExcelSetSeires(sheet, chartIndex, false, seriesCache);
                    }
                    // Called once after all series are set, so the chart can react to the final
                    // mix of series types.
                    chartReader.ChangedSeriesTypeInSpreadChart(sheet, chartIndex);
                }
            }

            return result;
        }
    }
