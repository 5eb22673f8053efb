using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using A = FarPoint.Excel.EntityClassLibrary.DrawingML;

using FarPoint.Excel;
    internal partial class ChartXmlConverter
    {
        private static void a(CT_SerAx A_0, CellStyleInfo A_1)
        {
            if (A_0 != null)
            {
                if (A_1 != null)
                {
                    CT_TickMark majorTickMark;
                    CT_TickMark minorTickMark;
                    CT_TickLblPos tickLblPos;
                    GetTickMarks(A_1, out majorTickMark, out minorTickMark, out tickLblPos);
                    A_0.majorTickMark = majorTickMark;
                    A_0.minorTickMark = minorTickMark;
                    A_0.tickLblPos = tickLblPos;
                    if (A_1.GetLeftBorder() != null)
                    {
                        A_0.spPr = new CT_ShapeProperties();
                        ApplyLineFormat(A_1.GetLeftBorder(), A_0.spPr);
                    }
                    if (A_1.GetTopBorder() != null && A_1.GetTopBorder().GetVisible())
                    {
                        A_0.majorGridlines = new CT_ChartLines();
                        if (A_1.GetTopBorder().GetBorderLine() != null)
                        {
                            A_0.majorGridlines.spPr = new CT_ShapeProperties();
                            ApplyLineFormat(A_1.GetTopBorder(), A_0.majorGridlines.spPr);
                        }
                    }
                    if (A_1.GetBottomBorder() != null && A_1.GetBottomBorder().GetVisible())
                    {
                        A_0.minorGridlines = new CT_ChartLines();
                        if (A_1.GetBottomBorder().GetBorderLine() != null)
                        {
                            A_0.minorGridlines.spPr = new CT_ShapeProperties();
                            ApplyLineFormat(A_1.GetBottomBorder(), A_0.minorGridlines.spPr);
                        }
                    }
                    if (A_1.GetFont() != null)
                    {
                        A_0.txPr = CreateTextBody(A_1.GetFont(), A_1.GetForeColor(), A_1.GetTextVerticalType(), A_1.GetTextIndent());
                    }
                }
            }
        }

        private static ah a(IExcelChartWriter A_0, short A_1, int A_2, int A_3, PlotAreaType A_4, SeriesType A_5)
        {
            ah ahVar = null;
            if (A_0 != null && a(A_4, A_5))
            {
                ahVar = new ah();
                bool autoMinimum;
                double minimum;
                bool autoMaximum;
                double maximum;
                bool autoMajorUnit;
                double majorUnit;
                bool autoMinorUnit;
                double minorUnit;
                bool logScale;
                double logBase;
                A_0.ExcelGetAxisScale(A_1, A_2, A_3, A_4, AxisType.SeriesAxis, out autoMinimum, out minimum, out autoMaximum, out maximum, out autoMajorUnit, out majorUnit, out autoMinorUnit, out minorUnit, out logScale, out logBase);
                ahVar.j(autoMinimum);
                ahVar.e(minimum);
                ahVar.b(autoMaximum);
                ahVar.c(maximum);
                ahVar.h(autoMajorUnit);
                ahVar.b(majorUnit);
                ahVar.e(autoMinorUnit);
                ahVar.a(minorUnit);
                ahVar.g(logScale);
                ahVar.f(logBase);
                bool scaleOption1;
                bool scaleOption2;
                AxisLocation axisLocation;
                A_0.ExcelGetAxisScale(A_1, A_2, A_3, A_4, AxisType.SeriesAxis, out scaleOption1, out scaleOption2, out axisLocation);
                ahVar.a(scaleOption1);
                ahVar.c(scaleOption2);
                ahVar.a(axisLocation);
                int formatId;
                string formatCode;
                A_0.ExcelGetAxisLabelFormat(A_1, A_2, A_4, AxisType.SeriesAxis, A_3, false, out formatId, out formatCode);
                ahVar.b(formatId);
                ahVar.a(formatCode);
                ahVar.a(d(A_0, A_4, AxisType.SeriesAxis, A_1, A_2, 0));
            }

            return ahVar;
        }

        private static bool a(PlotAreaType A_0, SeriesType A_1)
        {
            if ((A_0 == PlotAreaType.YPlotArea && (A_1 == SeriesType.Bar || A_1 == SeriesType.StackedBar || A_1 == SeriesType.StackedBar100 || A_1 == SeriesType.ClusteredBar || A_1 == SeriesType.Area || A_1 == SeriesType.StackedArea || A_1 == SeriesType.StackedArea100 || A_1 == SeriesType.Line)) || ((A_0 == PlotAreaType.XYZPlotArea) && (A_1 == SeriesType.Surface || A_1 == SeriesType.SurfaceWireFrame)))
                return true;
            return false;
        }

        private static CT_UnsignedInt a(int A_0)
        {
            CT_UnsignedInt id = new CT_UnsignedInt();
            id.val = (uint)(A_0 + 93124768);
            return id;
        }

        private static CT_Scaling b()
        {
            CT_Scaling result = new CT_Scaling();
            result.orientation = new CT_Orientation();
            result.orientation.val = ST_Orientation.minMax;
            return result;
        }

        private static void a(IExcelChartWriter A_0, A.CT_Legend A_1, Int16 A_2, int A_3)
        {
            if (A_0 != null)
            {
                if (A_1 != null)
                {
                    PointF ptfPos;
                    SizeF stfSize;
                    A_0.ExcelGetLegendPosition(A_2, A_3, out ptfPos, out stfSize);
                    A_1.layout = new CT_Layout();
                    a(A_1.layout, ptfPos, stfSize, false);

                    Font legendFont;
                    Color clrText;
                    A_0.ExcelGetLegendFont(A_2, A_3, out legendFont, out clrText);
                    if (legendFont != null)
                    {
                        A_1.txPr = CreateTitleTextBody(true);
                        a(A_1.txPr, string.Empty, legendFont, clrText);
                    }

                    FillInfo legendFill;
                    A_0.ExcelGetLegendArea(A_2, A_3, out legendFill);
                    if (legendFill != null)
                    {
                        A_1.spPr = new CT_ShapeProperties();
                        a(A_1.spPr, legendFill);
                    }

                    BorderLine legendBorder;
                    bool borderFlag;
                    A_0.ExcelGetLegendBorder(A_2, A_3, out legendBorder, out borderFlag);
                    if (legendBorder != null)
                    {
                        if (A_1.spPr == null)
                            A_1.spPr = new CT_ShapeProperties();
                        a(A_1.spPr, legendBorder);
                    }
                }
            }
        }

        private static void a(CT_StrRef A_0, string A_1, string A_2)
        {
            if (A_0 != null)
            {
                A_0.f = A_1;
                if (!string.IsNullOrEmpty(A_2))
                {
                    List<string> list = new List<string>();
                    list.Add(A_2);
                    A_0.strCache = CreateStringData(list);
                }
            }
        }

        private static void a(CT_TextBody A_0, string A_1, Font A_2, Color A_3)
        {
            if (!string.IsNullOrEmpty(A_1) || A_2 != null)
            {
                List<CT_TextParagraph> listCtTextParagraphs = new List<CT_TextParagraph>();
                CT_TextParagraph ctTextParagraph = new CT_TextParagraph();
                ctTextParagraph.pPr = new CT_TextParagraphProperties();
                a(ctTextParagraph.pPr, A_2, A_3);
                ctTextParagraph.r = a(A_1);
                if (ctTextParagraph.pPr != null || (ctTextParagraph.r != null && ctTextParagraph.r.Length > 0))
                    listCtTextParagraphs.Add(ctTextParagraph);
                if (listCtTextParagraphs.Count > 0)
                    A_0.p = listCtTextParagraphs.ToArray();
            }
        }

        private static CT_RegularTextRun[] a(string A_0)
        {
            if (string.IsNullOrEmpty(A_0))
                return null;
            List<CT_RegularTextRun> listCtRegularTextRuns = new List<CT_RegularTextRun>();
            CT_RegularTextRun ctRegularTextRun = new CT_RegularTextRun();
            ctRegularTextRun.t = A_0;
            listCtRegularTextRuns.Add(ctRegularTextRun);
            return listCtRegularTextRuns.ToArray();
        }

        private static void a(CT_TextParagraphProperties A_0, Font A_1, Color A_2)
        {
            if (A_1 != null)
            {
                CT_TextCharacterProperties characterProperties = new CT_TextCharacterProperties();
                characterProperties.sz = (int)Math.Round((A_1.Size * 100f));
                characterProperties.szSpecified = true;
                characterProperties.i = A_1.Italic;
                characterProperties.iSpecified = true;
                characterProperties.b = A_1.Bold;
                characterProperties.bSpecified = true;
                if (A_1.Strikeout)
                    characterProperties.strike = ST_TextStrikeType.sngStrike;
                else
                    characterProperties.strike = ST_TextStrikeType.noStrike;
                characterProperties.strikeSpecified = true;
                if (A_1.Underline)
                    characterProperties.u = ST_TextUnderlineType.sng;
                else
                    characterProperties.u = ST_TextUnderlineType.none;
                characterProperties.uSpecified = true;
                characterProperties.latin = new CT_TextFont();
                characterProperties.latin.typeface = A_1.Name;
                characterProperties.latin.charset = (sbyte)A_1.GdiCharSet;
                characterProperties.ea = new CT_TextFont();
                characterProperties.ea.typeface = A_1.Name;
                characterProperties.ea.charset = (sbyte)A_1.GdiCharSet;
                characterProperties.sym = new CT_TextFont();
                characterProperties.sym.typeface = A_1.Name;
                characterProperties.sym.charset = (sbyte)A_1.GdiCharSet;
                characterProperties.cs = new CT_TextFont();
                characterProperties.cs.typeface = A_1.Name;
                characterProperties.cs.charset = (sbyte)A_1.GdiCharSet;
                characterProperties.solidFill = new CT_SolidColorFillProperties();
                characterProperties.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(A_2);
                A_0.defRPr = characterProperties;
            }
        }

        private static void a(CT_Layout A_0, PointF A_1, SizeF A_2, bool A_3)
        {
            if (A_0 != null)
            {
                A_0.manualLayout = new CT_ManualLayout();
                CT_LayoutMode ctLayoutMode = new CT_LayoutMode();
                if (A_3)
                {
                    A_0.manualLayout.layoutTarget = new CT_LayoutTarget();
                    A_0.manualLayout.layoutTarget.val = ST_LayoutTarget.inner;
                }
                ctLayoutMode.val = ST_LayoutMode.edge;
                A_0.manualLayout.xMode = ctLayoutMode;
                A_0.manualLayout.yMode = ctLayoutMode;
                A_0.manualLayout.x = new CT_Double();
                A_0.manualLayout.x.val = A_1.X;
                A_0.manualLayout.y = new CT_Double();
                A_0.manualLayout.y.val = A_1.Y;
                if (!A_2.IsEmpty)
                {
                    A_0.manualLayout.w = new CT_Double();
                    A_0.manualLayout.w.val = A_2.Width;
                    A_0.manualLayout.h = new CT_Double();
                    A_0.manualLayout.h.val = A_2.Height;
                }
            }
        }

        private static void a(CT_ShapeProperties A_0, Pattern A_1)
        {
            if (A_1 != null && A_0 != null)
            {
                a(A_0, A_1.Border);
                a(A_0, A_1.Fill);
            }
        }

        private static void a(CT_ShapeProperties A_0, FillInfo A_1)
        {
            if (A_1 != null && A_0 != null)
            {
                if (A_1.Image != null)
                    return;
                Color backColor = A_1.BackColor;
                if (!backColor.IsEmpty)
                {
                    Color foreColor = A_1.ForeColor;
                    if (!foreColor.IsEmpty)
                    {
                        A_0.gradFill = new CT_GradientFillProperties();
                        List<CT_GradientStop> ctGradientStopList = new List<CT_GradientStop>();
                        CT_GradientStop ctGradientStop1 = a(A_1.ForeColor, 0);
                        ctGradientStopList.Add(ctGradientStop1);
                        CT_GradientStop ctGradientStop2 = a(A_1.BackColor, 100);
                        ctGradientStopList.Add(ctGradientStop2);
                        A_0.gradFill.gsLst = ctGradientStopList.ToArray();
                        if (A_1.ShadingStyle != ShadingStyle.None)
                        {
                            A_0.gradFill.lin = new CT_LinearShadeProperties();
                            A_0.gradFill.lin.ang = a(A_1.ShadingStyle);
                            A_0.gradFill.lin.angSpecified = true;
                        }
                        return;
                    }
                }
                if (!A_1.EmptyColors || A_1.ShadingStyle != ShadingStyle.None)
                {
                    if (!A_1.ForeColor.IsEmpty)
                    {
                        A_0.solidFill = new CT_SolidColorFillProperties();
                        A_0.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(A_1.ForeColor);
                    }
                    return;
                }
                
                A_0.noFill = new CT_NoFillProperties();
            }
        }

        private static int a(ShadingStyle A_0)
        {
            int num = 0;
            switch (A_0)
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

        private static CT_GradientStop a(Color A_0, int A_1)
        {
            if (A_0.IsEmpty)
            {
                return null;
            }
            CT_GradientStop result = new CT_GradientStop();
            result.pos = A_1 * 1000;
            result.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(A_0);
            return result;
        }

        private static void a(CT_ShapeProperties A_0, BorderLine A_1)
        {
            if (A_1 != null && A_0 != null)
            {
                A_0.ln = new CT_LineProperties();
                if (A_1.Width > 0f)
                {
                    A_0.ln.w = (int)Math.Round((A_1.Width * 12700f));
                    A_0.ln.wSpecified = true;
                }
                if (A_1.Style == LineStyle.None)
                {
                    A_0.ln.noFill = new CT_NoFillProperties();
                    return;
                }
                if (A_1.LineColor.IsEmpty)
                    return;
                
                A_0.ln.solidFill = new CT_SolidColorFillProperties();
                A_0.ln.solidFill.srgbClr = ExcelXMLHelpers.GetDrawingColorByColor(A_1.LineColor);
                if (A_1.Style != LineStyle.Solid)
                {
                    A_0.ln.prstDash = new CT_PresetLineDashProperties();
                    A_0.ln.prstDash.valSpecified = true;
                    A_0.ln.prstDash.val = a(A_1.Style);
                }
            }
        }

        private static ST_PresetLineDashVal a(LineStyle A_0)
        {
            if (A_0 != LineStyle.Dash)
            {
                if (A_0 == LineStyle.Dash_dot)
                {
                    return ST_PresetLineDashVal.dashDot;
                }
                if (A_0 == LineStyle.Dash_dot_dot)
                {
                    return ST_PresetLineDashVal.lgDashDotDot;
                }
                if (A_0 == LineStyle.Dot)
                {
                    return ST_PresetLineDashVal.dot;
                }
                return ST_PresetLineDashVal.solid;
            }
            return ST_PresetLineDashVal.dash;
        }

        public static bool a(IExcelRead A_0, PackageItem A_1, Int16 A_2, int A_3, string A_4, bool A_5, string A_6, Object A_7, CT_OfficeStyleSheet A_8, PackagePartReader A_9, Rectangle A_10)
        {
            bool pbRM = false;
            if (A_0 == null || A_1 == null || A_0.ExcelChartReader == null)
                return false;
            CT_ChartSpace ctChartSpace = A_9.Read<CT_ChartSpace>(A_1.PartName);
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
                            A_0.ExcelChartReader.AddImportChartWaring(true, A_4, A_2, A_3);
                        bool pbRM2 = b(A_7);
                        A_0.ExcelChartReader.ExcelAddChart(A_2, A_3, A_4, pbRM2);
                        A_0.ExcelChartReader.ExcelSetChartPosAndSize(A_2, A_3, A_6, A_7, ref A_10);
                        bool flag = false;
                        if (ctChartSpace.roundedCorners != null)
                            flag = ctChartSpace.roundedCorners.val;
                        else
                            flag = true;
                        a(A_0.ExcelChartReader, A_2, A_3, ctChartSpace.spPr, A_8, flag);
                        CT_TextBody ctTextBody = ctChartSpace.txPr;
                        FontStyle fs;
                        ChartXmlConverter.CurrentFont = GetTextBodyFont(A_0, ctTextBody, A_8, 10f, out fs);
                        ChartXmlConverter.CurrentColor = GetTextBodyColor(ctTextBody, A_8);
                        if (ChartXmlConverter.CurrentFont == null)
                            UpdateDefaultFont(A_8);

                        ChartXmlConverter.ero = "Chart Title";
                        ChartXmlConverter.erp = string.Empty;
                        ChartXmlConverter.i = "Axis Title";
                        SeriesType seriesType;
                        a(A_0.ExcelChartReader, A_8, ctChart, A_2, A_3, plotAreaType, out seriesType);
                        Write3DView(A_0.ExcelChartReader, ctChart.view3D, A_2, A_3, seriesType);
                        WriteFloor(A_0.ExcelChartReader, A_8, ctChart.floor, A_2, A_3);
                        WriteBackWall(A_0.ExcelChartReader, A_8, ctChart, ctChart.plotArea, A_2, A_3);
                        WriteSideWall(A_0.ExcelChartReader, A_8, ctChart.sideWall, A_2, A_3);
                        ReadChartTitle(A_0.ExcelChartReader, A_8, ctChart.title, A_2, A_3);
                        ReadLegend(A_0.ExcelChartReader, A_8, ctChart.legend, A_2, A_3);
                        a(A_0.ExcelChartReader, A_2, A_3, ctChart.plotVisOnly, ctChart.dispBlanksAs);
                        if (ctChartSpace.userShapes != null)
                        {
                            PackageItem userShapesPart = A_1.GetById(ctChartSpace.userShapes.id);
                            if (userShapesPart != null)
                            {
                                ChartShapeReader.ReadCharts(A_0, A_8, A_2, A_3, userShapesPart, A_9, A_10);
                            }
                        }
                    }
                }
            }
            A_9.GetPackage().RemovePart(A_1.PartName);
            return pbRM;
        }

        private static bool b(Object A_0)
        {
            bool visible = true;
            CT_TwoCellAnchor ctTwoCellAnchor = A_0 as CT_TwoCellAnchor;
            CT_AbsoluteAnchor ctAbsoluteAnchor = A_0 as CT_AbsoluteAnchor;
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

        private static void a(IExcelChartReader A_0, short A_1, int A_2, CT_ShapeProperties A_3, CT_OfficeStyleSheet A_4, bool A_5)
        {
            if (A_0 != null)
            {
                if (A_3 != null)
                {
                    Pattern pattern;
                    ReadPattern(A_3, A_4, out pattern);
                    if (pattern.Border != null)
                    {
                        A_0.ExcelSetChartBorder(A_1, A_2, pattern.Border, false, A_5);
                    }
                    if (pattern.Fill != null)
                    {
                        A_0.ExcelSetChartArea(A_1, A_2, pattern.Fill);
                        return;
                    }
                }
                else if (A_5)
                {
                    A_0.ExcelSetChartBorder(A_1, A_2, null, false, A_5);
                }
            }
        }

        private static void a(IExcelChartReader A_0, short A_1, int A_2, CT_Boolean A_3, CT_DispBlanksAs A_4)
        {
            if (A_0 != null)
            {
                if (A_3 == null && A_4 == null)
                {
                    A_0.ExcelSetShowHiddenData(A_1, A_2, 0, true);
                }
                else
                {
                    Int16 iHidden = a(A_4);
                    bool pbHidden;
                    if (A_3 != null)
                    {
                        pbHidden = !A_3.val;
                    }
                    else
                    {
                        pbHidden = true;
                    }
                    A_0.ExcelSetShowHiddenData(A_1, A_2, iHidden, pbHidden);
                }
            }
        }

        private static Int16 a(CT_DispBlanksAs A_0)
        {
            Int16 result = 0;
            if (A_0 != null)
            {
                switch (A_0.val)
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

        private static bool a(IExcelChartReader A_0, CT_OfficeStyleSheet A_1, CT_Chart A_2, Int16 A_3, int A_4, PlotAreaType A_5, out SeriesType A_6)
        {
            bool result = false;
            CT_PlotArea ctPlotArea = A_2.plotArea;
            A_6 = SeriesType.None;
            if (ctPlotArea != null)
            {
                Dictionary<PlotAreaType, List<uint>> axisIDToNewPXLGroup = new Dictionary<PlotAreaType, List<uint>>();
                Dictionary<PlotAreaType, List<uint>> axisIDToNewExcelGroup = new Dictionary<PlotAreaType, List<uint>>();
                bool xReverse;
                bool yReverse;
                List<SeriesCache> listSeries;
                ReadPlotAreaSeries(A_0, ctPlotArea.Items, A_1, A_3, A_4, axisIDToNewPXLGroup, axisIDToNewExcelGroup, A_5, out xReverse, out yReverse, out A_6, out listSeries);
                if (listSeries != null && listSeries.Count > 0)
                {
                    result = true;
                    PointF ptfPos;
                    SizeF stfSize;
                    ReadManualLayout(ctPlotArea.layout, out ptfPos, out stfSize);
                    GetDefaultPlotBounds(A_2, ref stfSize, ref ptfPos);
                    A_0.ExcelSetPlotAreaLayout(A_3, A_4, ptfPos, stfSize, xReverse, yReverse, A_5);
                    int gapWidth;
                    int yAxisId;
                    a(A_0, ctPlotArea.Items1, A_1, A_3, A_4, A_6, axisIDToNewPXLGroup, axisIDToNewExcelGroup, out gapWidth, out yAxisId, listSeries);
                    IExcelChart excelChart = A_0 as IExcelChart;
                    if (excelChart != null && !excelChart.SupportCrossAxis())
                    {
                        excelChart.AdjustAxisLocation(A_3, A_4);
                    }
                    foreach (SeriesCache seriesCache in listSeries)
                    {
                        if (yAxisId != -1 && seriesCache.YAxisID == yAxisId)
                        {
                            RemapAxisIds(axisIDToNewExcelGroup, axisIDToNewPXLGroup, yAxisId, gapWidth, seriesCache);
                        }
                        else
                        {
                            seriesCache.XAxisID = 0;
                            seriesCache.YAxisID = 0;
                        }
                        A_0.ExcelSetSeires(A_3, A_4, false, seriesCache);
                    }
                    A_0.ChangedSeriesTypeInSpreadChart(A_3, A_4);
                }
            }

            return result;
        }
    }
