/*
 * Builds the DrawingML bar, line, pie, doughnut and area chart groups from lists of SeriesCache
 * objects. Each Add method chooses the 2D or 3D element, sets grouping and axis ids, and passes
 * the series list to a Fill method. The Fill method walks the list, lifts chart-wide settings out
 * of selected series, and calls a Create method for each series. That method maps names,
 * categories, values, pattern, labels and data points onto the series element. Chart-wide flags
 * such as varyColors are rewritten on every non-null series, so the last one wins. Fractional
 * cache settings (gap, overlap, explosion, hole size) become whole percentages by multiplying by
 * 100 and rounding.
 */
using System;
using System.Collections.Generic;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

partial class ChartXmlConverter
{
    /// <summary>
    /// Fills a bar chart group in place; the caller has already set grouping and axId. barDir is
    /// created even when the list is null, but its value is only chosen when a list is given. No
    /// ser array is set when every series is null or yields nothing.
    /// </summary>
    static void FillBarChart(CT_BarChart barChart, List<SeriesCache> seriesList)
    {
        barChart.barDir = new CT_BarDir();

        if (seriesList != null)
        {
            List<CT_BarSer> serList = new List<CT_BarSer>();

            bool vertical = false;
            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    // This is rewritten on each non-null series, so the chart takes the VaryColors
                    // of the last one.
                    barChart.varyColors = new CT_Boolean();
                    barChart.varyColors.val = sc.VaryColors;
                    // Gap width and overlap belong to the chart, so they come only from series
                    // flagged IsFirstSeries. If several series are flagged, the last flagged one
                    // wins; if none is, both elements stay absent.
                    if (sc.IsFirstSeries)
                    {
                        barChart.gapWidth = new CT_GapAmount();
                        SetGapWidth(barChart.gapWidth, sc.GapWidth);
                        barChart.overlap = new CT_Overlap();
                        SetOverlap(barChart.overlap, sc.PcOverlap);
                    }
                    CT_BarSer ser = CreateBarSeries(sc);
                    if (ser != null)
                        serList.Add(ser);
                    // Direction follows the last non-null series: Vertical true gives col, false
                    // gives horizontal bar.
                    vertical = sc.Vertical;
                }
            }

            barChart.barDir.val = (vertical ? ST_BarDir.col : ST_BarDir.bar);

            if (serList.Count > 0)
                barChart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Maps the bar series type to c:grouping. Plain Bar and any type not listed fall to standard;
    /// for example, StackedBar100 gives percentStacked.
    /// </summary>
    static CT_BarGrouping GetBarGrouping(SeriesType seriesType)
    {
        CT_BarGrouping grouping = new CT_BarGrouping();
        if (seriesType == SeriesType.ClusteredBar)
            grouping.val = ST_BarGrouping.clustered;
        else if (seriesType == SeriesType.StackedBar)
            grouping.val = ST_BarGrouping.stacked;
        else if (seriesType == SeriesType.StackedBar100)
            grouping.val = ST_BarGrouping.percentStacked;
        else grouping.val = ST_BarGrouping.standard;
        return grouping;
    }

    /// <summary>
    /// Writes c:overlap as a whole percent: a cache value of 0.5 gives 50, and -1 gives -100. A
    /// value below -1 or a null target leaves the element's value untouched.
    /// </summary>
    static void SetOverlap(CT_Overlap overlap, float value)
    {
        if (overlap != null && value >= -1)
            overlap.val = (sbyte)Math.Round(value * 100);
    }

    /// <summary>
    /// Writes a gap depth as a whole percent, so 1.5 becomes 150. A negative value leaves the
    /// target unchanged.
    /// </summary>
    static void SetGapDepth(CT_GapAmount gapAmount, float value)
    {
        if (gapAmount != null && value >= 0)
            gapAmount.val = (ushort)Math.Round(value * 100);
    }

    /// <summary>
    /// Uses the same conversion as SetGapDepth for c:gapWidth: 1.5 becomes 150, and a negative
    /// value leaves the target as it was.
    /// </summary>
    static void SetGapWidth(CT_GapAmount gapAmount, float value)
    {
        if (gapAmount != null && value >= 0)
            gapAmount.val = (ushort)Math.Round(value * 100);
    }

    /// <summary>
    /// Maps one SeriesCache onto a bar c:ser and returns null only for a null series. Both idx and
    /// order take SeriesIndex, so plot order follows the index.
    /// </summary>
    static CT_BarSer CreateBarSeries(SeriesCache series)
    {
        if (series == null) return null;

        CT_BarSer ser = new CT_BarSer();
        ser.idx = CreateUnsignedInt(series.SeriesIndex);
        ser.order = CreateUnsignedInt(series.SeriesIndex);

        // A c:tx is written only when a literal name or a name formula exists; otherwise the
        // series has no name element.
        if (!String.IsNullOrEmpty(series.SeriesName) || !String.IsNullOrEmpty(series.SeriesNameFormula))
            ser.tx = CreateSeriesText(series.SeriesName, series.SeriesNameFormula);

        // A category formula gives a cell reference built together with the cached
        // CategoryValueList. Without a formula, the categories are written as literal values from
        // that list.
        if (!String.IsNullOrEmpty(series.CategotyFormula))
            ser.cat = CreateCategoryReference(series.CategotyFormula, series.CategoryValueList);
        else ser.cat = CreateCategoryLiteral(series.CategoryValueList);

        // Values follow the same rule: a formula gives a reference with ValueList and
        // NumberFormat, otherwise a number literal is built from the same list.
        if (!String.IsNullOrEmpty(series.ValueFormula))
            ser.val = CreateValueReference(series.ValueFormula, series.ValueList, series.NumberFormat);
        else ser.val = CreateNumberLiteral(series.ValueList, series.NumberFormat);

        // Box is the shape FillBar3DChart sets on the whole 3D chart, so only other shapes are
        // written per series, and only for 3D series.
        if (series.Show3D && series.BarShape != BarShape.Box)
            ser.shape = CreateBarShape(series.BarShape);

        // Fill, the 3D material and invertIfNegative all depend on the pattern. With no pattern,
        // the series gets no spPr and no invertIfNegative.
        if (series.SeriesPattern != null)
        {
            ser.spPr = new CT_ShapeProperties();
            ApplyPattern(ser.spPr, series.SeriesPattern);

            if (series.Show3D)
            {
                ser.spPr.sp3d = new CT_Shape3D();
                ser.spPr.sp3d.prstMaterial = ST_PresetMaterialType.legacyMatte;
            }

            ser.invertIfNegative = new CT_Boolean();
            ser.invertIfNegative.val = series.SeriesPattern.FInvertNeg;
        }

        // Labels are requested for every series; CreatePlotAreaCharts clears the show flags
        // beforehand when the writer cannot cross axes.
        ser.dLbls = CreateSeriesDataLabels(series.ShowCatogryNameOnLabels, series.ShowSeriesNameOnLabels, series.ShowValuesOnLabels, series.LabelSeparator, series.SeriesType, series.LabelTextDirection, series.LabelTextRotationAngle, series.LabelNumberFormat);

        // Per-point overrides are written only when there is at least one; an empty list leaves
        // dPt absent.
        if (series.DataPointPattern != null && series.DataPointPattern.Count > 0)
        {
            ser.dPt = CreateDataPoints(series.DataPointPattern);
        }
        return ser;
    }

    /// <summary>
    /// Maps the cache bar shape to c:shape. Partial shapes map to the ToMax variants, full shapes
    /// to plain cone and pyramid, and any unlisted value falls back to box.
    /// </summary>
    static CT_Shape CreateBarShape(BarShape barShape)
    {
        CT_Shape shape = new CT_Shape();
        switch (barShape)
        {
            case BarShape.FullCone:
                shape.val = ST_Shape.cone;
                break;
            case BarShape.Box:
                shape.val = ST_Shape.box;
                break;
            case BarShape.FullPyramid:
                shape.val = ST_Shape.pyramid;
                break;
            case BarShape.PartialPyramid:
                shape.val = ST_Shape.pyramidToMax;
                break;
            case BarShape.Cylinder:
                shape.val = ST_Shape.cylinder;
                break;
            case BarShape.PartialCone:
                shape.val = ST_Shape.coneToMax;
                break;
            default:
                shape.val = ST_Shape.box;
                break;
        }
        return shape;
    }

    /// <summary>
    /// Adds one line chart group to charts; axisId is the axis group (0 or 1) passed by
    /// AddChartsByType. Only the plain Line type gets a 3D element. StackedLine and StackedLine100
    /// in a 3D chart fall through to a 2D c:lineChart.
    /// </summary>
    static void AddLineChart(bool is3D, int axisId, SeriesType seriesType, List<object> charts, List<SeriesCache> seriesList)
    {
        if (is3D)
        {
            //Line 3D
            if (seriesType == SeriesType.Line)
            {
                CT_Line3DChart chart = new CT_Line3DChart();
                chart.grouping = GetLineGrouping(seriesType);
                // The 3D element uses CreateThreeAxisIds, where the 2D element below uses
                // CreateAxisIds; both receive the same axis group.
                chart.axId = CreateThreeAxisIds(axisId);

                FillLine3DChart(chart, seriesList);

                charts.Add(chart);
                return;
            }
        }
        //Line
        CT_LineChart chart2 = new CT_LineChart();
        chart2.grouping = GetLineGrouping(seriesType);
        chart2.axId = CreateAxisIds(axisId);

        FillLineChart(chart2, seriesList);

        charts.Add(chart2);
    }

    /// <summary>
    /// Maps the line series type to c:grouping. Any type other than the three line types leaves val
    /// at its default.
    /// </summary>
    static CT_Grouping GetLineGrouping(SeriesType seriesType)
    {
        CT_Grouping grouping = new CT_Grouping();
        if (seriesType == SeriesType.Line)
            grouping.val = ST_Grouping.standard;
        else if (seriesType == SeriesType.StackedLine)
            grouping.val = ST_Grouping.stacked;
        else if (seriesType == SeriesType.StackedLine100)
            grouping.val = ST_Grouping.percentStacked;
        return grouping;
    }

    /// <summary>
    /// Fills a 3D line chart. Gap depth and drop lines belong to the chart, so they come from the
    /// series with the lowest SeriesIndex; on ties the later series wins because the test is &lt;=.
    /// For example, indexes 2, 0, 1 take settings from 2, then from 0, and 1 is skipped. The first
    /// list element seeds the search.
    /// </summary>
    static void FillLine3DChart(CT_Line3DChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null && seriesList.Count > 0)
        {
            BorderLine bl = null;
            bool dropLine = false;

            CT_LineSer ser;
            List<CT_LineSer> serList = new List<CT_LineSer>();

            // -1 marks that no gap depth was taken. A negative GapDepth on the chosen series
            // likewise leaves c:gapDepth out.
            float gd = -1;
            int si = seriesList[0].SeriesIndex;

            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    if (sc.SeriesIndex <= si)
                    {
                        bl = sc.DropLineBorder;
                        dropLine = sc.DropLine;
                        gd = sc.GapDepth;
                        si = sc.SeriesIndex;
                    }

                    ser = CreateLineSeries(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            if (gd >= 0)
            {
                chart.gapDepth = new CT_GapAmount();
                SetGapDepth(chart.gapDepth, gd);
            }

            // Drop lines appear when the chosen series asks for them; without a border they get an
            // empty spPr.
            if (dropLine)
            {
                chart.dropLines = new CT_ChartLines();
                chart.dropLines.spPr = new CT_ShapeProperties();
                if (bl != null)
                    ApplyBorder(chart.dropLines.spPr, bl);
            }

            // ser is set even when the array is empty, unlike the bar chart, which leaves it
            // absent.
            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Fills a 2D line chart. Markers are switched on at chart level, drop lines come from the
    /// lowest-index series as in FillLine3DChart, and no gap depth is written.
    /// </summary>
    static void FillLineChart(CT_LineChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null && seriesList.Count > 0)
        {
            chart.marker = new CT_Boolean();
            chart.marker.val = true;

            BorderLine bl = null;
            bool dropLine = false;
            int si = seriesList[0].SeriesIndex;

            CT_LineSer ser;

            List<CT_LineSer> serList = new List<CT_LineSer>();
            
            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;
                
                    if (sc.SeriesIndex <= si)
                    {
                        bl = sc.DropLineBorder;
                        dropLine = sc.DropLine;
                        si = sc.SeriesIndex;
                    }

                    ser = CreateLineSeries(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            if (dropLine)
            {
                chart.dropLines = new CT_ChartLines();
                chart.dropLines.spPr = new CT_ShapeProperties();
                if (bl != null)
                    ApplyBorder(chart.dropLines.spPr, bl);
            }

            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Maps one SeriesCache onto a line c:ser. The first smooth assignment is guarded by a pattern
    /// check, but later steps read SeriesPattern directly, so every series passed here needs a
    /// pattern.
    /// </summary>
    static CT_LineSer CreateLineSeries(SeriesCache series)
    {
        if (series == null) return null;

        CT_LineSer ser = new CT_LineSer();
        ser.idx = CreateUnsignedInt(series.SeriesIndex);
        ser.order = CreateUnsignedInt(series.SeriesIndex);

        if (series.SeriesPattern != null)
        {
            ser.smooth = new CT_Boolean();
            ser.smooth.val = series.SeriesPattern.SmoothLine;
        }

        if (!String.IsNullOrEmpty(series.SeriesName) || !String.IsNullOrEmpty(series.SeriesNameFormula))
            ser.tx = CreateSeriesText(series.SeriesName, series.SeriesNameFormula);

        if (!String.IsNullOrEmpty(series.CategotyFormula))
            ser.cat = CreateCategoryReference(series.CategotyFormula, series.CategoryValueList);
        else ser.cat = CreateCategoryLiteral(series.CategoryValueList);

        if (!String.IsNullOrEmpty(series.ValueFormula))
            ser.val = CreateValueReference(series.ValueFormula, series.ValueList, series.NumberFormat);
        else ser.val = CreateNumberLiteral(series.ValueList, series.NumberFormat);

        ser.spPr = new CT_ShapeProperties();
        ApplyPattern(ser.spPr, series.SeriesPattern);

        // A marker comes from CreateMarker. When that gives none but a marker border or fill is
        // set, a bare c:marker is made just to carry that formatting.
        ser.marker = CreateMarker(series.SeriesPattern.LineMarker, series.SeriesPattern.MarkSize);
        if (ser.marker != null)
        {
            ser.marker.spPr = new CT_ShapeProperties();
            ApplyBorder(ser.marker.spPr, series.SeriesPattern.MarkerBorder);
            ApplyFill(ser.marker.spPr, series.SeriesPattern.MarkerFill);
        }
        else if (series.SeriesPattern.MarkerBorder != null || series.SeriesPattern.MarkerFill != null)
        {
            ser.marker = new CT_Marker();
            ser.marker.spPr = new CT_ShapeProperties();
            ApplyBorder(ser.marker.spPr, series.SeriesPattern.MarkerBorder);
            ApplyFill(ser.marker.spPr, series.SeriesPattern.MarkerFill);
        }
        if (series.SeriesPattern.SmoothLine)
        {
            ser.smooth = new CT_Boolean();
            ser.smooth.val = true;
        }

        ser.dLbls = CreateSeriesDataLabels(series.ShowCatogryNameOnLabels, series.ShowSeriesNameOnLabels, series.ShowValuesOnLabels, series.LabelSeparator, series.SeriesType, series.LabelTextDirection, series.LabelTextRotationAngle, series.LabelNumberFormat);

        // Unlike the bar and pie series, a non-null but empty point list still sets dPt, from
        // whatever CreateDataPoints returns for it.
        if (series.DataPointPattern != null)
        {
            ser.dPt = CreateDataPoints(series.DataPointPattern);
        }
        return ser;
    }

    /// <summary>
    /// Pie groups get no axis ids. is3D selects c:pie3DChart; otherwise c:pieChart is used.
    /// </summary>
    static void AddPieChart(bool is3D, int axisId, List<object> charts, List<SeriesCache> seriesList)
    {
        if (is3D)
        {
            //Pie3D
            CT_Pie3DChart chart = new CT_Pie3DChart();
            FillPie3DChart(chart, seriesList);

            charts.Add(chart);
            return;
        }

        //Pie
        CT_PieChart chart2 = new CT_PieChart();
        FillPieChart(chart2, seriesList);
        charts.Add(chart2);
    }

    /// <summary>
    /// Fills a 3D pie: only varyColors and the series are written, with no first-slice angle.
    /// </summary>
    static void FillPie3DChart(CT_Pie3DChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null)
        {
            CT_PieSer ser;
            List<CT_PieSer> serList = new List<CT_PieSer>();

            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    ser = CreatePieSeries(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }
            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Fills a 2D pie. The first-slice angle belongs to the chart, so the largest StartAngle over
    /// all series is used and rounded; 30.4 and 89.6 give 90. If no angle exceeds 0, the element is
    /// left out.
    /// </summary>
    static void FillPieChart(CT_PieChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null)
        {
            CT_PieSer ser;
            List<CT_PieSer> serList = new List<CT_PieSer>();
            float ga = 0;

            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    // SeriesPattern is read without a null check, so each non-null series here
                    // needs a pattern.
                    if (sc.SeriesPattern.StartAngle > ga)
                    {
                        ga = sc.SeriesPattern.StartAngle;
                    }

                    ser = CreatePieSeries(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            if (ga > 0)
            {
                chart.firstSliceAng = new CT_FirstSliceAng();
                chart.firstSliceAng.val = (ushort)Math.Round(ga);
            }
            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Maps one SeriesCache onto a pie c:ser; it serves both pie kinds and the doughnut. spPr is
    /// always created, even with no pattern.
    /// </summary>
    static CT_PieSer CreatePieSeries(SeriesCache series)
    {
        if (series == null) return null;

        CT_PieSer ser = new CT_PieSer();
        ser.spPr = new CT_ShapeProperties();
        ApplyPattern(ser.spPr, series.SeriesPattern);

        ser.idx = CreateUnsignedInt(series.SeriesIndex);
        ser.order = CreateUnsignedInt(series.SeriesIndex);

        if (!String.IsNullOrEmpty(series.SeriesName) || !String.IsNullOrEmpty(series.SeriesNameFormula))
            ser.tx = CreateSeriesText(series.SeriesName, series.SeriesNameFormula);

        if (!String.IsNullOrEmpty(series.CategotyFormula))
            ser.cat = CreateCategoryReference(series.CategotyFormula, series.CategoryValueList);
        else ser.cat = CreateCategoryLiteral(series.CategoryValueList);

        if (!String.IsNullOrEmpty(series.ValueFormula))
            ser.val = CreateValueReference(series.ValueFormula, series.ValueList, series.NumberFormat);
        else ser.val = CreateNumberLiteral(series.ValueList, series.NumberFormat);

        // Explosion is stored as a whole percent: PieExplode 0.25 becomes 25. A zero or negative
        // value leaves it out.
        if (series.SeriesPattern.PieExplode > 0)
        {
            ser.explosion = new CT_UnsignedInt();
            ser.explosion.val = (uint)Math.Round(series.SeriesPattern.PieExplode * 100);
        }   

        ser.dLbls = CreateSeriesDataLabels(series.ShowCatogryNameOnLabels, series.ShowSeriesNameOnLabels, series.ShowValuesOnLabels, series.LabelSeparator, series.SeriesType, series.LabelTextDirection, series.LabelTextRotationAngle, series.LabelNumberFormat);

        if (series.DataPointPattern != null && series.DataPointPattern.Count > 0)
        {
            ser.dPt = CreateDataPoints(series.DataPointPattern);
        }

        return ser;
    }

    /// <summary>
    /// Always emits a 2D c:doughnutChart, whatever is3D says.
    /// </summary>
    static void AddDoughnutChart(bool is3D, int axisId, List<object> charts, List<SeriesCache> seriesList)
    {
        CT_DoughnutChart chart = new CT_DoughnutChart();
        FillDoughnutChart(chart, seriesList);

        charts.Add(chart);
    }

    /// <summary>
    /// Fills a doughnut. Like FillPieChart it takes the largest StartAngle; it also takes the
    /// largest PieHoleSize over all series.
    /// </summary>
    static void FillDoughnutChart(CT_DoughnutChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null)
        {
            CT_PieSer ser;
            List<CT_PieSer> serList = new List<CT_PieSer>();

            float ga = 0;
            float holeSize = 0;
            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    if (sc.SeriesPattern.StartAngle > ga)
                    {
                        ga = sc.SeriesPattern.StartAngle;
                    }
                    if (sc.SeriesPattern.PieHoleSize > holeSize)
                    {
                        holeSize = sc.SeriesPattern.PieHoleSize;
                    }

                    ser = CreatePieSeries(sc);   
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            if (ga > 0)
            {
                chart.firstSliceAng = new CT_FirstSliceAng();
                chart.firstSliceAng.val = (ushort)Math.Round(ga);
            }

            if (holeSize > 0)
            {
                chart.holeSize = new CT_HoleSize();
                // Hole size is a whole percent clamped to 10 through 90: 0.05 becomes 5 and then
                // 10, 0.5 becomes 50, and 0.95 becomes 95 and then 90.
                chart.holeSize.val = (byte)(Math.Round(holeSize * 100) > 10 ? (Math.Round(holeSize * 100) >= 90 ? 90 : Math.Round(holeSize * 100)) : 10);
            }

            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// Adds one area chart group. 3D gives c:area3DChart with CreateThreeAxisIds; otherwise
    /// c:areaChart uses CreateAxisIds. All three area types take either path.
    /// </summary>
    static void AddAreaChart(bool is3D, int axisId, SeriesType seriesType, List<object> charts, List<SeriesCache> seriesList)
    {
        if (is3D)
        {
            //Area 3D
            CT_Area3DChart chart = new CT_Area3DChart();
            chart.grouping = GetAreaGrouping(seriesType);
            chart.axId = CreateThreeAxisIds(axisId);

            FillArea3DChart(chart, seriesList);

            charts.Add(chart);
            return;
        }
        //Area
        CT_AreaChart chart2 = new CT_AreaChart();
        chart2.grouping = GetAreaGrouping(seriesType);
        chart2.axId = CreateAxisIds(axisId);

        FillAreaChart(chart2, seriesList);

        charts.Add(chart2);
    }

    /// <summary>
    /// Fills a 3D area chart the same way as FillLine3DChart. Drop lines and gap depth come from
    /// the lowest-index series, and each series is built by GetAreaSer.
    /// </summary>
    static void FillArea3DChart(CT_Area3DChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null && seriesList.Count > 0)
        {
            CT_AreaSer ser;

            List<CT_AreaSer> serList = new List<CT_AreaSer>();
            bool dropLine = false;

            BorderLine bl = null;
            float gd = -1;
            int si = seriesList[0].SeriesIndex; 

            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    if (sc.SeriesIndex <= si)
                    {
                        dropLine = sc.DropLine;
                        bl = sc.DropLineBorder;
                        gd = sc.GapDepth;
                        si = sc.SeriesIndex;
                    }

                    ser = GetAreaSer(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            if (gd >= 0)
            {
                chart.gapDepth = new CT_GapAmount();
                SetGapDepth(chart.gapDepth, gd);
            }
           
            if (dropLine)
            {
                chart.dropLines = new CT_ChartLines();
                chart.dropLines.spPr = new CT_ShapeProperties();
                if (bl != null)
                    ApplyBorder(chart.dropLines.spPr, bl);
            }

            chart.ser = serList.ToArray();
        }
    }

    /// <summary>
    /// The 2D area counterpart takes drop lines from the lowest-index series and writes no gap
    /// depth.
    /// </summary>
    static void FillAreaChart(CT_AreaChart chart, List<SeriesCache> seriesList)
    {
        if (seriesList != null && seriesList.Count > 0)
        {
            CT_AreaSer ser;

            List<CT_AreaSer> serList = new List<CT_AreaSer>();
            bool dropLine = false;
            BorderLine bl = null;
            int si = seriesList[0].SeriesIndex;

            foreach (SeriesCache sc in seriesList)
            {
                if (sc != null)
                {
                    chart.varyColors = new CT_Boolean();
                    chart.varyColors.val = sc.VaryColors;

                    if (sc.SeriesIndex <= si)
                    {
                        dropLine = sc.DropLine;
                        bl = sc.DropLineBorder;
                        // Inside this branch sc.SeriesIndex <= si, so the Min is simply
                        // sc.SeriesIndex.
                        si = Math.Min(si, sc.SeriesIndex);
                    }

                    ser = GetAreaSer(sc);
                    if (ser != null)
                        serList.Add(ser);
                }
            }

            //dropLines
            if (dropLine)
            {
                chart.dropLines = new CT_ChartLines();
                chart.dropLines.spPr = new CT_ShapeProperties();
                if (bl != null)
                    ApplyBorder(chart.dropLines.spPr, bl);
            }

            chart.ser = serList.ToArray();
        }
    }
}
