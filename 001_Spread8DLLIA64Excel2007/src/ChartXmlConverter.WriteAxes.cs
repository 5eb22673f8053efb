/*
 * Converts a chart's axis settings into DrawingML chart axis elements and builds the numeric point
 * caches used for series data. CreateAxes drives the work: CollectAxes reads the primary,
 * secondary or radar axes and their titles from the writer into pairs of value-axis and
 * category-axis maps. CollectAxes also adjusts cross values or locations before anything is
 * emitted. Each pair then becomes a category (or date, or value-in-category-position) element
 * through CreateAxisElement, followed by a value axis and, at most once, a series axis. The Apply
 * helpers fill scaling, skips, units, gridlines, tick marks and text bodies on each element.
 */
using System;
using System.Collections.Generic;
using FarPoint.Excel;
using System.ComponentModel;
using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

partial class ChartXmlConverter
{
    /// <summary>
    /// Returns null for a null or empty list, so no empty cache element is written; otherwise the
    /// point count equals the list length and a missing format code falls back to "General".
    /// </summary>
    static CT_NumData CreateNumData(List<double> values, string formatCode)
    {
        CT_NumData result = null;
        if (values != null)
        {
            if (values.Count > 0)
            {
                result = new CT_NumData();
                result.ptCount = new CT_UnsignedInt();
                result.ptCount.val = (uint)values.Count;
                if (!string.IsNullOrEmpty(formatCode))
                {
                    result.formatCode = formatCode;
                }
                else
                {
                    result.formatCode = "General";
                }
                result.pt = CreateNumValues(values);
            }
        }
        return result;
    }

    /// <summary>
    /// Each point keeps its list position as idx, so the indexes run 0..Count-1 with no gaps.
    /// Values use the invariant culture, so 1.5 is written as "1.5" in any locale. NaN becomes
    /// "#N/A" instead of a number string.
    /// </summary>
    static CT_NumVal[] CreateNumValues(List<double> values)
    {
        List<CT_NumVal> list = new List<CT_NumVal>();
        for (int i = 0; values != null && i < values.Count; i++)
        {
            CT_NumVal val = new CT_NumVal();
            val.idx = (uint)i;
            if (!Double.IsNaN(values[i]))
            {
                val.v = values[i].ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                val.v = "#N/A";
            }
            list.Add(val);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Builds a bare category/value axis pair for charts with no axis information. The category
    /// axis gets id CreateAxisId(0, false) and the value axis CreateAxisId(0, true), which is the
    /// same pair ApplyCategoryScaling writes as crossAx, so the two axes reference each other.
    /// </summary>
    static object[] CreateDefaultAxes()
    {
        List<object> list = new List<object>();
        CT_CatAx ctcatax = new CT_CatAx();
        ctcatax.axId = CreateAxisId(0, false);
        CategoryAxisInfo catAxisWrapper = new CategoryAxisInfo();
        // The label unit is forced to automatic, so ApplyCategorySkips takes a label skip only
        // from a manual major unit.
        catAxisWrapper.SetAutoLabelUnit(true);
        ApplyCategoryScaling(ctcatax, catAxisWrapper);
        ApplyCategorySkips(ctcatax, catAxisWrapper);
        ctcatax.tickLblPos = new CT_TickLblPos();
        ctcatax.tickLblPos.val = ST_TickLblPos.nextTo;
        CT_ValAx ctvalAx = new CT_ValAx();
        ctvalAx.axId = CreateAxisId(0, true);
        // Major gridlines are added before ApplyValueAxis so the default value axis shows
        // gridlines.
        ctvalAx.majorGridlines = new CT_ChartLines();
        ApplyValueAxis(ctvalAx, new ValueAxisInfo(), AxisType.ValueAxis, true);
        list.Add(ctcatax);
        list.Add(ctvalAx);
        return list.ToArray();
    }

    /// <summary>
    /// Returns null without a writer; otherwise returns the elements in pair order, category
    /// element first and value axis second for each pair. The tickBetween flag read from the
    /// category side is handed to CreateValueAxis. When addSeriesAxis is set, the series axis is
    /// added only after the first pair.
    /// </summary>
    static object[] CreateAxes(IExcelChartWriter writer, short sheet, int chartIndex, bool addSeriesAxis, SeriesType seriesType, bool hasSecondaryAxes, bool addRadarAxes, List<SeriesCache> primarySeries, List<SeriesCache> secondarySeries)
    {
        if (writer == null)
        {
            return null;
        }
        List<object> list = new List<object>();
        // Keys are the value-axis maps and values are the category-axis maps of the same axis
        // group.
        Dictionary<Dictionary<ChartAxisInfo, ChartTextInfo>, Dictionary<ChartAxisInfo, ChartTextInfo>> dictionary = new Dictionary<Dictionary<ChartAxisInfo, ChartTextInfo>, Dictionary<ChartAxisInfo, ChartTextInfo>>();
        CollectAxes(writer, sheet, chartIndex, dictionary, seriesType, hasSecondaryAxes, addRadarAxes, primarySeries, secondarySeries);
        bool first = true;
        foreach (KeyValuePair<Dictionary<ChartAxisInfo, ChartTextInfo>, Dictionary<ChartAxisInfo, ChartTextInfo>> item in dictionary)
        {
            Dictionary<ChartAxisInfo, ChartTextInfo> valueAxes = item.Key;
            Dictionary<ChartAxisInfo, ChartTextInfo> categoryAxes = item.Value;
            bool tickBetween;
            object obj = CreateAxisElement(writer, categoryAxes, out tickBetween);
            if (obj != null)
            {
                list.Add(obj);
            }
            obj = CreateValueAxis(writer as IExcelChart, valueAxes, tickBetween);
            if (obj != null)
            {
                list.Add(obj);
            }
            if (addSeriesAxis && first)
            {
                first = false;
                obj = CreateSeriesAxis(writer, sheet, chartIndex, seriesType);
                if (obj != null)
                {
                    list.Add(obj);
                }
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Finds the date serial the value axis should cross at. A minimum below double.MaxValue means
    /// the caller fixed one from a manual axis minimum, so no scan is done. Otherwise the first
    /// series' category strings are parsed as dates or numbers and the smallest is kept. With no
    /// parsable value the minimum becomes 1.0. The offset counts days from that minimum with 1
    /// meaning the minimum itself. Example: minimum 45000 and dayOffset 3 give 45000 + 3 - 1 =
    /// 45002.
    /// </summary>
    static void ComputeCrossValue(List<SeriesCache> series, double dayOffset, out double crossValue, out bool found, double minimum)
    {
        int count = series.Count;
        crossValue = 1.0;
        found = false;
        // The literal equals double.MaxValue, the caller's marker for no explicit minimum.
        if (minimum < 1.7976931348623157E+308)
        {
            found = true;
        }
        if (count > 0 && !found)
        {
            SeriesCache item = series[0];
            List<string> categoryValueList = item.CategoryValueList;
            int count2 = categoryValueList.Count;
            DateTimeConverter dateTimeConverter = new DateTimeConverter();
            for (int i = 0; i < count2; i++)
            {
                object obj = null;
                // Starts at the current minimum so a conversion that yields no DateTime leaves the
                // minimum unchanged.
                double num = minimum;
                bool flag = true;
                try
                {
                    obj = dateTimeConverter.ConvertFromInvariantString(categoryValueList[i]);
                }
                catch
                {
                    // A string that is not a date is retried as a plain number; a string that is
                    // neither is skipped by clearing flag.
                    try
                    {
                        num = Convert.ToDouble(categoryValueList[i]);
                    }
                    catch
                    {
                        flag = false;
                    }
                }
                finally
                {
                    // The finally block is where the parsed value is compared, so it runs whether
                    // the date parse succeeded or fell through to the number parse.
                    if (flag)
                    {
                        if (obj is DateTime)
                        {
                            DateTime dateTime = (DateTime)obj;
                            num = dateTime.ToOADate();
                        }
                        if (num < minimum)
                        {
                            minimum = num;
                            found = true;
                        }
                    }
                }
            }
        }
        if (!found)
        {
            minimum = 1.0;
            found = true;
        }
        // Going through DateTime applies the offset as calendar days on the serial before
        // converting back.
        crossValue = DateTime.FromOADate(minimum).AddDays(dayOffset - 1.0).ToOADate();
    }

    /// <summary>
    /// Fills axes with one pair for the primary group, then either one pair for the secondary group
    /// (non-surface charts only) or one radar pair, never both, because the secondary branch
    /// returns early. Charts that support crossing axes get a computed date cross value. Other
    /// charts get their axis locations flipped when the opposite axis is reversed.
    /// </summary>
    static void CollectAxes(IExcelChartWriter writer, short sheet, int chartIndex, Dictionary<Dictionary<ChartAxisInfo, ChartTextInfo>, Dictionary<ChartAxisInfo, ChartTextInfo>> axes, SeriesType seriesType, bool hasSecondaryAxes, bool addRadarAxes, List<SeriesCache> primarySeries, List<SeriesCache> secondarySeries)
    {
        PlotAreaType plotAreaType = GetPlotAreaType();
        ChartAxisInfo categoryAxis = GetCategoryAxis(writer, sheet, chartIndex, 0, plotAreaType, seriesType);
        ChartTextInfo categoryTitle = GetAxisTitle(writer, sheet, chartIndex, AxisType.CategoryAxis, 0);
        if (categoryAxis != null)
        {
            // The primary category axis takes id 0 and the secondary takes id 1; CreateAxisId
            // later derives the element ids from these.
            categoryAxis.SetId(0);
        }
        ChartAxisInfo valueAxis = GetValueAxis(writer, sheet, chartIndex, 0, plotAreaType);
        IExcelChart excelChart = writer as IExcelChart;
        if (excelChart == null || excelChart.SupportCrossAxis())
        {
            // Only date category axes with primary series get a cross value. The value axis'
            // current cross value is passed as the day offset and replaced by the resulting
            // serial.
            if (categoryAxis != null && categoryAxis.GetIsDate() && valueAxis != null && primarySeries.Count > 0)
            {
                bool found = false;
                double minimum = double.MaxValue;
                // A manual category minimum is passed on as the starting minimum, so
                // ComputeCrossValue counts the offset from it without scanning the categories.
                if (!categoryAxis.GetAutoMin())
                {
                    found = true;
                    minimum = categoryAxis.GetMin();
                }
                double crossValue;
                ComputeCrossValue(primarySeries, valueAxis.GetCrossValue(), out crossValue, out found, minimum);
                if (!found)
                {
                    crossValue = 1.0;
                }
                valueAxis.SetCrossValue(crossValue);
            }
        }
        else
        {
            if (categoryAxis != null && valueAxis != null)
            {
                // On charts without crossing-axis support, a reversed category axis moves the
                // value axis: Custom becomes Auto, Auto becomes AtMaximum, and any other location,
                // such as AtMaximum, becomes Auto.
                if (categoryAxis.GetReverse())
                {
                    if (valueAxis.GetLocation() == AxisLocation.Custom)
                    {
                        valueAxis.SetLocation(AxisLocation.Auto);
                    }
                    else
                    {
                        if (valueAxis.GetLocation() == AxisLocation.Auto)
                        {
                            valueAxis.SetLocation(AxisLocation.AtMaximum);
                        }
                        else
                        {
                            valueAxis.SetLocation(AxisLocation.Auto);
                        }
                    }
                }
                // The same three-way flip is applied to the category axis when the value axis is
                // reversed.
                if (valueAxis.GetReverse())
                {
                    if (categoryAxis.GetLocation() == AxisLocation.Custom)
                    {
                        categoryAxis.SetLocation(AxisLocation.Auto);
                    }
                    else
                    {
                        if (categoryAxis.GetLocation() == AxisLocation.Auto)
                        {
                            categoryAxis.SetLocation(AxisLocation.AtMaximum);
                        }
                        else
                        {
                            categoryAxis.SetLocation(AxisLocation.Auto);
                        }
                    }
                }
            }
        }
        ChartTextInfo valueTitle = GetAxisTitle(writer, sheet, chartIndex, AxisType.ValueAxis, 0);
        if (categoryAxis != null || valueAxis != null)
        {
            Dictionary<ChartAxisInfo, ChartTextInfo> dictionary = new Dictionary<ChartAxisInfo, ChartTextInfo>();
            dictionary.Add(categoryAxis, categoryTitle);
            Dictionary<ChartAxisInfo, ChartTextInfo> dictionary2 = new Dictionary<ChartAxisInfo, ChartTextInfo>();
            dictionary2.Add(valueAxis, valueTitle);
            // The value-axis map is the key and the category-axis map is the value, which is the
            // order CreateAxes reads them back.
            axes.Add(dictionary2, dictionary);
        }
        if (hasSecondaryAxes && seriesType != SeriesType.Surface)
        {
            ChartAxisInfo secondaryCategoryAxis = GetCategoryAxis(writer, sheet, chartIndex, 1, plotAreaType, seriesType);
            ChartTextInfo secondaryCategoryTitle = GetAxisTitle(writer, sheet, chartIndex, AxisType.CategoryAxis, 1);
            if (secondaryCategoryAxis != null)
            {
                secondaryCategoryAxis.SetId(1);
            }
            // valueAxis is reused here for the secondary value axis, so the primary one is no
            // longer referenced past this point.
            valueAxis = GetValueAxis(writer, sheet, chartIndex, 1, plotAreaType);
            if (excelChart == null || excelChart.SupportCrossAxis())
            {
                if (secondaryCategoryAxis != null && secondaryCategoryAxis.GetIsDate() && valueAxis != null && secondarySeries.Count > 0)
                {
                    bool found = false;
                    double minimum = double.MaxValue;
                    if (!secondaryCategoryAxis.GetAutoMin())
                    {
                        found = true;
                        minimum = secondaryCategoryAxis.GetMin();
                    }
                    double crossValue;
                    ComputeCrossValue(secondarySeries, valueAxis.GetCrossValue(), out crossValue, out found, minimum);
                    if (!found)
                    {
                        crossValue = 1.0;
                    }
                    valueAxis.SetCrossValue(crossValue);
                }
            }
            else
            {
                if (secondaryCategoryAxis != null && valueAxis != null)
                {
                    if (secondaryCategoryAxis.GetReverse())
                    {
                        if (valueAxis.GetLocation() == AxisLocation.Custom)
                        {
                            valueAxis.SetLocation(AxisLocation.Auto);
                        }
                        else
                        {
                            if (valueAxis.GetLocation() == AxisLocation.Auto)
                            {
                                valueAxis.SetLocation(AxisLocation.AtMaximum);
                            }
                            else
                            {
                                valueAxis.SetLocation(AxisLocation.Auto);
                            }
                        }
                    }
                    if (valueAxis.GetReverse())
                    {
                        if (secondaryCategoryAxis.GetLocation() == AxisLocation.Custom)
                        {
                            secondaryCategoryAxis.SetLocation(AxisLocation.Auto);
                        }
                        else
                        {
                            if (secondaryCategoryAxis.GetLocation() == AxisLocation.Auto)
                            {
                                secondaryCategoryAxis.SetLocation(AxisLocation.AtMaximum);
                            }
                            else
                            {
                                secondaryCategoryAxis.SetLocation(AxisLocation.Auto);
                            }
                        }
                    }
                }
            }
            ChartTextInfo secondaryValueTitle = GetAxisTitle(writer, sheet, chartIndex, AxisType.ValueAxis, 1);
            if (secondaryCategoryAxis != null || valueAxis != null)
            {
                Dictionary<ChartAxisInfo, ChartTextInfo> dictionary3 = new Dictionary<ChartAxisInfo, ChartTextInfo>();
                dictionary3.Add(secondaryCategoryAxis, secondaryCategoryTitle);
                Dictionary<ChartAxisInfo, ChartTextInfo> dictionary4 = new Dictionary<ChartAxisInfo, ChartTextInfo>();
                dictionary4.Add(valueAxis, secondaryValueTitle);
                axes.Add(dictionary4, dictionary3);
            }
            // Returning here means a chart with secondary axes never gets radar axes.
            return;
        }
        if (addRadarAxes)
        {
            Dictionary<ChartAxisInfo, ChartTextInfo> dictionary5 = new Dictionary<ChartAxisInfo, ChartTextInfo>();
            ChartAxisInfo radarValueAxis = GetValueAxis(writer, sheet, chartIndex, 0, PlotAreaType.RadarPlotArea);
            if (radarValueAxis != null)
            {
                // Both radar axes take id 10, so they form their own pair apart from the primary
                // ids.
                radarValueAxis.SetId(10);
                // Hiding the top and bottom borders means ApplyAxisFormat, wherever it is applied
                // to this axis, emits no major or minor gridlines.
                if (radarValueAxis.GetFormat() != null)
                {
                    if (radarValueAxis.GetFormat().GetTopBorder() != null)
                    {
                        radarValueAxis.GetFormat().GetTopBorder().SetVisible(false);
                    }
                    if (radarValueAxis.GetFormat().GetBottomBorder() != null)
                    {
                        radarValueAxis.GetFormat().GetBottomBorder().SetVisible(false);
                    }
                }
                dictionary5.Add(radarValueAxis, null);
            }
            Dictionary<ChartAxisInfo, ChartTextInfo> dictionary6 = new Dictionary<ChartAxisInfo, ChartTextInfo>();
            ChartAxisInfo radarCategoryAxis = GetCategoryAxis(writer, sheet, chartIndex, 0, plotAreaType, seriesType);
            radarCategoryAxis.SetId(10);
            dictionary6.Add(radarCategoryAxis, null);
            if (dictionary5.Count > 0 || dictionary6.Count > 0)
            {
                axes.Add(dictionary5, dictionary6);
                return;
            }
        }
    }

    /// <summary>
    /// Picks the plot area used to look up axes. A missing or empty PlotAreaTypes list gives
    /// YPlotArea, and a single entry is used as is. With several entries the order of preference is
    /// YPlotArea, XYPlotArea, XYZPlotArea, RadarPlotArea, then PiePlotArea.
    /// </summary>
    static PlotAreaType GetPlotAreaType()
    {
        if (PlotAreaTypes != null)
        {
            if (PlotAreaTypes.Count == 0)
            {
                return PlotAreaType.YPlotArea;
            }
            if (PlotAreaTypes.Count == 1)
            {
                return PlotAreaTypes[0];
            }
            if (PlotAreaTypes.Contains(PlotAreaType.YPlotArea))
            {
                return PlotAreaType.YPlotArea;
            }
            if (PlotAreaTypes.Contains(PlotAreaType.XYPlotArea))
            {
                return PlotAreaType.XYPlotArea;
            }
            if (PlotAreaTypes.Contains(PlotAreaType.XYZPlotArea))
            {
                return PlotAreaType.XYZPlotArea;
            }
            if (PlotAreaTypes.Contains(PlotAreaType.RadarPlotArea))
            {
                return PlotAreaType.RadarPlotArea;
            }
            if (PlotAreaTypes.Contains(PlotAreaType.PiePlotArea))
            {
                return PlotAreaType.PiePlotArea;
            }
        }
        return PlotAreaType.YPlotArea;
    }

    /// <summary>
    /// Turns the first non-null axis in the map into an element and returns it immediately, so
    /// later entries are ignored. tickBetween stays true when no axis is found. It is otherwise
    /// taken from that axis and passed on by CreateAxes to the matching value axis.
    /// </summary>
    static object CreateAxisElement(IExcelChartWriter writer, Dictionary<ChartAxisInfo, ChartTextInfo> axes, out bool tickBetween)
    {
        tickBetween = true;
        IExcelChart excelChart = writer as IExcelChart;
        if (axes != null)
        {
            foreach (KeyValuePair<ChartAxisInfo, ChartTextInfo> item in axes)
            {
                ChartAxisInfo axis = item.Key;
                ChartTextInfo title = item.Value;
                if (axis != null)
                {
                    if (axis is CategoryAxisInfo)
                    {
                        CategoryAxisInfo catAxisWrapper = axis as CategoryAxisInfo;
                        tickBetween = axis.GetTickBetween();
                        CT_CatAx ctcatax = null;
                        CT_DateAx ctdateAx = null;
                        AxisElementBase axisElement = null;
                        // A date category becomes a date axis only when crossing axes are
                        // supported or the writer is not an IExcelChart; otherwise it is written
                        // as an ordinary category axis.
                        if (catAxisWrapper.GetIsDate() && (excelChart == null || excelChart.SupportCrossAxis()))
                        {
                            ctdateAx = new CT_DateAx();
                            axisElement = ctdateAx;
                        }
                        else
                        {
                            ctcatax = new CT_CatAx();
                            axisElement = ctcatax;
                        }
                        axisElement.axId = CreateAxisId(catAxisWrapper.GetId(), false);
                        ApplyCategoryScaling(axisElement, catAxisWrapper);
                        // Category axes get label and tick skips, while date axes get day-based
                        // units instead; the two are exclusive.
                        if (ctcatax != null)
                        {
                            ApplyCategorySkips(ctcatax, catAxisWrapper);
                        }
                        else
                        {
                            ApplyDateUnits(ctdateAx, catAxisWrapper);
                        }
                        ApplyAxisFormat(axisElement, catAxisWrapper.GetFormat());
                        if (title != null)
                        {
                            axisElement.title = CreateTitle(writer as FarPoint.Excel.IExcelChart, title, false);
                        }
                        axisElement.delete = new CT_Boolean();
                        // delete is the inverse of visibility, so a hidden axis is still written,
                        // only marked deleted.
                        axisElement.delete.val = !catAxisWrapper.GetVisible();
                        if (ctcatax == null)
                        {
                            return ctdateAx;
                        }
                        return ctcatax;
                    }
                    if (axis is ValueAxisInfo)
                    {
                        // A value axis in the category position, as on scatter charts, is written
                        // as a value axis but configured with AxisType.CategoryAxis.
                        ValueAxisInfo valueAxisWrapper = axis as ValueAxisInfo;
                        CT_ValAx ctvalAx = new CT_ValAx();
                        ctvalAx.axId = CreateAxisId(valueAxisWrapper.GetId(), false);
                        bool flag = valueAxisWrapper.GetTickBetween();
                        tickBetween = valueAxisWrapper.GetTickBetween();
                        ApplyValueAxis(ctvalAx, valueAxisWrapper, AxisType.CategoryAxis, flag);
                        ApplyAxisFormat(ctvalAx, valueAxisWrapper.GetFormat());
                        if (title != null)
                        {
                            ctvalAx.title = CreateTitle(writer as FarPoint.Excel.IExcelChart, title, true);
                        }
                        ctvalAx.delete = new CT_Boolean();
                        ctvalAx.delete.val = !valueAxisWrapper.GetVisible();
                        return ctvalAx;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Label alignment is always centred. The tick skip is the manual major unit, truncated and
    /// capped at 31999, when it is at least 1, and 1 otherwise. The label skip prefers a manual
    /// label unit of at least 1 and falls back to the manual major unit. If neither applies the
    /// label skip is left out. Example: automatic label unit and manual major 5.7 give tickMarkSkip
    /// 5 and tickLblSkip 5.
    /// </summary>
    static void ApplyCategorySkips(CT_CatAx element, CategoryAxisInfo axis)
    {
        element.lblAlgn = new CT_LblAlgn();
        element.lblAlgn.val = ST_LblAlgn.ctr;
        element.tickMarkSkip = new CT_Skip();
        if (!axis.GetAutoMajor() && axis.GetMajor() >= 1.0)
        {
            element.tickMarkSkip.val = (ushort)Math.Min(31999.0, axis.GetMajor());
        }
        else
        {
            element.tickMarkSkip.val = 1;
        }
        if (!axis.GetAutoLabelUnit() && axis.GetLabelUnit() >= 1.0)
        {
            element.tickLblSkip = new CT_Skip();
            element.tickLblSkip.val = (uint)Math.Min(999999999.0, axis.GetLabelUnit());
            return;
        }
        else
        {
            if (!axis.GetAutoMajor() && axis.GetMajor() >= 1.0)
            {
                element.tickLblSkip = new CT_Skip();
                element.tickLblSkip.val = (uint)Math.Min(999999999.0, axis.GetMajor());
            }
        }
    }

    /// <summary>
    /// Major and minor units are written only when set manually. The base, major and minor time
    /// units are all days, so a major unit of 7 means a step of seven days.
    /// </summary>
    static void ApplyDateUnits(CT_DateAx element, CategoryAxisInfo axis)
    {
        if (!axis.GetAutoMajor())
        {
            element.majorUnit = new CT_AxisUnit();
            element.majorUnit.val = axis.GetMajor();
        }
        if (!axis.GetAutoMinor())
        {
            element.minorUnit = new CT_AxisUnit();
            element.minorUnit.val = axis.GetMinor();
        }
        element.baseTimeUnit = new CT_TimeUnit();
        element.baseTimeUnit.val = ST_TimeUnit.days;
        element.majorTimeUnit = new CT_TimeUnit();
        element.majorTimeUnit.val = ST_TimeUnit.days;
        element.minorTimeUnit = new CT_TimeUnit();
        element.minorTimeUnit.val = ST_TimeUnit.days;
    }

    /// <summary>
    /// Shared by category and date axes. Min and max are written only when not automatic, and
    /// reversal maps to maxMin orientation.
    /// </summary>
    static void ApplyCategoryScaling(AxisElementBase element, CategoryAxisInfo axis)
    {
        element.scaling = new CT_Scaling();
        element.scaling.orientation = new CT_Orientation();
        CT_Orientation orientation = element.scaling.orientation;
        ST_Orientation val;
        if (!axis.GetReverse())
        {
            val = ST_Orientation.minMax;
        }
        else
        {
            val = ST_Orientation.maxMin;
        }
        orientation.val = val;
        if (!axis.GetAutoMax())
        {
            element.scaling.max = new CT_Double();
            element.scaling.max.val = axis.GetMax();
        }
        if (!axis.GetAutoMin())
        {
            element.scaling.min = new CT_Double();
            element.scaling.min.val = axis.GetMin();
        }
        // The axis sits at the top when exactly one of reversed or AtMaximum holds; otherwise it
        // stays at the bottom. A reversed axis placed AtMaximum therefore returns to the bottom.
        element.axPos = new CT_AxPos();
        element.axPos.val = ST_AxPos.b;
        if (axis.GetReverse())
        {
            if (axis.GetLocation() != AxisLocation.AtMaximum)
            {
                element.axPos.val = ST_AxPos.t;
            }
        }
        else
        {
            if (axis.GetLocation() == AxisLocation.AtMaximum)
            {
                element.axPos.val = ST_AxPos.t;
            }
        }
        element.lblOffset = new CT_LblOffset();
        // A label offset of -1 selects DefaultLabelOffset.
        element.lblOffset.val = ((axis.GetLabelOffset() != -1) ? ((ushort)axis.GetLabelOffset()) : (ushort)DefaultLabelOffset);
        // Auto writes autoZero and AtMaximum writes max as the crossing mode. Custom writes the
        // numeric cross value instead. Any other location leaves the crossing item unset.
        switch (axis.GetLocation())
        {
            case AxisLocation.Auto:
            case AxisLocation.AtMaximum:
            {
                CT_Crosses ctcrosses = new CT_Crosses();
                if (axis.GetLocation() != AxisLocation.Auto)
                {
                    ctcrosses.val = ST_Crosses.max;
                }
                else
                {
                    ctcrosses.val = ST_Crosses.autoZero;
                }
                element.Item = ctcrosses;
                break;
            }
            case AxisLocation.Custom:
            {
                CT_Double ctdouble = new CT_Double();
                ctdouble.val = axis.GetCrossValue();
                element.Item = ctdouble;
                break;
            }
        }
        element.auto = new CT_Boolean();
        element.auto.val = axis.GetIsAuto();
        // crossAx uses the same id with the flag set to true, matching the id given to the partner
        // value axis.
        element.crossAx = CreateAxisId(axis.GetId(), true);
        element.numFmt = new CT_NumFmt();
        // sourceLinked must be marked as specified so it is serialized even when false. A custom
        // format code unlinks the axis from the source format; otherwise it is linked and uses
        // "General".
        element.numFmt.sourceLinkedSpecified = true;
        if (!string.IsNullOrEmpty(axis.GetFormatCode()))
        {
            element.numFmt.sourceLinked = false;
            element.numFmt.formatCode = axis.GetFormatCode();
            return;
        }
        element.numFmt.sourceLinked = true;
        element.numFmt.formatCode = "General";
    }

    /// <summary>
    /// Reuses a cell style as an axis format: the bottom border drives minor gridlines, the top
    /// border drives major gridlines, and the left border drives the axis line. Gridlines are
    /// created only for visible borders. Their line properties are added only when a border line is
    /// set.
    /// </summary>
    static void ApplyAxisFormat(AxisElementBase element, CellStyleInfo format)
    {
        if (format != null)
        {
            if (format.GetBottomBorder() != null && format.GetBottomBorder().GetVisible())
            {
                element.minorGridlines = new CT_ChartLines();
                if (format.GetBottomBorder().GetBorderLine() != null)
                {
                    element.minorGridlines.spPr = new CT_ShapeProperties();
                    ApplyLineFormat(format.GetBottomBorder(), element.minorGridlines.spPr);
                }
            }
            CT_TickMark ctTickMark;
            CT_TickMark ctTickMark2;
            CT_TickLblPos ctTickLblPos;
            GetTickMarks(format, out ctTickMark, out ctTickMark2, out ctTickLblPos);
            element.majorTickMark = ctTickMark;
            element.minorTickMark = ctTickMark2;
            element.tickLblPos = ctTickLblPos;
            // The left border is applied even when hidden, because ApplyLineFormat turns a hidden
            // border into an explicit no-fill line.
            if (format.GetLeftBorder() != null)
            {
                element.spPr = new CT_ShapeProperties();
                ApplyLineFormat(format.GetLeftBorder(), element.spPr);
            }
            if (format.GetTopBorder() != null && format.GetTopBorder().GetVisible())
            {
                element.majorGridlines = new CT_ChartLines();
                if (format.GetTopBorder().GetBorderLine() != null)
                {
                    element.majorGridlines.spPr = new CT_ShapeProperties();
                    ApplyLineFormat(format.GetTopBorder(), element.majorGridlines.spPr);
                }
            }
            if (format.GetFont() != null)
            {
                element.txPr = CreateTextBody(format.GetFont(), format.GetForeColor(), format.GetTextVerticalType(), format.GetTextIndent());
            }
        }
    }

    /// <summary>
    /// Returns null without a font. The rotation argument is scaled by EXCEL_ANGLE_MULTIPLE before
    /// the helper reconciles rotation with the vertical type.
    /// </summary>
    static CT_TextBody CreateTextBody(Font font, Color color, TextVerticalType verticalType, int rotation)
    {
        CT_TextBody result = null;
        if (font != null)
        {
            result = new CT_TextBody();
            result.bodyPr = new CT_TextBodyProperties();
            result.bodyPr.vert = ExcelXMLHelpers.ConvertTextVerticalTypeToST_TextVerticalType(verticalType);
            result.bodyPr.rot = ExcelXMLHelpers.EXCEL_ANGLE_MULTIPLE * rotation;
            ExcelXMLHelpers.ConvertST_TextVerticalTypeToRot(result.bodyPr);
            List<CT_TextParagraph> list = new List<CT_TextParagraph>();
            CT_TextParagraph item = new CT_TextParagraph();
            item.pPr = new CT_TextParagraphProperties();
            SetParagraphFont(item.pPr, font, color);
            list.Add(item);
            result.p = list.ToArray();
        }
        return result;
    }

    /// <summary>
    /// All three outputs stay null when format is null. Otherwise the wrap flag gives outward major
    /// ticks, shrink-to-fit gives inward minor ticks, and the locked flag places labels next to the
    /// axis, each falling back to none.
    /// </summary>
    static void GetTickMarks(CellStyleInfo format, out CT_TickMark majorTickMark, out CT_TickMark minorTickMark, out CT_TickLblPos tickLabelPosition)
    {
        majorTickMark = null;
        minorTickMark = null;
        tickLabelPosition = null;
        if (format != null)
        {
            majorTickMark = new CT_TickMark();
            majorTickMark.val = (format.GetWrap() ? ST_TickMark.@out : ST_TickMark.none);
            minorTickMark = new CT_TickMark();
            minorTickMark.val = (format.GetShrinkToFit() ? ST_TickMark.@in : ST_TickMark.none);
            tickLabelPosition = new CT_TickLblPos();
            tickLabelPosition.val = (format.GetLocked() ? ST_TickLblPos.nextTo : ST_TickLblPos.none);
        }
    }

    /// <summary>
    /// A hidden line is written as an explicit no-fill line instead of being omitted; a visible one
    /// gets its border line through ApplyBorder.
    /// </summary>
    static void ApplyLineFormat(BorderInfo line, CT_ShapeProperties shapeProperties)
    {
        if (!line.GetVisible())
        {
            shapeProperties.ln = new CT_LineProperties();
            shapeProperties.ln.noFill = new CT_NoFillProperties();
            return;
        }
        if (line != null && line.GetVisible())
        {
            ApplyBorder(shapeProperties, line.GetBorderLine());
        }
    }

    /// <summary>
    /// Returns null when the title has no text, font, pattern border or fill, or layout. The text
    /// body is built only when text or a font exists. Charts without crossing-axis support get a
    /// fixed-orientation body; others keep the title's own rotation and vertical type. Pattern and
    /// layout can each create the title on their own.
    /// </summary>
    static CT_Title CreateTitle(IExcelChart chart, ChartTextInfo title, bool isValueAxis)
    {
        CT_Title result = null;
        if (title != null)
        {
            if (!string.IsNullOrEmpty(title.GetText()) || title.GetFont() != null)
            {
                result = new CT_Title();
                result.tx = new CT_Tx();
                CT_TextBody textBody;
                if (chart != null && !chart.SupportCrossAxis())
                {
                    textBody = CreateTitleTextBody(isValueAxis);
                }
                else
                {
                    textBody = CreateRotatedTextBody(title.GetVerticalType(), title.GetRotation());
                }
                SetTextBody(textBody, title.GetText(), title.GetFont(), title.GetColor());
                result.tx.Item = textBody;
            }
            if (title.GetPattern() != null && (title.GetPattern().Border != null || title.GetPattern().Fill != null))
            {
                if (result == null)
                {
                    result = new CT_Title();
                }
                result.spPr = new CT_ShapeProperties();
                ApplyPattern(result.spPr, title.GetPattern());
            }
            if (title.GetLayout() != null)
            {
                if (result == null)
                {
                    result = new CT_Title();
                }
                // The manual layout uses edge mode on both axes, so the stored location is written
                // as an absolute x/y position.
                result.layout = new CT_Layout();
                result.layout.manualLayout = new CT_ManualLayout();
                result.layout.manualLayout.xMode = new CT_LayoutMode();
                result.layout.manualLayout.xMode.val = ST_LayoutMode.edge;
                result.layout.manualLayout.x = new CT_Double();
                result.layout.manualLayout.x.val = title.GetLayout().GetLocation().X;
                result.layout.manualLayout.yMode = new CT_LayoutMode();
                result.layout.manualLayout.yMode.val = ST_LayoutMode.edge;
                result.layout.manualLayout.y = new CT_Double();
                result.layout.manualLayout.y.val = title.GetLayout().GetLocation().Y;
            }
        }
        return result;
    }

    /// <summary>
    /// Category-axis titles are pinned to horizontal with zero rotation, and rotSpecified makes the
    /// serializer emit that zero. Value-axis titles get no body properties set, so their defaults
    /// apply.
    /// </summary>
    static CT_TextBody CreateTitleTextBody(bool isValueAxis)
    {
        CT_TextBody ctTextBody = new CT_TextBody();
        ctTextBody.bodyPr = new CT_TextBodyProperties();
        if (!isValueAxis)
        {
            ctTextBody.bodyPr.rot = 0;
            ctTextBody.bodyPr.rotSpecified = true;
            ctTextBody.bodyPr.vert = ST_TextVerticalType.horz;
        }
        ctTextBody.lstStyle = new CT_TextListStyle();
        return ctTextBody;
    }
}
