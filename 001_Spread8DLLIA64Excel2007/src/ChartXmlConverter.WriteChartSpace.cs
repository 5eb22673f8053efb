/*
 * Turns the chart data an IExcelWrite exposes for one sheet and chart into a DrawingML
 * c:chartSpace. GetChartSpace builds the chart (title, 3D view and walls, plot area, legend), then
 * the chart area's fill and border, then the blank and hidden-data settings. The plot area step
 * reads the primary and secondary series from the writer, groups each list by series type, and
 * sends every group to a builder for that chart kind with axis group 0 or 1. It then builds the
 * axes. The static PlotAreaTypes field is filled by the writer inside CreatePlotAreaCharts and
 * read by IsRadarCombination right after, so those calls must stay in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

internal partial class ChartXmlConverter
{
    /// <summary>EMUs in a point: DrawingML line widths are in EMUs.</summary>
    public const float EmusPerPoint = 12700f;
    /// <summary>A DrawingML percentage is in 1000ths of a percent.</summary>
    public const int PercentUnit = 1000;
    /// <summary>The c:axId of the category, value and series axes the writer makes (plus the axis group, 0 or 1).</summary>
    public const int CategoryAxisId = 93104768;
    public const int ValueAxisId = 93114768;
    public const int SeriesAxisId = 93124768;
    /// <summary>The c:lblOffset of a category axis that has none set.</summary>
    private const short DefaultLabelOffset = 100;
    public static string DefaultChartTitle;
    public static string DefaultChartTitleFormula;
    public static string DefaultAxisTitle;

    /// <summary>
    /// Returns null when there is no writer or chart writer. Otherwise it returns a chart space
    /// whose language is the current culture name, for example en-US. The chart is built first,
    /// then the chart area; GetChartArea must run before roundedCorners is written, because it
    /// fills that flag.
    /// </summary>
    public static CT_ChartSpace GetChartSpace(IExcelWrite excelWrite, short sheetIndex, int chartIndex)
    {
        if (excelWrite == null || excelWrite.ExcelChartWriter == null)
        {
            return null;
        }
        CT_ChartSpace item = new CT_ChartSpace();
        item.lang = new CT_TextLanguageID();
        item.lang.val = System.Globalization.CultureInfo.CurrentCulture.Name;
        CT_Chart chart = ChartXmlConverter.GetChart(excelWrite, sheetIndex, chartIndex);
        if (chart != null)
        {
            item.chart = chart;
        }
        bool roundedCorners = false;
        CT_ShapeProperties shapeProperties = ChartXmlConverter.GetChartArea(excelWrite, sheetIndex, chartIndex, out roundedCorners);
        if (shapeProperties != null)
        {
            item.spPr = shapeProperties;
        }
        // Works on the chart object itself, so nothing is set if GetChart returned null.
        ChartXmlConverter.SetBlanksAndHiddenData(excelWrite.ExcelChartWriter, sheetIndex, chartIndex, chart);
        // Written only if still unset, from the flag the chart border query returned; it is false
        // when GetChartArea returned early.
        if (item.roundedCorners == null)
        {
            item.roundedCorners = new CT_Boolean()
            {
                val = roundedCorners
            };
        }
        return item;
    }

    /// <summary>
    /// Builds c:chart. The is3D from ExcelGetChartInfo is replaced by GetView3D, so the chart
    /// counts as 3D exactly when the writer returns a 3D view. That flag then decides the walls,
    /// the plot-area formatting and the 3D chart elements.
    /// </summary>
    private static CT_Chart GetChart(IExcelWrite excelWrite, short sheetIndex, int chartIndex)
    {
        if (excelWrite == null || excelWrite.ExcelChartWriter == null)
        {
            return null;
        }
        CT_Chart chart = new CT_Chart()
        {
            title = ChartXmlConverter.GetChartTitle(excelWrite.ExcelChartWriter, sheetIndex, chartIndex)
        };
        bool is3D = false;
        excelWrite.ExcelChartWriter.ExcelGetChartInfo(sheetIndex, chartIndex, out is3D);
        View3DInfo view3DInfo = null;
        excelWrite.ExcelChartWriter.ExcelGetPlotArea3DView(sheetIndex, chartIndex, false, out view3DInfo);
        chart.view3D = ChartXmlConverter.GetView3D(view3DInfo, out is3D);
        if (is3D)
        {
            chart.floor = ChartXmlConverter.GetFloor(excelWrite.ExcelChartWriter, sheetIndex, chartIndex);
            chart.sideWall = ChartXmlConverter.GetSideWall(excelWrite.ExcelChartWriter, sheetIndex, chartIndex);
            chart.backWall = ChartXmlConverter.GetBackWall(excelWrite.ExcelChartWriter, sheetIndex, chartIndex);
        }
        chart.plotArea = new CT_PlotArea();
        bool noSeries = false;
        ChartXmlConverter.FillPlotArea(excelWrite.ExcelChartWriter, chart.plotArea, sheetIndex, chartIndex, is3D, out noSeries);
        // Legend settings from the writer take priority. With no legend and no series, a plain
        // right-hand legend is still added.
        if (excelWrite.ExcelChartWriter.ExcelGetLegend(sheetIndex, chartIndex))
        {
            chart.legend = new CT_Legend();
            ChartXmlConverter.FillLegend(excelWrite.ExcelChartWriter, chart.legend, sheetIndex, chartIndex);
        }
        else if (noSeries)
        {
            chart.legend = new CT_Legend();
            chart.legend.legendPos = new CT_LegendPos()
            {
                val = ST_LegendPos.r
            };
        }
        // With no title and exactly one chart group in the plot area, the automatic title is
        // marked deleted.
        if (chart.title == null && chart.plotArea != null)
        {
            if (chart.plotArea.Items != null && chart.plotArea.Items.Length == 1)
            {
                chart.autoTitleDeleted = new CT_Boolean()
                {
                    val = true
                };
            }
        }
        return chart;
    }

    /// <summary>
    /// Returns the chart area's spPr, or null when neither a border nor a fill is set.
    /// roundedCorners comes from the border query and stays false when there is no writer.
    /// </summary>
    private static CT_ShapeProperties GetChartArea(IExcelWrite excelWrite, short sheetIndex, int chartIndex, out bool roundedCorners)
    {
        roundedCorners = false;
        if (excelWrite == null || excelWrite.ExcelChartWriter == null)
        {
            return null;
        }
        CT_ShapeProperties shapeProperties = null;
        BorderLine borderLine = null;
        bool borderOption = false;
        excelWrite.ExcelChartWriter.ExcelGetChartBorder(sheetIndex, chartIndex, out borderLine, out borderOption, out roundedCorners);
        FillInfo fillInfo = null;
        excelWrite.ExcelChartWriter.ExcelGetChartArea(sheetIndex, chartIndex, out fillInfo);
        if (borderLine != null || fillInfo != null)
        {
            shapeProperties = new CT_ShapeProperties();
            ChartXmlConverter.ApplyBorder(shapeProperties, borderLine);
            ChartXmlConverter.ApplyFill(shapeProperties, fillInfo);
        }
        return shapeProperties;
    }

    /// <summary>
    /// Maps hidden-data and blank-cell settings onto the chart. plotVisOnly is the inverse of
    /// showHidden, and blanksMode 0, 1 and 2 give gap, zero and span; any other value also gives
    /// zero.
    /// </summary>
    private static void SetBlanksAndHiddenData(IExcelChartWriter writer, short sheetIndex, int chartIndex, CT_Chart chart)
    {
        if (writer == null)
        {
            return;
        }
        if (chart != null)
        {
            bool showHidden = false;
            short blanksMode = 0;
            writer.ExcelGetShowHiddenData(sheetIndex, chartIndex, out showHidden, out blanksMode);
            chart.plotVisOnly = new CT_Boolean()
            {
                val = !showHidden
            };
            chart.dispBlanksAs = new CT_DispBlanksAs();
            short displayMode = blanksMode;
            switch (displayMode)
            {
                case 0:
                    {
                        chart.dispBlanksAs.val = ST_DispBlanksAs.gap;
                        break;
                    }
                case 1:
                    {
                        chart.dispBlanksAs.val = ST_DispBlanksAs.zero;
                        break;
                    }
                case 2:
                    {
                        chart.dispBlanksAs.val = ST_DispBlanksAs.span;
                        break;
                    }
                default:
                    {
                        chart.dispBlanksAs.val = ST_DispBlanksAs.zero;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Returns null unless the writer reports a title. IExcelChartWriter2 supplies text direction
    /// and rotation; other writers leave horizontal text and rotation 0. Fill and border share one
    /// spPr, created by whichever is present first.
    /// </summary>
    private static CT_Title GetChartTitle(IExcelChartWriter writer, short sheetIndex, int chartIndex)
    {
        CT_Title title = null;
        if (writer == null)
        {
            return title;
        }
        if (writer.ExcelGetChartTitle(sheetIndex, chartIndex))
        {
            title = new CT_Title();
            string formula = string.Empty;
            BinaryReader formulaReader = null;
            writer.ExcelGetChartTitleFormula(sheetIndex, chartIndex, false, out formula, out formulaReader);
            string text = string.Empty;
            Font font = null;
            Color color = Color.Empty;
            TextVerticalType textVerticalType = TextVerticalType.horz;
            int rotation = 0;
            IExcelChartWriter2 writer2 = writer as IExcelChartWriter2;
            if (writer2 == null)
            {
                writer.ExcelGetChartTitle(sheetIndex, chartIndex, out text, out font, out color);
            }
            else
            {
                writer2.ExcelGetChartTitle(sheetIndex, chartIndex, out text, out font, out color, out textVerticalType, out rotation);
            }
            // Without a formula, the title is rich text in tx, and txPr gets a second body from
            // CreateRotatedTextBody.
            if (string.IsNullOrEmpty(formula))
            {
                title.tx = new CT_Tx();
                CT_TextBody textBody = ChartXmlConverter.CreateRotatedTextBody(textVerticalType, rotation);
                ChartXmlConverter.SetTextBody(textBody, text, font, color);
                title.tx.Item = textBody;
                title.txPr = ChartXmlConverter.CreateRotatedTextBody(textVerticalType, rotation);
            }
            else
            {
                // With a formula, the title is a string reference holding the formula and the
                // current text. txPr, carrying font and rotation, is written only when a font is
                // known.
                title.tx = new CT_Tx();
                CT_StrRef strRef = new CT_StrRef();
                ChartXmlConverter.SetStringReference(strRef, formula, text);
                title.tx.Item = strRef;
                if (font != null)
                {
                    List<CT_TextParagraph> paragraphs = new List<CT_TextParagraph>();
                    CT_TextParagraph paragraph = new CT_TextParagraph();
                    paragraph.pPr = new CT_TextParagraphProperties();
                    ChartXmlConverter.SetParagraphFont(paragraph.pPr, font, color);
                    paragraphs.Add(paragraph);
                    title.txPr = new CT_TextBody();
                    // Rotation is multiplied by EXCEL_ANGLE_MULTIPLE for bodyPr.rot.
                    // ConvertST_TextVerticalTypeToRot is called only after vert has been set on
                    // the same bodyPr.
                    title.txPr.bodyPr = new CT_TextBodyProperties()
                    {
                        rot = rotation * ExcelXMLHelpers.EXCEL_ANGLE_MULTIPLE
                    };
                    title.txPr.bodyPr.vert = ExcelXMLHelpers.ConvertTextVerticalTypeToST_TextVerticalType(textVerticalType);
                    ExcelXMLHelpers.ConvertST_TextVerticalTypeToRot(title.txPr.bodyPr);
                    title.txPr.lstStyle = new CT_TextListStyle();
                    title.txPr.p = paragraphs.ToArray();
                }
            }
            PointF position = PointF.Empty;
            SizeF size = SizeF.Empty;
            writer.ExcelGetChartTitlePos(sheetIndex, chartIndex, out position, out size);
            // An empty (0,0) position is replaced by a tiny non-zero point, so SetManualLayout
            // never receives PointF.Empty for a title.
            if (position.IsEmpty)
            {
                position = new PointF(0.0001f, 0.0001f);
            }
            title.layout = new CT_Layout();
            ChartXmlConverter.SetManualLayout(title.layout, position, size, false);
            FillInfo fillInfo = null;
            writer.ExcelGetChartTitleArea(sheetIndex, chartIndex, out fillInfo);
            if (fillInfo != null)
            {
                title.spPr = new CT_ShapeProperties();
                ChartXmlConverter.ApplyFill(title.spPr, fillInfo);
            }
            BorderLine borderLine = null;
            bool borderOption = false;
            writer.ExcelGetChartTitleBorder(sheetIndex, chartIndex, out borderLine, out borderOption);
            if (borderLine != null)
            {
                if (title.spPr == null)
                {
                    title.spPr = new CT_ShapeProperties();
                }
                ChartXmlConverter.ApplyBorder(title.spPr, borderLine);
            }
        }
        return title;
    }

    /// <summary>
    /// Returns null and sets is3D to false when there is no view; any view makes the chart 3D.
    /// Depth is clamped to 20 through 2000, so 3000 becomes 2000 and 10 becomes 20. rAngAx carries
    /// the right-angle flag, and perspective is written only when right-angle axes are off.
    /// </summary>
    private static CT_View3D GetView3D(View3DInfo view, out bool is3D)
    {
        is3D = true;
        CT_View3D view3D = null;
        if (view != null)
        {
            view3D = new CT_View3D();
            short depth = view.pcDepth;
            if (depth >= 2000)
            {
                depth = 2000;
            }
            else if (depth <= 20)
            {
                depth = 20;
            }
            short rotation = view.anRot;
            short elevation = view.anElev;
            // pcDist is narrowed to a byte for c:perspective.
            byte distance = (byte)view.pcDist;
            bool usePerspective = !view.RightAngle;
            // both always: the reader takes a missing c:rotX as 15 and c:rotY as 20, ECMA-376 as 0
            view3D.rotY = new CT_RotY()
            {
                val = (ushort)rotation
            };
            view3D.rotX = new CT_RotX()
            {
                val = (sbyte)elevation
            };
            if (depth >= 20 && depth <= 2000)
            {
                view3D.depthPercent = new CT_DepthPercent()
                {
                    val = (ushort)depth
                };
            }
            view3D.rAngAx = new CT_Boolean()
            {
                val = !usePerspective
            };
            if (usePerspective)
            {
                view3D.perspective = new CT_Perspective()
                {
                    val = distance
                };
            }
        }
        else
        {
            is3D = false;
        }
        return view3D;
    }

    /// <summary>
    /// Each wall getter returns a non-null surface whenever a writer exists. spPr is added only
    /// when the writer reports a fill or border for that wall.
    /// </summary>
    private static CT_Surface GetFloor(IExcelChartWriter writer, short sheetIndex, int chartIndex)
    {
        if (writer == null)
        {
            return null;
        }
        CT_Surface surface = new CT_Surface();
        FillInfo fillInfo = null;
        writer.ExcelGetWallArea(sheetIndex, chartIndex, WallType.FloorWall, out fillInfo);
        BorderLine borderLine = null;
        writer.ExcelGetWallBorder(sheetIndex, chartIndex, WallType.FloorWall, out borderLine);
        if (fillInfo != null || borderLine != null)
        {
            surface.spPr = new CT_ShapeProperties();
            ChartXmlConverter.ApplyFill(surface.spPr, fillInfo);
            ChartXmlConverter.ApplyBorder(surface.spPr, borderLine);
        }
        return surface;
    }

    /// <summary>
    /// Same as GetFloor, but for WallType.SideWall; GetBackWall below does the same for BackWall.
    /// </summary>
    private static CT_Surface GetSideWall(IExcelChartWriter writer, short sheetIndex, int chartIndex)
    {
        if (writer == null)
        {
            return null;
        }
        CT_Surface surface = new CT_Surface();
        FillInfo fillInfo = null;
        writer.ExcelGetWallArea(sheetIndex, chartIndex, WallType.SideWall, out fillInfo);
        BorderLine borderLine = null;
        writer.ExcelGetWallBorder(sheetIndex, chartIndex, WallType.SideWall, out borderLine);
        if (fillInfo != null || borderLine != null)
        {
            surface.spPr = new CT_ShapeProperties();
            ChartXmlConverter.ApplyFill(surface.spPr, fillInfo);
            ChartXmlConverter.ApplyBorder(surface.spPr, borderLine);
        }
        return surface;
    }

    private static CT_Surface GetBackWall(IExcelChartWriter writer, short sheetIndex, int chartIndex)
    {
        if (writer == null)
        {
            return null;
        }
        CT_Surface surface = new CT_Surface();
        FillInfo fillInfo = null;
        writer.ExcelGetWallArea(sheetIndex, chartIndex, WallType.BackWall, out fillInfo);
        BorderLine borderLine = null;
        writer.ExcelGetWallBorder(sheetIndex, chartIndex, WallType.BackWall, out borderLine);
        if (fillInfo != null || borderLine != null)
        {
            surface.spPr = new CT_ShapeProperties();
            ChartXmlConverter.ApplyFill(surface.spPr, fillInfo);
            ChartXmlConverter.ApplyBorder(surface.spPr, borderLine);
        }
        return surface;
    }

    /// <summary>
    /// Lays out the plot area, then fills its two item arrays: Items gets the chart groups and
    /// Items1 the axes. noSeries stays false on a null writer. It becomes true when neither series
    /// list yields a group, and then default axes are used.
    /// </summary>
    private static void FillPlotArea(IExcelChartWriter writer, CT_PlotArea plotArea, short sheetIndex, int chartIndex, bool is3D, out bool noSeries)
    {
        noSeries = false;
        if (writer == null)
        {
            return;
        }
        if (plotArea != null)
        {
            PointF position = PointF.Empty;
            SizeF size = SizeF.Empty;
            writer.ExcelGetPlotAreaSize(sheetIndex, chartIndex, out position, out size);
            plotArea.layout = new CT_Layout();
            ChartXmlConverter.SetManualLayout(plotArea.layout, position, size, true);
            // Plot area fill and border are written only for 2D charts; 3D charts get walls and a
            // floor from GetChart instead.
            if (!is3D)
            {
                ChartXmlConverter.FillPlotAreaFormat(writer, plotArea, sheetIndex, chartIndex);
            }
            SeriesType seriesType = SeriesType.None;
            bool hasSecondAxis = false;
            bool isCombined = false;
            List<SeriesCache> primarySeries = new List<SeriesCache>();
            List<SeriesCache> secondarySeries = new List<SeriesCache>();
            plotArea.Items = ChartXmlConverter.CreatePlotAreaCharts(writer, sheetIndex, chartIndex, is3D, out seriesType, out hasSecondAxis, out noSeries, out isCombined, out primarySeries, out secondarySeries);
            if (!noSeries)
            {
                plotArea.Items1 = ChartXmlConverter.CreateAxes(writer, sheetIndex, chartIndex, is3D, seriesType, hasSecondAxis, isCombined, primarySeries, secondarySeries);
            }
            else
            {
                plotArea.Items1 = ChartXmlConverter.CreateDefaultAxes();
            }
        }
    }

    private static void FillPlotAreaFormat(IExcelChartWriter writer, CT_PlotArea plotArea, short sheetIndex, int chartIndex)
    {
        if (plotArea == null)
        {
            return;
        }
        BorderLine borderLine = null;
        bool borderOption = false;
        writer.ExcelGetPlotAreaBorder(sheetIndex, chartIndex, out borderLine, out borderOption);
        FillInfo fillInfo = null;
        writer.ExcelGetPlotAreaArea(sheetIndex, chartIndex, out fillInfo);
        if (borderLine != null || fillInfo != null)
        {
            plotArea.spPr = new CT_ShapeProperties();
            ChartXmlConverter.ApplyBorder(plotArea.spPr, borderLine);
            ChartXmlConverter.ApplyFill(plotArea.spPr, fillInfo);
        }
    }

    /// <summary>
    /// Collects chart groups for both axis groups. Primary series go to axis group 0; secondary
    /// series go to group 1 only when the writer shows a second axis and the list is non-empty.
    /// seriesType ends as the type of the last group added, so a secondary group overrides the
    /// primary one. If no group is made, a clustered column chart with no series is added on axis
    /// group 0.
    /// </summary>
    private static object[] CreatePlotAreaCharts(IExcelChartWriter writer, short sheetIndex, int chartIndex, bool is3D, out SeriesType seriesType, out bool hasSecondAxis, out bool noSeries, out bool isCombined, out List<SeriesCache> primarySeries, out List<SeriesCache> secondarySeries)
    {
        seriesType = SeriesType.None;
        hasSecondAxis = false;
        noSeries = true;
        isCombined = false;
        primarySeries = new List<SeriesCache>();
        secondarySeries = new List<SeriesCache>();
        if (writer == null)
        {
            return null;
        }
        List<object> items = new List<object>();
        writer.ExcelGetSeries(sheetIndex, chartIndex, false, primarySeries, secondarySeries);
        // For a writer that is an IExcelChart without cross-axis support, every data label flag is
        // switched off on both lists before any group is built. This change stays on the cached
        // series.
        if (writer is IExcelChart && !((IExcelChart)writer).SupportCrossAxis())
        {
            if (primarySeries != null)
            {
                foreach (SeriesCache series in primarySeries)
                {
                    series.ShowCatogryNameOnLabels = false;
                    series.ShowSeriesNameOnLabels = false;
                    series.ShowValuesOnLabels = false;
                    series.ShowBubbleSize = false;
                }
            }
            if (secondarySeries != null)
            {
                foreach (SeriesCache series in secondarySeries)
                {
                    series.ShowCatogryNameOnLabels = false;
                    series.ShowSeriesNameOnLabels = false;
                    series.ShowValuesOnLabels = false;
                    series.ShowBubbleSize = false;
                }
            }
        }
        // Fills the shared static PlotAreaTypes, which IsRadarCombination reads on the next line.
        writer.ExcelGetPlotAreaTypes(sheetIndex, chartIndex, out ChartXmlConverter.PlotAreaTypes);
        isCombined = ChartXmlConverter.IsRadarCombination();
        if (primarySeries.Count > 0)
        {
            noSeries = false;
            ChartXmlConverter.AddChartsByType(is3D, 0, out seriesType, isCombined, items, primarySeries);
        }
        writer.ExcelGetShowSecondAxis(sheetIndex, chartIndex, out hasSecondAxis);
        // A second axis needs both the writer flag and at least one secondary series; otherwise
        // hasSecondAxis is forced to false.
        if (!hasSecondAxis || secondarySeries.Count <= 0)
        {
            hasSecondAxis = false;
        }
        else
        {
            hasSecondAxis = true;
            noSeries = false;
            ChartXmlConverter.AddChartsByType(is3D, 1, out seriesType, isCombined, items, secondarySeries);
        }
        if (noSeries)
        {
            CT_BarChart barChart = new CT_BarChart()
            {
                barDir = new CT_BarDir()
                {
                    val = ST_BarDir.col
                },
                grouping = ChartXmlConverter.GetBarGrouping(SeriesType.ClusteredBar),
                axId = ChartXmlConverter.CreateAxisIds(0)
            };
            items.Add(barChart);
        }
        return items.ToArray();
    }

    /// <summary>
    /// Returns true only when the plot area has two or more types, one of them RadarPlotArea and
    /// another YPlotArea, XYPlotArea or XYZPlotArea. For example, radar plus Y gives true, and
    /// radar alone gives false.
    /// </summary>
    private static bool IsRadarCombination()
    {
        if (ChartXmlConverter.PlotAreaTypes == null || ChartXmlConverter.PlotAreaTypes.Count <= 1)
        {
            return false;
        }
        if (!ChartXmlConverter.PlotAreaTypes.Contains(PlotAreaType.RadarPlotArea))
        {
            return false;
        }
        if (ChartXmlConverter.PlotAreaTypes.Contains(PlotAreaType.YPlotArea) || ChartXmlConverter.PlotAreaTypes.Contains(PlotAreaType.XYPlotArea) || ChartXmlConverter.PlotAreaTypes.Contains(PlotAreaType.XYZPlotArea))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Splits the series by SeriesType and sends each group to the builder for its chart kind, all
    /// on the same axis group. Bar, line, scatter, bubble and radar groups first lose VaryColors
    /// when they hold several series; pie, doughnut, area, stock and surface groups keep it. Types
    /// with no case add nothing. seriesType returns the key of the last group handled.
    /// </summary>
    private static void AddChartsByType(bool is3D, int axisGroup, out SeriesType seriesType, bool isCombined, List<object> items, List<SeriesCache> seriesList)
    {
        seriesType = SeriesType.None;
        if (items == null || seriesList == null)
        {
            return;
        }
        Dictionary<SeriesType, List<SeriesCache>> groups = ChartXmlConverter.GroupBySeriesType(seriesList);
        if (groups == null)
        {
            return;
        }
        foreach (KeyValuePair<SeriesType, List<SeriesCache>> group in groups)
        {
            seriesType = group.Key;
            List<SeriesCache> value = group.Value;
            switch (seriesType)
            {
                case SeriesType.Bar:
                case SeriesType.ClusteredBar:
                case SeriesType.StackedBar:
                case SeriesType.StackedBar100:
                    {
                        ChartXmlConverter.DisableVaryColors(value);
                        ChartXmlConverter.AddBarChart(is3D, axisGroup, seriesType, items, value);
                        break;
                    }
                case SeriesType.Line:
                case SeriesType.StackedLine:
                case SeriesType.StackedLine100:
                    {
                        ChartXmlConverter.DisableVaryColors(value);
                        ChartXmlConverter.AddLineChart(is3D, axisGroup, seriesType, items, value);
                        break;
                    }
                case SeriesType.Pie:
                case SeriesType.ExplodedPie:
                    {
                        ChartXmlConverter.AddPieChart(is3D, axisGroup, items, value);
                        break;
                    }
                case SeriesType.Doughnut:
                    {
                        ChartXmlConverter.AddDoughnutChart(is3D, axisGroup, items, value);
                        break;
                    }
                case SeriesType.Area:
                case SeriesType.StackedArea:
                case SeriesType.StackedArea100:
                    {
                        ChartXmlConverter.AddAreaChart(is3D, axisGroup, seriesType, items, value);
                        break;
                    }
                case SeriesType.Scatter:
                case SeriesType.ScatterLine:
                case SeriesType.ScatterSmoothLine:
                    {
                        ChartXmlConverter.DisableVaryColors(value);
                        ChartXmlConverter.GetScatterChart(is3D, axisGroup, seriesType, items, value);
                        break;
                    }
                case SeriesType.HLCStock:
                case SeriesType.OHLCStock:
                case SeriesType.VOHLCStock:
                    {
                        ChartXmlConverter.GetStockChart(axisGroup, seriesType, items, value);
                        break;
                    }
                case SeriesType.Surface:
                case SeriesType.SurfaceWireFrame:
                    {
                        ChartXmlConverter.GetSurfaceChart(is3D, seriesType, axisGroup, items, value);
                        break;
                    }
                case SeriesType.Bubble:
                    {
                        ChartXmlConverter.DisableVaryColors(value);
                        ChartXmlConverter.GetBubbleChart(is3D, axisGroup, items, value);
                        break;
                    }
                case SeriesType.Radar:
                case SeriesType.RadarMaker:
                case SeriesType.FillRadar:
                    {
                        ChartXmlConverter.DisableVaryColors(value);
                        ChartXmlConverter.AddRadarChart(axisGroup, seriesType, isCombined, items, value);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Clears VaryColors only for groups of two or more series. A single series keeps its own
    /// setting, so a lone bar series can still color each point differently.
    /// </summary>
    private static void DisableVaryColors(List<SeriesCache> seriesList)
    {
        if (seriesList == null || seriesList.Count == 0)
        {
            return;
        }
        if (seriesList.Count > 1)
        {
            foreach (SeriesCache series in seriesList)
            {
                series.VaryColors = false;
            }
        }
    }

    /// <summary>
    /// Returns null for a null or empty list. Otherwise it returns one list per type, with series
    /// kept in their original order within each list.
    /// </summary>
    private static Dictionary<SeriesType, List<SeriesCache>> GroupBySeriesType(List<SeriesCache> seriesList)
    {
        Dictionary<SeriesType, List<SeriesCache>> groups = null;
        if (seriesList != null && seriesList.Count > 0)
        {
            groups = new Dictionary<SeriesType, List<SeriesCache>>();
            foreach (SeriesCache series in seriesList)
            {
                if (groups.ContainsKey(series.SeriesType))
                {
                    groups[series.SeriesType].Add(series);
                }
                else
                {
                    List<SeriesCache> list = new List<SeriesCache>();
                    list.Add(series);
                    groups.Add(series.SeriesType, list);
                }
            }
        }
        return groups;
    }

    /// <summary>
    /// 2D bars get CreateAxisIds and FillBarChart; 3D bars get CreateThreeAxisIds and
    /// FillBar3DChart. Only the 2D path replaces the enum's zero value with ClusteredBar before
    /// choosing the grouping.
    /// </summary>
    private static void AddBarChart(bool is3D, int axisGroup, SeriesType seriesType, List<object> items, List<SeriesCache> seriesList)
    {
        if (!is3D)
        {
            CT_BarChart barChart = new CT_BarChart();
            if (seriesType == default(SeriesType))
            {
                seriesType = SeriesType.ClusteredBar;
            }
            barChart.grouping = ChartXmlConverter.GetBarGrouping(seriesType);
            barChart.axId = ChartXmlConverter.CreateAxisIds(axisGroup);
            ChartXmlConverter.FillBarChart(barChart, seriesList);
            items.Add(barChart);
        }
        else
        {
            CT_Bar3DChart bar3DChart = new CT_Bar3DChart();
            bar3DChart.grouping = ChartXmlConverter.GetBarGrouping(seriesType);
            bar3DChart.axId = ChartXmlConverter.CreateThreeAxisIds(axisGroup);
            ChartXmlConverter.FillBar3DChart(bar3DChart, seriesList);
            items.Add(bar3DChart);
        }
    }

    /// <summary>
    /// Fills a 3D bar chart whose shared shape is box. Each series is marked Show3D before
    /// CreateBarSeries, so every series with a pattern gets the legacy matte material, and a
    /// c:shape is written only when its shape is not box. The Show3D change stays on the caller's
    /// SeriesCache. Gap depth and width come from series flagged IsFirstSeries, and direction comes
    /// from the last non-null series.
    /// </summary>
    private static void FillBar3DChart(CT_Bar3DChart chart, List<SeriesCache> seriesList)
    {
        chart.barDir = new CT_BarDir();
        if (seriesList != null)
        {
            chart.shape = ChartXmlConverter.CreateBarShape(BarShape.Box);
            List<CT_BarSer> barSeries = new List<CT_BarSer>();
            bool vertical = false;
            foreach (SeriesCache series in seriesList)
            {
                if (series == null)
                {
                    continue;
                }
                vertical = series.Vertical;
                if (series.IsFirstSeries)
                {
                    chart.gapDepth = new CT_GapAmount();
                    ChartXmlConverter.SetGapDepth(chart.gapDepth, series.GapDepth);
                    chart.gapWidth = new CT_GapAmount();
                    ChartXmlConverter.SetGapWidth(chart.gapWidth, series.GapWidth);
                }
                chart.varyColors = new CT_Boolean()
                {
                    val = series.VaryColors
                };
                series.Show3D = true;
                CT_BarSer barSer = ChartXmlConverter.CreateBarSeries(series);
                if (barSer == null)
                {
                    continue;
                }
                barSeries.Add(barSer);
            }
            chart.barDir.val = (vertical ? ST_BarDir.col : ST_BarDir.bar);
            if (barSeries.Count > 0)
            {
                chart.ser = barSeries.ToArray();
            }
        }
    }
}
