/*
 * Reads stock, surface, doughnut, bubble and radar chart elements from chart XML into SeriesCache
 * objects that describe each chart's series. Each ReadXxxChart entry returns at once with null
 * caches when its element is absent; otherwise it works out a SeriesType and chart-level options,
 * then hands the series array to a matching series reader. Series readers fill caches through
 * ReadSeriesName, ReadCategories and ReadValues, which expand cached point lists with
 * GetStringValues, GetNumberStrings and GetNumberValues. Stock and surface charts fold all their
 * series into one cache, while bubble and radar charts produce one cache per series. The axis id
 * list must hold at least two ids, used as X then Y.
 */
using System;
using System.Collections.Generic;

using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Globalization;

using FarPoint.Excel;
    internal partial class ChartXmlConverter
    {
        /// <summary>
        /// Chooses the stock type from the XML: high-low-close by default, open-high-low-close once
        /// up/down bars are present alongside series, and the volume variant when IsVolumeStock
        /// says so. The gap width, 0 when absent, is copied to both bars.
        /// </summary>
        private static void ReadStockChart(IExcelChart chart, CT_StockChart stockChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (stockChart == null)
                return;
            SeriesType seriesType = SeriesType.HLCStock;
            System.Collections.Generic.List<int> axisIds = ChartXmlConverter.ToIntList(stockChart.axId);
            DropBarInfo upBar = null;
            DropBarInfo downBar = null;
            bool hasHighLines;
            // High-low lines are read even when there are no series; hasHighLines tells the series
            // cache whether to draw them.
            BorderLine highBorderLine = ChartXmlConverter.ReadDropLines(stockChart.hiLowLines, styleSheet, out hasHighLines);
            if (stockChart.ser != null && stockChart.upDownBars != null)
            {
                seriesType = SeriesType.OHLCStock;
                short gap = stockChart.upDownBars.gapWidth != null ? (short)stockChart.upDownBars.gapWidth.val : (short)0;
                upBar = ReadDropBar(stockChart.upDownBars.upBars, styleSheet);
                downBar = ReadDropBar(stockChart.upDownBars.downBars, styleSheet);
                if (IsVolumeStock(upBar, downBar))
                    seriesType = SeriesType.VOHLCStock;
                if (upBar != null)
                    upBar.PcGap = gap;
                if (downBar != null)
                    downBar.PcGap = gap;
            }
            ReadStockSeries(chart, stockChart.ser, styleSheet, seriesIndex, seriesType, upBar, downBar, highBorderLine, hasHighLines, axisIds, out seriesCaches);
        }

        /// <summary>
        /// Decides the volume variant from how the bars are styled. It returns false when neither
        /// bar exists and true when the up bar has any fill or border or the down bar has a border;
        /// otherwise it returns true only if the down bar has a fill. For example, two bars with no
        /// fill and no border give false, so the chart stays OHLC.
        /// </summary>
        private static bool IsVolumeStock(DropBarInfo upBar, DropBarInfo downBar)
        {
            if (upBar == null && downBar == null)
                return false;
            if (!upBar.IsNoFill || !upBar.IsNoBorder || !downBar.IsNoBorder)
                return true;
            if (downBar.IsNoFill)
                return false;
            return true;
        }

        /// <summary>
        /// Builds one summary cache holding the chart-level stock settings. It then reads each line
        /// series into a throwaway cache and copies that series' name, name formula, value formula
        /// and values into the summary's Stock dictionaries, keyed by position in the array. The
        /// returned list holds exactly one entry whenever lineSeries is not null.
        /// </summary>
        private static void ReadStockSeries(IExcelChart chart, CT_LineSer[] lineSeries, CT_OfficeStyleSheet styleSheet, int seriesIndex, SeriesType seriesType, DropBarInfo upBar, DropBarInfo downBar, BorderLine highBorderLine, bool hasHighLines, List<int> axisIds, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (lineSeries == null)
                return;
            seriesCaches = new List<SeriesCache>();
            SeriesCache seriesCache1 = new SeriesCache();
            seriesCache1.SeriesType = seriesType;
            seriesCache1.SeriesIndex = seriesIndex;
            seriesCache1.XAxisID = axisIds[0];
            seriesCache1.YAxisID = axisIds[1];
            seriesCache1.HighLine = hasHighLines;
            seriesCache1.HighBorderLine = highBorderLine;
            seriesCache1.UpBarInfo = upBar;
            seriesCache1.DownBarInfo = downBar;
            seriesCaches.Add(seriesCache1);
            for (int index = 0; index < lineSeries.Length; ++index)
            {
                CT_LineSer ctLineSer = lineSeries[index];
                SeriesCache seriesCache2 = new SeriesCache();
                // This index is the position in the array, not offset by seriesIndex. The
                // temporary cache is never added to the result; only the dictionary keys reflect
                // the position.
                seriesCache2.SeriesIndex = index;
                if (ctLineSer.tx != null)
                    ReadSeriesName(ctLineSer.tx, seriesCache2);
                // Categories are shared by all series. The first series with categories fills the
                // summary, and later ones are skipped once a formula or a non-empty list is
                // stored.
                if (ctLineSer.cat != null && string.IsNullOrEmpty(seriesCache1.CategotyFormula) && (seriesCache1.CategoryValueList == null || seriesCache1.CategoryValueList.Count == 0))
                    ReadCategories(ctLineSer.cat, seriesCache1);
                if (ctLineSer.val != null)
                    ReadValues(ctLineSer.val, seriesCache2);
                seriesCache1.StockSeriesName.Add(index, seriesCache2.SeriesName);
                seriesCache1.StockSeriesNameFormula.Add(index, seriesCache2.SeriesNameFormula);
                seriesCache1.StockValueFormula.Add(index, seriesCache2.ValueFormula);
                seriesCache1.StockValueList.Add(index, seriesCache2.ValueList);
                // Data label options are taken only from the first series and are applied to the
                // summary cache.
                if (index == 0 && ctLineSer.dLbls != null)
                {
                    if (ctLineSer.dLbls.Items != null && ctLineSer.dLbls.ItemsElementName != null)
                        ChartXmlConverter.ReadDataLabelOptions(chart, ctLineSer.dLbls.Items, ctLineSer.dLbls.ItemsElementName, seriesCache1);
                }
            }
        }

        /// <summary>
        /// Returns null when the bar element is absent, and an empty DropBarInfo when it has no
        /// shape properties. The no-border and no-fill flags set here feed IsVolumeStock.
        /// </summary>
        private static DropBarInfo ReadDropBar(CT_UpDownBar upDownBar, CT_OfficeStyleSheet styleSheet)
        {
            DropBarInfo dropBarInfo = null;
            if (upDownBar != null)
            {
                dropBarInfo = new DropBarInfo();
                if (upDownBar.spPr != null)
                {
                    Pattern pattern;
                    ChartXmlConverter.ReadPattern(upDownBar.spPr, styleSheet, out pattern);
                    dropBarInfo.DropBarFormat = pattern;
                    if (pattern != null)
                    {
                        if (pattern.Border != null && pattern.Border.Style == LineStyle.None)
                            dropBarInfo.IsNoBorder = true;
                        if (pattern.Fill != null && pattern.Fill.EmptyColors)
                            dropBarInfo.IsNoFill = true;
                    }
                }
            }
            return dropBarInfo;
        }

        /// <summary>
        /// A wireframe element switches the type to wireframe surface whenever it is present,
        /// without looking at its value.
        /// </summary>
        private static void ReadSurfaceChart(CT_SurfaceChart surfaceChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (surfaceChart == null)
                return;
            List<int> axisIds = ChartXmlConverter.ToIntList(surfaceChart.axId);
            SeriesType seriesType = SeriesType.Surface;
            if (surfaceChart.wireframe != null)
                seriesType = SeriesType.SurfaceWireFrame;
            ReadSurfaceSeries(surfaceChart.ser, styleSheet, seriesIndex, seriesType, axisIds, out seriesCaches);
        }

        /// <summary>
        /// Does the same as ReadSurfaceChart for the 3D element; both share ReadSurfaceSeries.
        /// </summary>
        private static void ReadSurface3DChart(CT_Surface3DChart surfaceChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (surfaceChart == null)
                return;
            List<int> axisIds = ChartXmlConverter.ToIntList(surfaceChart.axId);
            SeriesType seriesType = SeriesType.Surface;
            if (surfaceChart.wireframe != null)
                seriesType = SeriesType.SurfaceWireFrame;
            ReadSurfaceSeries(surfaceChart.ser, styleSheet, seriesIndex, seriesType, axisIds, out seriesCaches);
        }

        /// <summary>
        /// Collects every surface series into one cache, so the result holds one entry whenever
        /// surfaceSeries is not null. Fields set inside the loop are overwritten on each pass.
        /// SeriesIndex ends as seriesIndex plus the last position (3 series with seriesIndex 5 give
        /// 7), and the pattern of the last series with shape properties wins. An empty array yields
        /// one cache with no type or axes set.
        /// </summary>
        private static void ReadSurfaceSeries(CT_SurfaceSer[] surfaceSeries, CT_OfficeStyleSheet styleSheet, int seriesIndex, SeriesType seriesType, List<int> axisIds, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (surfaceSeries == null)
                return;
            seriesCaches = new List<SeriesCache>();
            SeriesCache seriesCache = new SeriesCache();
            for (int index = 0; index < surfaceSeries.Length; ++index)
            {
                CT_SurfaceSer ctSurfaceSer = surfaceSeries[index];
                seriesCache.SeriesIndex = index + seriesIndex;
                seriesCache.SeriesType = seriesType;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                // Each series is read into this temporary cache, which is not returned; only its
                // name and value data are copied into the shared cache's Stock dictionaries.
                SeriesCache seriesCache1 = new SeriesCache();
                if (ctSurfaceSer.tx != null)
                    ReadSeriesName(ctSurfaceSer.tx, seriesCache1);
                if (ctSurfaceSer.cat != null && string.IsNullOrEmpty(seriesCache.CategotyFormula) && (seriesCache.CategoryValueList == null || seriesCache.CategoryValueList.Count == 0))
                    ReadCategories(ctSurfaceSer.cat, seriesCache);
                if (ctSurfaceSer.val != null)
                    ReadValues(ctSurfaceSer.val, seriesCache1);
                seriesCache.StockSeriesName.Add(index, seriesCache1.SeriesName);
                seriesCache.StockSeriesNameFormula.Add(index, seriesCache1.SeriesNameFormula);
                seriesCache.StockValueFormula.Add(index, seriesCache1.ValueFormula);
                seriesCache.StockValueList.Add(index, seriesCache1.ValueList);
                if (ctSurfaceSer.spPr != null)
                {
                    Pattern pattern;
                    ChartXmlConverter.ReadPattern(ctSurfaceSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
            }
            seriesCaches.Add(seriesCache);
        }

        /// <summary>
        /// Reads doughnut series through the pie series reader, then sets the hole size on the
        /// first cache only. holeSize is a percentage, so 50 becomes 0.5. varyColors defaults to
        /// false and the first slice angle to 0 when their elements are absent.
        /// </summary>
        private static void ReadDoughnutChart(IExcelChart chart, CT_DoughnutChart doughnutChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (doughnutChart == null)
                return;
            bool varyColors = doughnutChart.varyColors != null && doughnutChart.varyColors.val;
            int firstSliceAngle = doughnutChart.firstSliceAng != null ? doughnutChart.firstSliceAng.val : 0;
            ChartXmlConverter.ReadPieSeries(chart, doughnutChart.ser, styleSheet, seriesIndex, SeriesType.Doughnut, varyColors, firstSliceAngle, out seriesCaches);
            if (seriesCaches == null || seriesCaches.Count <= 0 || doughnutChart.holeSize == null)
                return;
            seriesCaches[0].SeriesPattern.PieHoleSize = (float)((double)doughnutChart.holeSize.val / 100.0);
        }

        /// <summary>
        /// varyColors is false unless the element is present and true; each bubble series later
        /// gets its own cache.
        /// </summary>
        private static void ReadBubbleChart(IExcelChart chart, CT_BubbleChart bubbleChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (bubbleChart == null)
                return;
            bool varyColors = bubbleChart.varyColors != null && bubbleChart.varyColors.val;
            System.Collections.Generic.List<int> axisIds = ChartXmlConverter.ToIntList(bubbleChart.axId);
            ReadBubbleSeries(chart, bubbleChart, bubbleChart.ser, styleSheet, seriesIndex, SeriesType.Bubble, varyColors, axisIds, out seriesCaches);
        }

        /// <summary>
        /// Each bubble series becomes its own cache, indexed seriesIndex plus its position. X
        /// values are read as categories, Y values as values, and sizes into the bubble list.
        /// Chart-wide bubble options are then copied onto every series pattern.
        /// </summary>
        private static void ReadBubbleSeries(IExcelChart chart, CT_BubbleChart bubbleChart, CT_BubbleSer[] bubbleSeries, CT_OfficeStyleSheet styleSheet, int seriesIndex, SeriesType seriesType, bool varyColors, List<int> axisIds, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (bubbleSeries == null)
                return;
            seriesCaches = new List<SeriesCache>();
            for (int index = 0; index < bubbleSeries.Length; ++index)
            {
                CT_BubbleSer ctBubbleSer = bubbleSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesType = seriesType;
                seriesCache.SeriesIndex = index + seriesIndex;
                seriesCache.VaryColors = varyColors;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                if (ctBubbleSer.tx != null)
                    ReadSeriesName(ctBubbleSer.tx, seriesCache);
                if (ctBubbleSer.xVal != null)
                    ReadCategories(ctBubbleSer.xVal, seriesCache);
                if (ctBubbleSer.yVal != null)
                    ReadValues(ctBubbleSer.yVal, seriesCache);
                if (ctBubbleSer.bubbleSize != null)
                    ReadBubbleSizes(ctBubbleSer.bubbleSize, seriesCache);
                if (ctBubbleSer.spPr != null)
                {
                    Pattern pattern;
                    ChartXmlConverter.ReadPattern(ctBubbleSer.spPr, styleSheet, out pattern);
                    seriesCache.SeriesPattern = pattern;
                }
                // Bubble size represents area unless the chart says otherwise; any sizeRepresents
                // value other than area turns it off.
                seriesCache.SeriesPattern.SizeRepresentArea = true;
                if (bubbleChart != null && bubbleChart.sizeRepresents != null)
                    seriesCache.SeriesPattern.SizeRepresentArea = bubbleChart.sizeRepresents.val == ST_SizeRepresents.area;
                if (bubbleChart != null && bubbleChart.bubbleScale != null)
                    seriesCache.SeriesPattern.BubbleSize = (float)bubbleChart.bubbleScale.val / 400f;
                if (bubbleChart != null && bubbleChart.showNegBubbles != null)
                    seriesCache.SeriesPattern.FInvertNeg = bubbleChart.showNegBubbles.val;
                if (ctBubbleSer.dLbls != null)
                {
                    if (ctBubbleSer.dLbls.Items != null && ctBubbleSer.dLbls.ItemsElementName != null)
                        ChartXmlConverter.ReadDataLabelOptions(chart, ctBubbleSer.dLbls.Items, ctBubbleSer.dLbls.ItemsElementName, seriesCache);
                }
                if (ctBubbleSer.dPt != null && ctBubbleSer.dPt.Length > 0)
                    ChartXmlConverter.ReadDataPoints(ctBubbleSer.dPt, styleSheet, seriesCache);
                seriesCaches.Add(seriesCache);
            }
        }

        /// <summary>
        /// Literal numbers are stored with their declared count. A reference keeps only its
        /// formula, with BubbleCount 0, and any cached values under it are not read. Other item
        /// types leave the cache unchanged.
        /// </summary>
        private static void ReadBubbleSizes(CT_NumDataSource dataSource, SeriesCache seriesCache)
        {
            if (dataSource == null)
                return;
            if (dataSource.Item is CT_NumData)
            {
                CT_NumData ctNumData = dataSource.Item as CT_NumData;
                int count;
                seriesCache.BubbleList = GetNumberValues(ctNumData, out count);
                seriesCache.BubbleCount = count;
            }
            else
            {
                if (dataSource.Item == null)
                    return;
                int count = 0;
                if (dataSource.Item is CT_NumRef)
                {
                    CT_NumRef ctNumRef = dataSource.Item as CT_NumRef;
                    seriesCache.BubbleFormula = ctNumRef.f;
                    seriesCache.BubbleCount = count;
                }
            }
        }

        /// <summary>
        /// The radar style picks the series type; each radar series later gets its own cache.
        /// </summary>
        private static void ReadRadarChart(IExcelChart chart, CT_RadarChart radarChart, CT_OfficeStyleSheet styleSheet, int seriesIndex, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (radarChart == null)
                return;
            SeriesType seriesType = GetRadarSeriesType(radarChart.radarStyle);
            bool varyColors = radarChart.varyColors != null && radarChart.varyColors.val;
            System.Collections.Generic.List<int> axisIds = ChartXmlConverter.ToIntList(radarChart.axId);
            ReadRadarSeries(chart, radarChart.ser, styleSheet, seriesIndex, seriesType, varyColors, axisIds, out seriesCaches);
        }

        /// <summary>
        /// A missing style or an unlisted value gives the plain radar type.
        /// </summary>
        private static SeriesType GetRadarSeriesType(CT_RadarStyle radarStyle)
        {
            if (radarStyle == null)
                return SeriesType.Radar;
            switch (radarStyle.val)
            {
                case ST_RadarStyle.marker:
                    return SeriesType.RadarMaker;
                case ST_RadarStyle.standard:
                    return SeriesType.Radar;
                case ST_RadarStyle.filled:
                    return SeriesType.FillRadar;
                default:
                    return SeriesType.Radar;
            }
        }

        private static void ReadRadarSeries(IExcelChart chart, CT_RadarSer[] radarSeries, CT_OfficeStyleSheet styleSheet, int seriesIndex, SeriesType seriesType, bool varyColors, List<int> axisIds, out List<SeriesCache> seriesCaches)
        {
            seriesCaches = null;
            if (radarSeries == null)
                return;
            seriesCaches = new List<SeriesCache>();
            for (int index = 0; index < radarSeries.Length; ++index)
            {
                CT_RadarSer ctRadarSer = radarSeries[index];
                SeriesCache seriesCache = new SeriesCache();
                seriesCache.SeriesType = seriesType;
                seriesCache.SeriesIndex = seriesIndex + index;
                seriesCache.VaryColors = varyColors;
                seriesCache.XAxisID = axisIds[0];
                seriesCache.YAxisID = axisIds[1];
                if (ctRadarSer.tx != null)
                    ReadSeriesName(ctRadarSer.tx, seriesCache);
                if (ctRadarSer.cat != null)
                    ReadCategories(ctRadarSer.cat, seriesCache);
                if (ctRadarSer.val != null)
                    ReadValues(ctRadarSer.val, seriesCache);
                // Filled radars take the whole shape pattern; other radar types take only the
                // outline, and with no outline the pattern becomes null.
                if (ctRadarSer.spPr != null)
                {
                    Pattern pattern;
                    if (seriesType == SeriesType.FillRadar)
                        ChartXmlConverter.ReadPattern(ctRadarSer.spPr, styleSheet, out pattern);
                    else if (ctRadarSer.spPr.ln != null)
                        ChartXmlConverter.ReadLinePattern(ctRadarSer.spPr.ln, styleSheet, out pattern);
                    else
                        pattern = null;
                    seriesCache.SeriesPattern = pattern;
                }
                // Every radar series is flagged as a line pattern, filled ones included, before
                // its markers are read into the same pattern.
                seriesCache.SeriesPattern.IsLinePattern = true;
                ChartXmlConverter.ReadMarker(ctRadarSer.marker, styleSheet, seriesCache.SeriesPattern);
                if (ctRadarSer.dLbls != null && ctRadarSer.dLbls.Items != null && ctRadarSer.dLbls.ItemsElementName != null)
                    ChartXmlConverter.ReadDataLabelOptions(chart, ctRadarSer.dLbls.Items, ctRadarSer.dLbls.ItemsElementName, seriesCache);
                if (ctRadarSer.dPt != null && ctRadarSer.dPt.Length > 0)
                    ChartXmlConverter.ReadDataPoints(ctRadarSer.dPt, styleSheet, seriesCache);
                seriesCaches.Add(seriesCache);
            }
        }

        /// <summary>
        /// SeriesNameSpecified is set as soon as a name item exists, even when no name text is
        /// found. A reference stores its formula and takes the name only when its cache declares
        /// exactly one point. A literal string is stored as is, and any other item type leaves only
        /// the flag.
        /// </summary>
        private static void ReadSeriesName(CT_SerTx seriesText, SeriesCache seriesCache)
        {
            if (seriesText == null)
                return;
            if (seriesText.Item == null || seriesCache == null)
                return;
            seriesCache.SeriesNameSpecified = true;
            if (seriesText.Item is CT_StrRef)
            {
                CT_StrRef ctStrRef = seriesText.Item as CT_StrRef;
                seriesCache.SeriesNameFormula = ctStrRef.f;
                int count;
                System.Collections.Generic.List<string> names = GetStringValues(ctStrRef.strCache, out count);
                if (count != 1)
                    return;
                seriesCache.SeriesName = names[0];
            }
            else
            {
                if (!(seriesText.Item is string))
                    return;
                seriesCache.SeriesName = seriesText.Item.ToString();
            }
        }

        /// <summary>
        /// Stores the category formula and cached values according to the item type. String sources
        /// fill only CategoryValueList, while numeric sources fill both the text list and
        /// CategoryDoubleList with matching positions. A multi-level reference keeps only its
        /// formula, and other types are ignored.
        /// </summary>
        private static void ReadCategories(CT_AxDataSource dataSource, SeriesCache seriesCache)
        {
            if (dataSource == null)
                return;
            if (dataSource.Item != null && seriesCache != null)
            {
                if (dataSource.Item is CT_StrRef)
                {
                    CT_StrRef ctStrRef = dataSource.Item as CT_StrRef;
                    seriesCache.CategotyFormula = ctStrRef.f;
                    int count;
                    seriesCache.CategoryValueList = GetStringValues(ctStrRef.strCache, out count);
                    seriesCache.CategoryCount = count;
                }
                else if (dataSource.Item is CT_StrData)
                {
                    int count;
                    seriesCache.CategoryValueList = GetStringValues(dataSource.Item as CT_StrData, out count);
                    seriesCache.CategoryCount = count;
                }
                else if (dataSource.Item is CT_NumRef)
                {
                    CT_NumRef ctNumRef = dataSource.Item as CT_NumRef;
                    seriesCache.CategotyFormula = ctNumRef.f;
                    int count;
                    seriesCache.CategoryValueList = GetNumberStrings(ctNumRef.numCache, out count);
                    // Both lists come from the same cache, so count ends with the same declared
                    // value after either call.
                    seriesCache.CategoryDoubleList = GetNumberValues(ctNumRef.numCache, out count);
                    seriesCache.CategoryCount = count;
                }
                else if (dataSource.Item is CT_NumData)
                {
                    int count;
                    seriesCache.CategoryValueList = GetNumberStrings(dataSource.Item as CT_NumData, out count);
                    seriesCache.CategoryDoubleList = GetNumberValues(dataSource.Item as CT_NumData, out count);
                    seriesCache.CategoryCount = count;
                }
                else
                {
                    if (!(dataSource.Item is CT_MultiLvlStrRef))
                        return;
                    // Parentheses are stripped, so a formula such as (Sheet1!$A$1:$B$4) is kept as
                    // Sheet1!$A$1:$B$4.
                    string str = (dataSource.Item as CT_MultiLvlStrRef).f;
                    if (str.Contains("("))
                        str = str.Replace("(", string.Empty);
                    if (str.Contains(")"))
                        str = str.Replace(")", string.Empty);
                    seriesCache.CategotyFormula = str;
                }
            }
        }

        /// <summary>
        /// Only numeric references and literal numbers are read, and a reference keeps its formula
        /// as well as its cached values. Other item types leave the cache unchanged.
        /// </summary>
        private static void ReadValues(CT_NumDataSource dataSource, SeriesCache seriesCache)
        {
            if (dataSource == null)
                return;
            if (dataSource.Item == null || seriesCache == null)
                return;
            if (dataSource.Item is CT_NumRef)
            {
                CT_NumRef ctNumRef = dataSource.Item as CT_NumRef;
                seriesCache.ValueFormula = ctNumRef.f;
                int count;
                seriesCache.ValueList = GetNumberValues(ctNumRef.numCache, out count);
                seriesCache.ValueCount = count;
            }
            else if (dataSource.Item is CT_NumData)
            {
                CT_NumData ctNumData = dataSource.Item as CT_NumData;
                int count;
                seriesCache.ValueList = GetNumberValues(ctNumData, out count);
                seriesCache.ValueCount = count;
            }
        }

        /// <summary>
        /// Expands sparse cached points into a dense list, and points must come in ascending idx
        /// order. count is the declared ptCount, not the list length, and stays 0 when there are no
        /// points or no ptCount. For example, ptCount 4 with points idx 0 "a" and idx 2 "c" gives
        /// a, empty, c, empty.
        /// </summary>
        private static System.Collections.Generic.List<string> GetStringValues(CT_StrData strData, out int count)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            count = 0;
            if (strData == null || strData.pt == null)
                return list;
            int num = strData.ptCount != null ? (int)strData.ptCount.val : 0;
            count = num;
            // a blank cell has no c:pt: each point goes to its idx
            foreach (CT_StrVal ctStrVal in strData.pt)
            {
                while (list.Count < ctStrVal.idx)
                    list.Add(string.Empty);
                list.Add(ctStrVal.v);
            }
            // Pads trailing blank cells up to the declared count; when there are more points than
            // ptCount, the list stays longer.
            while (list.Count < num)
                list.Add(string.Empty);
            return list;
        }

        /// <summary>
        /// Uses the same expansion as GetStringValues, but writes each number with invariant
        /// culture so the decimal separator is always a period; 1.5 becomes "1.5" on any machine.
        /// </summary>
        private static System.Collections.Generic.List<string> GetNumberStrings(CT_NumData numData, out int count)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            count = 0;
            if (numData == null || numData.pt == null)
                return list;
            int num = numData.ptCount != null ? (int)numData.ptCount.val : 0;
            count = num;
            foreach (CT_NumVal ctNumVal in numData.pt)
            {
                while (list.Count < ctNumVal.idx)
                    list.Add(string.Empty);
                string text = ctNumVal.v.ToString(CultureInfo.InvariantCulture.NumberFormat);
                list.Add(text);
            }
            while (list.Count < num)
                list.Add(string.Empty);
            return list;
        }

        /// <summary>
        /// Uses the same expansion again, but gaps and trailing blanks become NaN. Each value's
        /// text is parsed with invariant culture and any number style. Text that fails to parse is
        /// stored as NaN rather than dropped, so positions still line up with idx.
        /// </summary>
        private static System.Collections.Generic.List<double> GetNumberValues(CT_NumData numData, out int count)
        {
            System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double>();
            count = 0;
            if (numData != null)
            {
                if (numData.pt != null)
                {
                    int num = numData.ptCount != null ? (int)numData.ptCount.val : 0;
                    count = num;
                    foreach (CT_NumVal ctNumVal in numData.pt)
                    {
                        while (list.Count < ctNumVal.idx)
                            list.Add(double.NaN);
                        double result;
                        if (double.TryParse(ctNumVal.v.ToString(CultureInfo.InvariantCulture.NumberFormat), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result))
                            list.Add(result);
                        else
                            list.Add(double.NaN);
                    }
                    while (list.Count < num)
                        list.Add(double.NaN);
                }
            }
            return list;
        }
    }
