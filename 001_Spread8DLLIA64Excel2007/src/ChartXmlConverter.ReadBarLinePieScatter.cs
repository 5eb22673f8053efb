/*
 * Turns the bar, line, pie, area and scatter chart-group elements of a DrawingML chart into lists
 * of SeriesCache objects, one per series. For line, pie, area and scatter groups, a chart-level
 * reader first resolves the group-wide settings (grouping, vary-colors, drop lines, gap depth,
 * start angle, axis ids) and maps the grouping or style to a SeriesType. Bar series get these
 * settings directly from the caller. Each series reader copies the shared settings into every
 * SeriesCache and numbers the series from startIndex. It then fills in name, categories, values,
 * pattern, markers, data labels and data points through helpers elsewhere in the partial class. A
 * null group or a null series array gives a null list rather than an empty one.
 */
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

internal partial class ChartXmlConverter
{
    /// <summary>
    /// Maps a bar grouping to a SeriesType; percentStacked shares StackedBar with stacked and is
    /// told apart only by the percent flag. A missing grouping, or any value not listed, yields
    /// SeriesType.None, unlike the line and area mappers, which fall back to a plain type.
    /// </summary>
    private static SeriesType GetBarSeriesType(CT_BarGrouping grouping, out bool percent)
    {
        // Cleared first so that only the percentStacked case leaves it true.
        percent = false;
        if (grouping != null)
        {
            switch (grouping.val)
            {
            case ST_BarGrouping.stacked:
                return SeriesType.StackedBar;
            case ST_BarGrouping.percentStacked:
                percent = true;
                return SeriesType.StackedBar;
            case ST_BarGrouping.clustered:
                return SeriesType.ClusteredBar;
            case ST_BarGrouping.standard:
                return SeriesType.Bar;
            }
        }
        return SeriesType.None;
    }

    /// <summary>
    /// Builds one SeriesCache per bar series. The group-wide settings (type, default shape,
    /// percent, gap width, gap depth, overlap) come from the caller and are copied unchanged into
    /// every entry. A null array gives a null list and an empty array an empty list.
    /// </summary>
    private static void ReadBarSeries(IExcelChart chart, CT_BarSer[] barSeries, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, BarShape defaultShape, bool percent, bool varyColors, float gapWidth, float gapDepth, float overlap, List<int> axisIds, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (barSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int index = 0; index < barSeries.Length; index++)
            {
                CT_BarSer barSer = barSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                // Indices run on from startIndex, so with startIndex 3 and two series the caches
                // get 3 and 4.
                seriesCache.SeriesIndex = index + startIndex;
                seriesCache.SeriesType = seriesType;
                // A per-series shape element overrides the group's default; without it
                // defaultShape is used.
                seriesCache.BarShape = ((barSer.shape != null) ? GetBarShape(barSer.shape) : defaultShape);
                seriesCache.Percent = percent;
                seriesCache.VaryColors = varyColors;
                seriesCache.GapWidth = gapWidth;
                seriesCache.GapDepth = gapDepth;
                seriesCache.PcOverlap = overlap;
                // axisIds must hold at least two entries, since the List indexer throws on a
                // shorter list; the first is stored as the X axis id and the second as the Y axis
                // id.
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                // Name, categories and values are each read only when their element is present; an
                // absent part leaves the cache as it was built.
                if (barSer.tx != null)
                {
                    ReadSeriesName(barSer.tx, seriesCache);
                }
                if (barSer.cat != null)
                {
                    ReadCategories(barSer.cat, seriesCache);
                }
                if (barSer.val != null)
                {
                    ReadValues(barSer.val, seriesCache);
                }
                // ReadPattern replaces the whole SeriesPattern, so anything stored on the pattern
                // has to be set after this block or it would be lost.
                if (barSer.spPr != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadPattern(barSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                // Placed after the pattern is read so the replacement above cannot overwrite it;
                // the flag is true only when the invertIfNegative element exists and its val is
                // true.
                seriesCache.SeriesPattern.FInvertNeg = ((barSer.invertIfNegative != null) && barSer.invertIfNegative.val);
                // Labels are read only when the element carries both its Items and
                // ItemsElementName arrays, which are handed on together as the paired lists the
                // label reader walks.
                if (barSer.dLbls != null && barSer.dLbls.Items != null && barSer.dLbls.ItemsElementName != null)
                {
                    ReadDataLabelOptions(chart, barSer.dLbls.Items, barSer.dLbls.ItemsElementName, seriesCache);
                }
                // Per-point overrides are read last, once the series-wide pattern is in place.
                if (barSer.dPt != null && barSer.dPt.Length > 0)
                {
                    ReadDataPoints(barSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }

    /// <summary>
    /// Reads a 2-D line group. The grouping picks Line or StackedLine plus the percent flag. Drop
    /// lines and axis ids are resolved once, and every series then receives them through the 2-D
    /// ReadLineSeries overload.
    /// </summary>
    private static void ReadLineChart(IExcelChart chart, CT_LineChart lineChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (lineChart != null)
        {
            // A missing varyColors element reads as false.
            bool varyColors = (lineChart.varyColors?.val).GetValueOrDefault();
            bool percent = default(bool);
            SeriesType seriesType = GetLineSeriesType(lineChart.grouping, out percent);
            bool hasDropLines = default(bool);
            BorderLine dropLineBorder = ReadDropLines(lineChart.dropLines, styleSheet, out hasDropLines);
            // The axId elements become the id list whose first two entries the series reader
            // indexes.
            List<int> axisIds = ToIntList(lineChart.axId);
            ReadLineSeries(chart, lineChart.ser, styleSheet, startIndex, seriesType, varyColors, percent, hasDropLines, dropLineBorder, axisIds, out seriesList);
        }
    }

    /// <summary>
    /// The 3-D line group follows the same path as the 2-D one, but also reads a gap depth and
    /// calls the overload that takes it.
    /// </summary>
    private static void ReadLine3DChart(IExcelChart chart, CT_Line3DChart line3DChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (line3DChart != null)
        {
            // Same result as GetValueOrDefault in the other readers: true only when the element
            // exists and its val is true.
            bool varyColors = line3DChart.varyColors?.val == true;
            bool percent = default(bool);
            SeriesType seriesType = GetLineSeriesType(line3DChart.grouping, out percent);
            bool hasDropLines = default(bool);
            BorderLine dropLineBorder = ReadDropLines(line3DChart.dropLines, styleSheet, out hasDropLines);
            // The gap depth is scaled from a percentage to a ratio: a val of 150 gives 1.5, and
            // 1.5 is also used when the element is absent.
            float gapDepth = (line3DChart.gapDepth != null) ? (line3DChart.gapDepth.val / 100f) : 1.5f;
            List<int> axisIds = ToIntList(line3DChart.axId);
            ReadLineSeries(chart, line3DChart.ser, styleSheet, startIndex, seriesType, varyColors, percent, hasDropLines, dropLineBorder, gapDepth, axisIds, out seriesList);
        }
    }

    /// <summary>
    /// Unlike the bar mapper, a missing or unlisted grouping falls back to Line rather than None.
    /// </summary>
    private static SeriesType GetLineSeriesType(CT_Grouping grouping, out bool percent)
    {
        percent = false;
        if (grouping != null)
        {
            switch (grouping.val)
            {
            case ST_Grouping.standard:
                return SeriesType.Line;
            case ST_Grouping.percentStacked:
                percent = true;
                return SeriesType.StackedLine;
            case ST_Grouping.stacked:
                return SeriesType.StackedLine;
            }
        }
        return SeriesType.Line;
    }

    /// <summary>
    /// Resolves a drop-line element into a BorderLine plus a presence flag. With no element, the
    /// flag is false and a BorderLine with style None is returned. With the element, the flag is
    /// true and the line fill decides the result: solid gives its color, gradient its start color,
    /// and noFill style None. A missing spPr, ln or recognised fill returns null.
    /// </summary>
    private static BorderLine ReadDropLines(CT_ChartLines chartLines, CT_OfficeStyleSheet styleSheet, out bool hasDropLines)
    {
        hasDropLines = false;
        BorderLine result = null;
        if (chartLines != null)
        {
            hasDropLines = true;
            if (chartLines.spPr != null && chartLines.spPr.ln != null && chartLines.spPr.ln.solidFill != null)
            {
                result = new BorderLine();
                // Widths are in EMUs and are divided by EmusPerPoint to give points; DrawingML
                // counts 12700 EMUs to the point, so a w of 19050 gives 1.5.
                result.Width = (float)chartLines.spPr.ln.w / EmusPerPoint;
                result.Style = LineStyle.Solid;
                result.LineColor = GetColorBySolidColorFillProperties(chartLines.spPr.ln.solidFill, styleSheet);
            }
            else if (chartLines.spPr != null && chartLines.spPr.ln != null && chartLines.spPr.ln.gradFill != null)
            {
                result = new BorderLine();
                result.Width = (float)chartLines.spPr.ln.w / EmusPerPoint;
                result.Style = LineStyle.Solid;
                Color startColor = default(Color);
                Color endColor = default(Color);
                // A BorderLine holds one color, so only the gradient's start color is kept and the
                // end color is dropped.
                GetColorByCT_GradientStop(chartLines.spPr.ln.gradFill.gsLst, styleSheet, out startColor, out endColor);
                result.LineColor = startColor;
            }
            else if (chartLines.spPr != null && chartLines.spPr.ln != null)
            {
                // An ln with no recognised fill falls through and leaves result null, even though
                // hasDropLines is already true.
                if (chartLines.spPr.ln.noFill != null)
                {
                    result = new BorderLine();
                    result.Style = LineStyle.None;
                }
            }
        }
        else
        {
            // With no element at all, callers still get a non-null border, with style None,
            // together with a false flag.
            result = new BorderLine();
            result.Style = LineStyle.None;
        }
        return result;
    }

    /// <summary>
    /// 2-D line series reader. Line formatting comes from spPr.ln alone through ReadLinePattern,
    /// and the marker is read only when its element is present; otherwise the pattern's marker is
    /// left untouched.
    /// </summary>
    private static void ReadLineSeries(IExcelChart chart, CT_LineSer[] lineSeries, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, bool varyColors, bool percent, bool hasDropLines, BorderLine dropLineBorder, List<int> axisIds, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (lineSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int index = 0; index < lineSeries.Length; index++)
            {
                CT_LineSer lineSer = lineSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesType = seriesType;
                seriesCache.SeriesIndex = startIndex + index;
                seriesCache.VaryColors = varyColors;
                seriesCache.Percent = percent;
                seriesCache.DropLine = hasDropLines;
                seriesCache.DropLineBorder = dropLineBorder;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                if (lineSer.tx != null)
                {
                    ReadSeriesName(lineSer.tx, seriesCache);
                }
                if (lineSer.cat != null)
                {
                    ReadCategories(lineSer.cat, seriesCache);
                }
                if (lineSer.val != null)
                {
                    ReadValues(lineSer.val, seriesCache);
                }
                // Only the ln child of spPr is used here, so any other shape properties in spPr
                // are not read for 2-D line series.
                if (lineSer.spPr != null && lineSer.spPr.ln != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadLinePattern(lineSer.spPr.ln, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                // Set after the pattern is replaced so they survive; a missing smooth element
                // means a straight line.
                seriesCache.SeriesPattern.IsLinePattern = true;
                seriesCache.SeriesPattern.SmoothLine = lineSer.smooth?.val ?? false;
                if (lineSer.marker != null)
                {
                    // ReadMarker writes into the current SeriesPattern, so it must run after the
                    // pattern assignment above.
                    ReadMarker(lineSer.marker, styleSheet, seriesCache.SeriesPattern);
                }
                if (lineSer.dLbls != null && lineSer.dLbls.Items != null && lineSer.dLbls.ItemsElementName != null)
                {
                    ReadDataLabelOptions(chart, lineSer.dLbls.Items, lineSer.dLbls.ItemsElementName, seriesCache);
                }
                if (lineSer.dPt != null && lineSer.dPt.Length > 0)
                {
                    ReadDataPoints(lineSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }

    /// <summary>
    /// 3-D line series reader. It differs from the 2-D overload in three ways: it stores the
    /// group's gap depth, it reads the full spPr through ReadPattern rather than only its line, and
    /// it sets LineMarker to None when the series has no marker element.
    /// </summary>
    private static void ReadLineSeries(IExcelChart chart, CT_LineSer[] lineSeries, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, bool varyColors, bool percent, bool hasDropLines, BorderLine dropLineBorder, float gapDepth, List<int> axisIds, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (lineSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int index = 0; index < lineSeries.Length; index++)
            {
                CT_LineSer lineSer = lineSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesType = seriesType;
                seriesCache.SeriesIndex = startIndex + index;
                seriesCache.VaryColors = varyColors;
                seriesCache.Percent = percent;
                seriesCache.DropLine = hasDropLines;
                seriesCache.DropLineBorder = dropLineBorder;
                seriesCache.GapDepth = gapDepth;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                if (lineSer.tx != null)
                {
                    ReadSeriesName(lineSer.tx, seriesCache);
                }
                if (lineSer.cat != null)
                {
                    ReadCategories(lineSer.cat, seriesCache);
                }
                if (lineSer.val != null)
                {
                    ReadValues(lineSer.val, seriesCache);
                }
                if (lineSer.spPr != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadPattern(lineSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                seriesCache.SeriesPattern.IsLinePattern = true;
                seriesCache.SeriesPattern.SmoothLine = lineSer.smooth?.val ?? false;
                if (lineSer.marker != null)
                {
                    ReadMarker(lineSer.marker, styleSheet, seriesCache.SeriesPattern);
                }
                else
                {
                    // An absent marker explicitly means no marker here, instead of whatever the
                    // pattern held.
                    seriesCache.SeriesPattern.LineMarker = MarkerType.None;
                }
                if (lineSer.dLbls != null && lineSer.dLbls.Items != null && lineSer.dLbls.ItemsElementName != null)
                {
                    ReadDataLabelOptions(chart, lineSer.dLbls.Items, lineSer.dLbls.ItemsElementName, seriesCache);
                }
                if (lineSer.dPt != null && lineSer.dPt.Length > 0)
                {
                    ReadDataPoints(lineSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }

    /// <summary>
    /// Converts line properties into a Pattern whose Border carries the line's style, color and
    /// width; ShowBorder records only whether a width was written. noFill gives style None. Solid
    /// and gradient fills give a solid line of the fill color (the start color for a gradient),
    /// with width w in points, or 2.25 points when w is absent. An ln with none of these fills
    /// leaves Border unset.
    /// </summary>
    private static void ReadLinePattern(CT_LineProperties lineProperties, CT_OfficeStyleSheet styleSheet, out Pattern pattern)
    {
        // Stays null only for a null input; the callers in this class check ln for null before
        // calling.
        pattern = null;
        if (lineProperties != null)
        {
            pattern = new Pattern();
            pattern.ShowBorder = lineProperties.wSpecified;
            if (lineProperties.noFill != null)
            {
                pattern.Border = new BorderLine();
                pattern.Border.Style = LineStyle.None;
            }
            else if (lineProperties.solidFill != null)
            {
                pattern.Border = new BorderLine();
                pattern.Border.LineColor = GetColorBySolidColorFillProperties(lineProperties.solidFill, styleSheet);
                pattern.Border.Style = LineStyle.Solid;
                if (lineProperties.wSpecified)
                {
                    // For example, a w of 28575 EMUs becomes 2.25 points, the same width the
                    // default below uses.
                    pattern.Border.Width = (float)lineProperties.w / EmusPerPoint;
                }
                else
                {
                    pattern.Border.Width = 2.25f;
                }
            }
            else if (lineProperties.gradFill != null)
            {
                pattern.Border = new BorderLine();
                Color startColor = default(Color);
                Color endColor = default(Color);
                // As with drop lines, only the gradient's start color is used for the line.
                GetColorByCT_GradientStop(lineProperties.gradFill.gsLst, styleSheet, out startColor, out endColor);
                pattern.Border.LineColor = startColor;
                pattern.Border.Style = LineStyle.Solid;
                if (lineProperties.wSpecified)
                {
                    pattern.Border.Width = (float)lineProperties.w / EmusPerPoint;
                }
                else
                {
                    pattern.Border.Width = 2.25f;
                }
            }
        }
    }

    /// <summary>
    /// Reads a 2-D pie group; firstSliceAng, or 0 when absent, becomes the start angle copied into
    /// every series.
    /// </summary>
    private static void ReadPieChart(IExcelChart chart, CT_PieChart pieChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (pieChart != null)
        {
            bool varyColors = (pieChart.varyColors?.val).GetValueOrDefault();
            // The angle is passed through unchanged; no range check is made here.
            int firstSliceAngle = pieChart.firstSliceAng?.val ?? 0;
            int startAngle = firstSliceAngle;
            SeriesType seriesType = SeriesType.Pie;
            ReadPieSeries(chart, pieChart.ser, styleSheet, startIndex, seriesType, varyColors, startAngle, out seriesList);
        }
    }

    /// <summary>
    /// The 3-D pie group is read with a fixed start angle of 0, whatever the file holds.
    /// </summary>
    private static void ReadPie3DChart(IExcelChart chart, CT_Pie3DChart pie3DChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (pie3DChart != null)
        {
            bool varyColors = (pie3DChart.varyColors?.val).GetValueOrDefault();
            int startAngle = 0;
            SeriesType seriesType = SeriesType.Pie;
            ReadPieSeries(chart, pie3DChart.ser, styleSheet, startIndex, seriesType, varyColors, startAngle, out seriesList);
        }
    }

    /// <summary>
    /// An of-pie group defaults to PieOfPie and becomes BarOfPie only when ofPieType is bar; its
    /// start angle is fixed at 0.
    /// </summary>
    private static void ReadOfPieChart(IExcelChart chart, CT_OfPieChart ofPieChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (ofPieChart != null)
        {
            bool varyColors = (ofPieChart.varyColors?.val).GetValueOrDefault();
            SeriesType seriesType = SeriesType.PieOfPie;
            if (ofPieChart.ofPieType != null)
            {
                ST_OfPieType ofPieType = ofPieChart.ofPieType.val;
                if (ofPieType == ST_OfPieType.bar)
                {
                    seriesType = SeriesType.BarOfPie;
                }
            }
            ReadPieSeries(chart, ofPieChart.ser, styleSheet, startIndex, seriesType, varyColors, 0, out seriesList);
        }
    }

    /// <summary>
    /// Builds the series for every pie-type group. Unlike the other series readers, it takes no
    /// axisIds list and stores no axis ids, percent flag or gap settings.
    /// </summary>
    private static void ReadPieSeries(IExcelChart chart, CT_PieSer[] pieSeries, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, bool varyColors, int startAngle, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (pieSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int index = 0; index < pieSeries.Length; index++)
            {
                CT_PieSer pieSer = pieSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesIndex = index + startIndex;
                seriesCache.SeriesType = seriesType;
                seriesCache.VaryColors = varyColors;
                if (pieSer.tx != null)
                {
                    ReadSeriesName(pieSer.tx, seriesCache);
                }
                if (pieSer.cat != null)
                {
                    ReadCategories(pieSer.cat, seriesCache);
                }
                if (pieSer.val != null)
                {
                    ReadValues(pieSer.val, seriesCache);
                }
                if (pieSer.spPr != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadPattern(pieSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                // Written after the pattern replacement above so the angle is not lost.
                seriesCache.SeriesPattern.StartAngle = startAngle;
                // Explosion is scaled from a percentage to a fraction: a val of 25 gives 0.25, and
                // a missing element gives 0. Only Pie series, and for Doughnut only the final
                // series in the array, get this value; PieOfPie and BarOfPie leave PieExplode as
                // the pattern had it.
                if (seriesType == SeriesType.Pie)
                {
                    seriesCache.SeriesPattern.PieExplode = ((pieSer.explosion != null) ? ((float)pieSer.explosion.val / 100f) : 0f);
                }
                else if (seriesType == SeriesType.Doughnut && index == pieSeries.Length - 1)
                {
                    seriesCache.SeriesPattern.PieExplode = ((pieSer.explosion != null) ? ((float)pieSer.explosion.val / 100f) : 0f);
                }
                if (pieSer.dLbls != null)
                {
                    if (pieSer.dLbls.Items != null && pieSer.dLbls.ItemsElementName != null)
                    {
                        ReadDataLabelOptions(chart, pieSer.dLbls.Items, pieSer.dLbls.ItemsElementName, seriesCache);
                    }
                }
                if (pieSer.dPt != null && pieSer.dPt.Length > 0)
                {
                    ReadDataPoints(pieSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }

    /// <summary>
    /// Reads a 2-D area group; a fixed gap depth of 1.5 is passed, matching the default the 3-D
    /// reader uses when the element is absent.
    /// </summary>
    private static void ReadAreaChart(IExcelChart chart, CT_AreaChart areaChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (areaChart != null)
        {
            bool varyColors = (areaChart.varyColors?.val).GetValueOrDefault();
            bool percent = default(bool);
            SeriesType seriesType = GetAreaSeriesType(areaChart.grouping, out percent);
            bool hasDropLines = default(bool);
            BorderLine dropLineBorder = ReadDropLines(areaChart.dropLines, styleSheet, out hasDropLines);
            List<int> axisIds = ToIntList(areaChart.axId);
            ReadAreaSeries(chart, areaChart.ser, 1.5f, styleSheet, startIndex, seriesType, varyColors, percent, hasDropLines, dropLineBorder, axisIds, out seriesList);
        }
    }

    private static void ReadArea3DChart(IExcelChart chart, CT_Area3DChart area3DChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (area3DChart != null)
        {
            bool varyColors = (area3DChart.varyColors?.val).GetValueOrDefault();
            bool percent = default(bool);
            SeriesType seriesType = GetAreaSeriesType(area3DChart.grouping, out percent);
            bool hasDropLines = default(bool);
            BorderLine dropLineBorder = ReadDropLines(area3DChart.dropLines, styleSheet, out hasDropLines);
            // Scaled the same way as the 3-D line gap depth, so 150 gives 1.5.
            float gapDepth = (area3DChart.gapDepth != null) ? (area3DChart.gapDepth.val / 100f) : 1.5f;
            List<int> axisIds = ToIntList(area3DChart.axId);
            ReadAreaSeries(chart, area3DChart.ser, gapDepth, styleSheet, startIndex, seriesType, varyColors, percent, hasDropLines, dropLineBorder, axisIds, out seriesList);
        }
    }

    /// <summary>
    /// Same fallback as lines: a missing or unlisted grouping gives Area.
    /// </summary>
    private static SeriesType GetAreaSeriesType(CT_Grouping grouping, out bool percent)
    {
        percent = false;
        if (grouping != null)
        {
            switch (grouping.val)
            {
            case ST_Grouping.stacked:
                return SeriesType.StackedArea;
            case ST_Grouping.percentStacked:
                percent = true;
                return SeriesType.StackedArea;
            case ST_Grouping.standard:
                return SeriesType.Area;
            }
        }
        return SeriesType.Area;
    }

    /// <summary>
    /// Area series reader. gapDepth comes second in this parameter list, unlike the line overload.
    /// The full spPr goes through ReadPattern, and no line-pattern, smooth or marker settings are
    /// made, unlike the line and scatter readers.
    /// </summary>
    private static void ReadAreaSeries(IExcelChart chart, CT_AreaSer[] areaSeries, float gapDepth, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, bool varyColors, bool percent, bool hasDropLines, BorderLine dropLineBorder, List<int> axisIds, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (areaSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int index = 0; index < areaSeries.Length; index++)
            {
                CT_AreaSer areaSer = areaSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesIndex = index + startIndex;
                seriesCache.SeriesType = seriesType;
                seriesCache.VaryColors = varyColors;
                seriesCache.Percent = percent;
                seriesCache.DropLine = hasDropLines;
                seriesCache.DropLineBorder = dropLineBorder;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                seriesCache.GapDepth = gapDepth;
                if (areaSer.tx != null)
                {
                    ReadSeriesName(areaSer.tx, seriesCache);
                }
                if (areaSer.cat != null)
                {
                    ReadCategories(areaSer.cat, seriesCache);
                }
                if (areaSer.val != null)
                {
                    ReadValues(areaSer.val, seriesCache);
                }
                if (areaSer.spPr != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadPattern(areaSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                if (areaSer.dLbls != null && areaSer.dLbls.Items != null && areaSer.dLbls.ItemsElementName != null)
                {
                    ReadDataLabelOptions(chart, areaSer.dLbls.Items, areaSer.dLbls.ItemsElementName, seriesCache);
                }
                if (areaSer.dPt != null && areaSer.dPt.Length > 0)
                {
                    ReadDataPoints(areaSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }

    /// <summary>
    /// Reads a scatter group: scatterStyle chooses the series type, and the axId list supplies the
    /// two axis ids every series stores.
    /// </summary>
    private static void ReadScatterChart(IExcelChart chart, CT_ScatterChart scatterChart, CT_OfficeStyleSheet styleSheet, int startIndex, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (scatterChart != null)
        {
            bool varyColors = (scatterChart.varyColors?.val).GetValueOrDefault();
            SeriesType seriesType = GetScatterSeriesType(scatterChart.scatterStyle);
            List<int> axisIds = ToIntList(scatterChart.axId);
            ReadScatterSeries(chart, scatterChart.ser, styleSheet, startIndex, seriesType, varyColors, axisIds, out seriesList);
        }
    }

    /// <summary>
    /// Six styles collapse into three types: line and lineMarker give ScatterLine, none and marker
    /// give Scatter, and smooth and smoothMarker give ScatterSmoothLine. A missing style gives
    /// Scatter. Whether markers show is left to each series' marker element.
    /// </summary>
    private static SeriesType GetScatterSeriesType(CT_ScatterStyle scatterStyle)
    {
        if (scatterStyle != null)
        {
            switch (scatterStyle.val)
            {
            case ST_ScatterStyle.line:
            case ST_ScatterStyle.lineMarker:
                return SeriesType.ScatterLine;
            case ST_ScatterStyle.none:
            case ST_ScatterStyle.marker:
                return SeriesType.Scatter;
            case ST_ScatterStyle.smooth:
            case ST_ScatterStyle.smoothMarker:
                return SeriesType.ScatterSmoothLine;
            }
        }
        return SeriesType.Scatter;
    }

    /// <summary>
    /// Scatter series reader. X values go through ReadCategories and Y values through ReadValues,
    /// so they land in the same SeriesCache slots that category charts use for categories and
    /// values.
    /// </summary>
    private static void ReadScatterSeries(IExcelChart chart, CT_ScatterSer[] scatterSeries, CT_OfficeStyleSheet styleSheet, int startIndex, SeriesType seriesType, bool varyColors, List<int> axisIds, out List<SeriesCache> seriesList)
    {
        seriesList = null;
        if (scatterSeries != null)
        {
            seriesList = new List<SeriesCache>();
            for (int i = 0; i < scatterSeries.Length; i++)
            {
                CT_ScatterSer scatterSer = scatterSeries[i];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesIndex = i + startIndex;
                seriesCache.SeriesType = seriesType;
                seriesCache.VaryColors = varyColors;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                if (scatterSer.tx != null)
                {
                    ReadSeriesName(scatterSer.tx, seriesCache);
                }
                if (scatterSer.xVal != null)
                {
                    ReadCategories(scatterSer.xVal, seriesCache);
                }
                if (scatterSer.yVal != null)
                {
                    ReadValues(scatterSer.yVal, seriesCache);
                }
                if (scatterSer.spPr != null && scatterSer.spPr.ln != null)
                {
                    Pattern pattern = default(Pattern);
                    ReadLinePattern(scatterSer.spPr.ln, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                    // A ScatterLine series is turned into a plain Scatter when its line is
                    // invisible. This happens when no width was written and no border was built,
                    // or when the border has style None. For example, an ln holding only noFill
                    // yields a None border and so a Scatter series.
                    if (pattern.Fill == null && seriesCache.SeriesType == SeriesType.ScatterLine && ((!seriesCache.SeriesPattern.ShowBorder && pattern.Border == null) || (seriesCache.SeriesPattern.Border != null && seriesCache.SeriesPattern.Border.Style == LineStyle.None)))
                    {
                        seriesCache.SeriesType = SeriesType.Scatter;
                    }
                }
                // Set outside the block so it also applies when spPr or ln is absent.
                seriesCache.SeriesPattern.IsLinePattern = true;
                // Unlike the line readers, this is called even when the marker element is null,
                // leaving that case to ReadMarker.
                ReadMarker(scatterSer.marker, styleSheet, seriesCache.SeriesPattern);
                // SmoothLine changes only when a smooth element exists, so otherwise the pattern
                // keeps its current value; the series type chosen from scatterStyle is not changed
                // by it.
                if (scatterSer.smooth != null)
                {
                    seriesCache.SeriesPattern.SmoothLine = scatterSer.smooth.val;
                }
                if (scatterSer.dLbls != null && scatterSer.dLbls.Items != null && scatterSer.dLbls.ItemsElementName != null)
                {
                    ReadDataLabelOptions(chart, scatterSer.dLbls.Items, scatterSer.dLbls.ItemsElementName, seriesCache);
                }
                if (scatterSer.dPt != null && scatterSer.dPt.Length > 0)
                {
                    ReadDataPoints(scatterSer.dPt, styleSheet, seriesCache);
                }
                seriesList.Add(seriesCache);
            }
        }
    }
}
