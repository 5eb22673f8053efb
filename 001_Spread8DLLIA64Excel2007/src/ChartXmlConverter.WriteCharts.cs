/*
 * Turns cached series data into DrawingML chart elements for area, scatter, stock, surface and
 * bubble plots, and builds single line series. Each Get…Chart method creates one chart element,
 * assigns axis ids offset by uiaxis, fills its series array from the SeriesCache list, and appends
 * the element to the caller's shared content list. The per-series builders follow one pattern. idx
 * and order both come from SeriesIndex, and a title is set only when a name or name formula
 * exists. Categories and values become formula references carrying the cached lists when a formula
 * is present, and literals otherwise. Styling is then added through ApplyPattern, ApplyBorder,
 * ApplyFill, and the marker and data-label helpers of the class.
 */
using System;
using FarPoint.Excel.EntityClassLibrary.DrawingML;
using System.Collections.Generic;
using System.Drawing;

using FarPoint.Excel;
    partial class ChartXmlConverter
    {
        //area
        private static CT_AreaSer GetAreaSer(SeriesCache sc)
        {
            if (sc == null)
            {
                return null;
            }

            CT_AreaSer areaSer = new CT_AreaSer();

            areaSer.idx = CreateUnsignedInt(sc.SeriesIndex);
            areaSer.order = CreateUnsignedInt(sc.SeriesIndex);
            // Either the literal name or its formula is enough to emit a title; CreateSeriesText
            // receives both.
            if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
            {
                areaSer.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
            }

            // With a formula, the formula and CategoryValueList go together to
            // CreateCategoryReference. Without one, only the list is emitted through
            // CreateCategoryLiteral.
            if (!String.IsNullOrEmpty(sc.CategotyFormula))
            {
                areaSer.cat = CreateCategoryReference(sc.CategotyFormula, sc.CategoryValueList);
            }
            else
            {
                areaSer.cat = CreateCategoryLiteral(sc.CategoryValueList);
            }

            if (!String.IsNullOrEmpty(sc.ValueFormula))
            {
                areaSer.val = CreateValueReference(sc.ValueFormula, sc.ValueList, sc.NumberFormat);
            }
            else
            {
                areaSer.val = CreateNumberLiteral(sc.ValueList, sc.NumberFormat);
            }

            // Without a series pattern spPr stays null; with one, a fresh shape-properties object
            // receives the whole pattern.
            if (sc.SeriesPattern != null)
            {
                areaSer.spPr = new CT_ShapeProperties();
                ApplyPattern(areaSer.spPr, sc.SeriesPattern);
            }
            
            // Data labels are always requested here, passing the series type with the show flags,
            // separator, direction, rotation and label number format. The bubble builder, by
            // contrast, first checks that some flag is set.
            areaSer.dLbls = CreateSeriesDataLabels(sc.ShowCatogryNameOnLabels,
                sc.ShowSeriesNameOnLabels,
                sc.ShowValuesOnLabels, sc.LabelSeparator, sc.SeriesType, sc.LabelTextDirection,sc.LabelTextRotationAngle , sc.LabelNumberFormat);

            // Only a null check guards data points here, so an empty DataPointPattern still
            // reaches CreateDataPoints; the scatter and bubble builders also require Count > 0.
            if (sc.DataPointPattern != null)
                areaSer.dPt = CreateDataPoints(sc.DataPointPattern);
            
            return areaSer;
        }

        private static CT_Grouping GetAreaGrouping(SeriesType seriesType)
        {
            // Area maps to standard, StackedArea to stacked and StackedArea100 to percentStacked;
            // any other type returns a grouping whose val is left at its default.
            CT_Grouping grouping = new CT_Grouping();

            switch (seriesType)
            {
                case SeriesType.Area:
                    grouping.val = ST_Grouping.standard;
                    break;
                case SeriesType.StackedArea:
                    grouping.val = ST_Grouping.stacked;
                    break;
                case SeriesType.StackedArea100:
                    grouping.val = ST_Grouping.percentStacked;
                    break;
            }

            return grouping;
        }

        //scatter

        private static void GetScatterChart(bool isRound, int uiaxis, SeriesType seriesType, List<object> content, List<SeriesCache> scList)
        {
            // Order within the element: scatter style from the series type, then axis ids from
            // CreateAxisIds with the uiaxis offset, then the series. After that the chart is
            // appended to content.
            CT_ScatterChart scatterChart = new CT_ScatterChart();
            scatterChart.scatterStyle = GetScatterStyle(seriesType);
            scatterChart.axId = CreateAxisIds(uiaxis);
            FillScatterChart(scatterChart, scList);
            content.Add(scatterChart);
        }

        private static CT_ScatterStyle GetScatterStyle(SeriesType seriesType)
        {
            // Scatter and ScatterLine both map to lineMarker. The marker-only look of plain
            // Scatter comes from GetScatterSer giving its series line noFill, not from this value.
            CT_ScatterStyle scatterStyle = new CT_ScatterStyle();
            switch (seriesType)
            {
                case SeriesType.Scatter:
                case SeriesType.ScatterLine:
                    scatterStyle.val = ST_ScatterStyle.lineMarker;
                    break;
                case SeriesType.ScatterSmoothLine:
                    scatterStyle.val = ST_ScatterStyle.smoothMarker;
                    break;
            }
            return scatterStyle;
        }

        private static void FillScatterChart(CT_ScatterChart scatterChart,List<SeriesCache> scList)
        {
            // A null list leaves ser unset; otherwise ser is always assigned, as an empty array
            // when no entry yields a series.
            if (scList != null)
            {
                List<CT_ScatterSer> serList = new List<CT_ScatterSer>();
                foreach (SeriesCache sc in scList)
                {
                    if (sc != null)
                    {
                        // varyColors is rewritten for every non-null entry, so the last non-null
                        // series decides the chart-wide value; e.g. entries with VaryColors true
                        // then false give false.
                        scatterChart.varyColors = new CT_Boolean();
                        scatterChart.varyColors.val = sc.VaryColors;

                        CT_ScatterSer scatterSer = GetScatterSer(sc);
                        if (scatterSer != null)
                        {
                            serList.Add(scatterSer);
                        }
                    }
                }
                scatterChart.ser = serList.ToArray();
            }
        }

        private static CT_ScatterSer GetScatterSer(SeriesCache sc)
        {
            if (sc == null)
            {
                return null;
            }

            CT_ScatterSer scatterSer = new CT_ScatterSer();

            // smooth is copied from the pattern here and forced to true again below when
            // SmoothLine holds, so with a pattern present the result equals SmoothLine.
            if (sc.SeriesPattern != null)
            {
                scatterSer.smooth = new CT_Boolean();
                scatterSer.smooth.val = sc.SeriesPattern.SmoothLine;
            }

            scatterSer.idx = CreateUnsignedInt(sc.SeriesIndex);
            scatterSer.order = CreateUnsignedInt(sc.SeriesIndex);
            if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
            {
                scatterSer.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
            }

            // X values prefer a formula reference, then numeric literals from CategoryDoubleList,
            // then text literals from CategoryValueList. When none applies, xVal stays unset. The
            // numeric builders get an empty format code.
            if (!String.IsNullOrEmpty(sc.CategotyFormula))
            {
                scatterSer.xVal = CreateNumericCategoryReference(sc.CategotyFormula, sc.CategoryDoubleList, String.Empty);
            }
            else if (sc.CategoryDoubleList != null && sc.CategoryDoubleList.Count > 0)
            {
                scatterSer.xVal = CreateNumericCategoryLiteral(sc.CategoryDoubleList, String.Empty);
            }
            else if (sc.CategoryValueList != null && sc.CategoryValueList.Count > 0)
            {
                scatterSer.xVal = CreateCategoryLiteral(sc.CategoryValueList);
            }

            if (!String.IsNullOrEmpty(sc.ValueFormula))
            {
                scatterSer.yVal = CreateValueReference(sc.ValueFormula, sc.ValueList, sc.NumberFormat);
            }
            else
            {
                scatterSer.yVal = CreateNumberLiteral(sc.ValueList, sc.NumberFormat);
            }

            // For plain Scatter the series outline gets noFill, leaving only markers visible.
            // Other scatter types get spPr only when the pattern has a border or a fill.
            if (sc.SeriesType == SeriesType.Scatter)
            {
                scatterSer.spPr = new CT_ShapeProperties();
                scatterSer.spPr.ln = new CT_LineProperties();
                scatterSer.spPr.ln.noFill = new CT_NoFillProperties();
            }
            else
            {
                if (sc.SeriesPattern.Border != null || sc.SeriesPattern.Fill != null)
                {
                    scatterSer.spPr = new CT_ShapeProperties();
                    ApplyPattern(scatterSer.spPr, sc.SeriesPattern);
                }
            }

            // CreateMarker can return null, as the check below shows. When marker border or fill
            // settings exist, a bare CT_Marker is still created to hold them.
            scatterSer.marker = CreateMarker(sc.SeriesPattern.LineMarker, sc.SeriesPattern.MarkSize);

            if (scatterSer.marker != null)
            {
                scatterSer.marker.spPr = new CT_ShapeProperties();
                ApplyBorder(scatterSer.marker.spPr, sc.SeriesPattern.MarkerBorder);
                ApplyFill(scatterSer.marker.spPr, sc.SeriesPattern.MarkerFill);
            }
            else
            {
                if (sc.SeriesPattern.MarkerBorder != null || sc.SeriesPattern.MarkerFill != null)
                {
                    scatterSer.marker = new CT_Marker();
                    scatterSer.marker.spPr = new CT_ShapeProperties();
                    ApplyBorder(scatterSer.marker.spPr, sc.SeriesPattern.MarkerBorder);
                    ApplyFill(scatterSer.marker.spPr, sc.SeriesPattern.MarkerFill);
                }
            }

            if (sc.SeriesPattern.SmoothLine)
            {
                scatterSer.smooth = new CT_Boolean();
                scatterSer.smooth.val = true;
            }

            scatterSer.dLbls = CreateSeriesDataLabels(sc.ShowCatogryNameOnLabels, 
                                                sc.ShowSeriesNameOnLabels, sc.ShowValuesOnLabels,
                                                sc.LabelSeparator, sc.SeriesType, sc.LabelTextDirection,sc.LabelTextRotationAngle , sc.LabelNumberFormat);

            if (sc.DataPointPattern != null && sc.DataPointPattern.Count > 0)
                scatterSer.dPt = CreateDataPoints(sc.DataPointPattern);

            return scatterSer;
        }


        //Stock
        private static void GetStockChart(int uiaxis, SeriesType seriesType, List<object> content, List<SeriesCache> scList)
        {
            // Axis ids are taken as for scatter and bubble charts. GetSeriesList expands each
            // cache entry into several line series, one per stock value.
            CT_StockChart stockChart = new CT_StockChart();
            stockChart.axId = CreateAxisIds(uiaxis);
            GetSeriesList(stockChart, scList, seriesType);
            content.Add(stockChart);
        }

        private static void GetSeriesList(CT_StockChart stockChart, List<SeriesCache> scList, SeriesType seriesType)
        {
            // The null check on scList sits in the loop condition, so a null list runs no
            // iteration and leaves ser, hiLowLines and upDownBars unset.
            for (int k = 0; scList != null && k < scList.Count; k++)
            {
                List<CT_LineSer> lineSeries = new List<CT_LineSer>();
                SeriesCache sc = scList[k];

                // One line series is built per stock index, while i is below the count of either
                // StockValueFormula or StockValueList. E.g. three formulas and two value lists
                // give i = 0, 1, 2.
                for (int i = 0;
                    (sc.StockValueFormula != null && i < sc.StockValueFormula.Count)
                    || (sc.StockValueList != null && i < sc.StockValueList.Count);
                    i++)
                {
                    CT_LineSer ser = new CT_LineSer();

                    // Sub-series are numbered upward from SeriesIndex, so a cache with index 0 and
                    // three stock values yields idx and order 0, 1 and 2. All of them share the
                    // cache's name, categories and labels.
                    ser.idx = CreateUnsignedInt(sc.SeriesIndex + i);
                    ser.order = CreateUnsignedInt(sc.SeriesIndex + i);
                    if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
                    {
                        ser.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
                    }

                    if (!String.IsNullOrEmpty(sc.CategotyFormula))
                    {
                        ser.cat = CreateCategoryReference(sc.CategotyFormula, sc.CategoryValueList);
                    }
                    else
                    {
                        ser.cat = CreateCategoryLiteral(sc.CategoryValueList);
                    }

                    // The cached numbers for index i are looked up first. They go along with the
                    // formula reference or, when there is no formula, become a literal. With
                    // neither, val stays unset.
                    string strFormula = null;
                    List<double> doubleValue = null;
                    sc.StockValueList.TryGetValue(i, out doubleValue);

                    if (sc.StockValueFormula.TryGetValue(i, out strFormula) && !String.IsNullOrEmpty(strFormula))
                    {
                        ser.val = CreateValueReference(strFormula, doubleValue, sc.NumberFormat);
                    }
                    else if(doubleValue != null)
                    {
                        ser.val = CreateNumberLiteral(doubleValue, sc.NumberFormat);
                    }

                    ser.spPr = new CT_ShapeProperties();
                    // GetLine supplies a 2.25-point outline with noFill, so the individual stock
                    // lines themselves are not stroked.
                    ser.spPr = GetLine();
                    // Only index 2 of an HLC stock gets a DowJones marker of size 3; every other
                    // line gets MarkerType.None with size 0.
                    if (sc.SeriesType == SeriesType.HLCStock && i == 2)//close line
                    {
                        ser.marker = CreateMarker(MarkerType.DowJones, 3);
                    }
                    else
                    {
                        ser.marker = CreateMarker(MarkerType.None, 0);
                    }

                    ser.dLbls = CreateSeriesDataLabels(sc.ShowCatogryNameOnLabels,
                                                sc.ShowSeriesNameOnLabels, sc.ShowValuesOnLabels,
                                                sc.LabelSeparator, sc.SeriesType, sc.LabelTextDirection,sc.LabelTextRotationAngle , sc.LabelNumberFormat);

                    lineSeries.Add(ser);
                }

                stockChart.ser = lineSeries.ToArray();
                // High-low lines are always attached. Up-down bars are added only for OHLC and
                // VOHLC stock types, using the cache's bar formats and GapWidth.
                stockChart.hiLowLines = GetHighLowLines(sc.HighBorderLine);
                if (sc.SeriesType == SeriesType.OHLCStock || sc.SeriesType == SeriesType.VOHLCStock)
                {
                    stockChart.upDownBars = GetUpDownBars(sc.UpBarInfo, sc.DownBarInfo, sc.GapWidth);
                }
            }
        }

        private static CT_ShapeProperties GetLine()
        {
            CT_ShapeProperties shapeProperties = new CT_ShapeProperties();
            shapeProperties.ln = new CT_LineProperties();
            // Line width is in EMUs, 12700 per point, so 28575 is 2.25 pt. wSpecified must be true
            // for the width to be serialized with the line.
            shapeProperties.ln.w = 28575;
            shapeProperties.ln.wSpecified = true;
            shapeProperties.ln.noFill = new CT_NoFillProperties();
            return shapeProperties;
        }

        private static CT_UpDownBars GetUpDownBars(DropBarInfo upDropBarInfo, DropBarInfo downDropBarInfo,float gapWidth)
        {
            // Gap width is shared by both bar sets. Up and down bars are always created, but each
            // gets shape properties only when FillDropBar finds a format.
            CT_UpDownBars upDownBars = new CT_UpDownBars();
            upDownBars.gapWidth = new CT_GapAmount();
            SetGapWidth(upDownBars.gapWidth, gapWidth);
            upDownBars.upBars = new CT_UpDownBar();
            FillDropBar(upDownBars.upBars, upDropBarInfo);
            upDownBars.downBars = new CT_UpDownBar();
            FillDropBar(upDownBars.downBars, downDropBarInfo);

            return upDownBars;
        }

        private static void FillDropBar(CT_UpDownBar upDownBar, DropBarInfo dropBarInfo)
        {
            // Without a DropBarInfo or its DropBarFormat, spPr stays null and the bar element is
            // left empty.
            if (dropBarInfo != null && dropBarInfo.DropBarFormat != null)
            {
                upDownBar.spPr = new CT_ShapeProperties();
                ApplyPattern(upDownBar.spPr, dropBarInfo.DropBarFormat);
            }
        }

        private static CT_ChartLines GetHighLowLines(BorderLine highBorderLine)
        {
            // The element is always returned, so every stock chart carries hiLowLines; the border
            // is applied only when one is given.
            CT_ChartLines highLowLines = new CT_ChartLines();

            if (highBorderLine != null)
            {
                highLowLines.spPr = new CT_ShapeProperties();
                ApplyBorder(highLowLines.spPr, highBorderLine);
            }
            return highLowLines;
        }

        private static CT_LineSer GetLine(SeriesCache sc)
        {
            if (sc == null)
            {
                return null;
            }

            CT_LineSer lineSer = new CT_LineSer();

            lineSer.idx = CreateUnsignedInt(sc.SeriesIndex);
            lineSer.order = CreateUnsignedInt(sc.SeriesIndex);
            if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
            {
                lineSer.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
            }

            // Unlike the area and surface builders, a category formula becomes a plain string
            // reference via CreateStringReference, without passing CategoryValueList.
            if (!String.IsNullOrEmpty(sc.CategotyFormula))
            {
                lineSer.cat = CreateStringReference(sc.CategotyFormula);
            }
            else
            {
                lineSer.cat = CreateCategoryLiteral(sc.CategoryValueList);
            }

            if (!String.IsNullOrEmpty(sc.ValueFormula))
            {
                lineSer.val = CreateValueReference(sc.ValueFormula, sc.ValueList, sc.NumberFormat);
            }
            else
            {
                lineSer.val = CreateNumberLiteral(sc.ValueList, sc.NumberFormat);
            }

            // The pattern's border is applied first. When that leaves spPr.ln null, a border of
            // Color.Empty and width 2.25 is applied instead, so the line series ends up with line
            // properties.
            lineSer.spPr = new CT_ShapeProperties();
            ApplyBorder(lineSer.spPr, sc.SeriesPattern.Border);
            if (lineSer.spPr.ln == null)
            {
                ApplyBorder(lineSer.spPr, new BorderLine(Color.Empty, (float)2.25));
            }
            
            lineSer.dLbls = CreateSeriesDataLabels(sc.ShowCatogryNameOnLabels,
                sc.ShowSeriesNameOnLabels,
                sc.ShowValuesOnLabels, sc.LabelSeparator, sc.SeriesType, sc.LabelTextDirection,sc.LabelTextRotationAngle ,sc.LabelNumberFormat);
            
            // As with area series, only null is checked before building data points.
            if (sc.DataPointPattern != null)
                lineSer.dPt = CreateDataPoints(sc.DataPointPattern);

            return lineSer;
        }

        //Surface
        private static void GetSurfaceChart(bool isRound, SeriesType seriesType, int uiaxis, List<object> content, List<SeriesCache> scList)
        {
            CT_Surface3DChart surfaceChart = new CT_Surface3DChart();
            // Only SurfaceWireFrame sets wireframe; other surface types leave the element out.
            if (seriesType == SeriesType.SurfaceWireFrame)
            {
                surfaceChart.wireframe = new CT_Boolean();
                surfaceChart.wireframe.val = true;
            }

            // Surface charts reference three axes instead of two, so the ids come from
            // GetTripleUnsignedIntAxId rather than CreateAxisIds.
            surfaceChart.axId = GetTripleUnsignedIntAxId(uiaxis);
            FillSurfaceChart(surfaceChart, scList);
            content.Add(surfaceChart);
        }

        private static CT_UnsignedInt[] GetTripleUnsignedIntAxId(int uiaxis)
        {
            // Adds uiaxis to CategoryAxisId, ValueAxisId and SeriesAxisId, in that order, and
            // casts each sum to uint. E.g. uiaxis 0 yields the three constants unchanged.
            List<CT_UnsignedInt> axIdCollection = new List<CT_UnsignedInt>();
            CT_UnsignedInt aixId1 = new CT_UnsignedInt();
            aixId1.val = (uint)(uiaxis + CategoryAxisId);
            axIdCollection.Add(aixId1);

            CT_UnsignedInt aixId2 = new CT_UnsignedInt();
            aixId2.val = (uint)(uiaxis + ValueAxisId);
            axIdCollection.Add(aixId2);

            CT_UnsignedInt aixId3 = new CT_UnsignedInt();
            aixId3.val = (uint)(uiaxis + SeriesAxisId);
            axIdCollection.Add(aixId3);

            return axIdCollection.ToArray();
        }

        private static void FillSurfaceChart(CT_Surface3DChart surfaceChart,List<SeriesCache> scList)
        {
            // Same collection rule as the scatter fill: null entries and null results are skipped,
            // and a null list leaves ser unset.
            if (scList != null)
            {
                List<CT_SurfaceSer> serList = new List<CT_SurfaceSer>();
                foreach (SeriesCache sc in scList)
                {
                    if (sc != null)
                    {
                        CT_SurfaceSer surfaceSer = GetSurfaceSer(sc);
                        if (surfaceSer != null)
                        {
                            serList.Add(surfaceSer);
                        }
                    }
                }
                surfaceChart.ser = serList.ToArray();
            }
        }

        private static CT_SurfaceSer GetSurfaceSer(SeriesCache sc)
        {
            if (sc == null)
            {
                return null;
            }
            CT_SurfaceSer surfaceSer = new CT_SurfaceSer();
            // spPr is created up front, so every surface series carries shape properties even when
            // nothing is applied to them.
            surfaceSer.spPr = new CT_ShapeProperties();

            surfaceSer.idx = CreateUnsignedInt(sc.SeriesIndex);
            surfaceSer.order = CreateUnsignedInt(sc.SeriesIndex);
            if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
            {
                surfaceSer.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
            }

            if (!String.IsNullOrEmpty(sc.CategotyFormula))
            {
                surfaceSer.cat = CreateCategoryReference(sc.CategotyFormula, sc.CategoryValueList);
            }
            else
            {
                surfaceSer.cat = CreateCategoryLiteral(sc.CategoryValueList);
            }

            if (!String.IsNullOrEmpty(sc.ValueFormula))
            {
                surfaceSer.val = CreateValueReference(sc.ValueFormula, sc.ValueList, sc.NumberFormat);
            }
            else
            {
                surfaceSer.val = CreateNumberLiteral(sc.ValueList, sc.NumberFormat);
            }

            // The plain Surface type receives the whole pattern. Every other type gets noFill plus
            // only the pattern's border when one exists, so only outlines are styled.
            if (sc.SeriesType == SeriesType.Surface)
            {
                ApplyPattern(surfaceSer.spPr, sc.SeriesPattern);
            }
            else
            {
                surfaceSer.spPr.noFill = new CT_NoFillProperties();
                if (sc.SeriesPattern != null 
                    && sc.SeriesPattern.Border != null)
                {
                    ApplyBorder(surfaceSer.spPr, sc.SeriesPattern.Border);
                }
            }

            return surfaceSer;
        }

        //Bubble
        private static void GetBubbleChart(bool isRound, int uiaxis,List<object> content, List<SeriesCache> scList)
        {
            CT_BubbleChart bubbleChart = new CT_BubbleChart();
            // Axis ids come from the uiaxis offset. The series and the chart-wide bubble settings
            // are filled in FillBubbleChart.
            bubbleChart.axId = CreateAxisIds(uiaxis);
            FillBubbleChart(bubbleChart, scList, isRound);
            content.Add(bubbleChart);
        }

        private static void FillBubbleChart(CT_BubbleChart bubbleChart, List<SeriesCache> scList,bool isRound)
        {
            // A null or empty list leaves the chart without series, bubbleScale, showNegBubbles or
            // sizeRepresents.
            if (scList != null && scList.Count > 0)
            {
                List<CT_BubbleSer> serList = new List<CT_BubbleSer>();
                // bubbleSize starts at -1 so that, when no series supplies a value, the scale
                // falls back to 100 below.
                bool showNegativeBubbles = false;
                bool sizeRepresentsArea = false;
                float bubbleSize = -1f;
                int firstIdx = scList[0].SeriesIndex;
                
                foreach (SeriesCache sc in scList)
                {
                    if (sc != null)
                    {
                        // As in the scatter fill, the last non-null series decides varyColors.
                        bubbleChart.varyColors = new CT_Boolean();
                        bubbleChart.varyColors.val = sc.VaryColors;
                        // Chart-wide bubble settings come from the series with the smallest
                        // SeriesIndex. With <=, a later series with an equal index replaces an
                        // earlier one. E.g. indices 2, 0, 1 take their settings from index 0.
                        if (sc.SeriesIndex <= firstIdx)
                        {
                            firstIdx = sc.SeriesIndex;
                            showNegativeBubbles = sc.SeriesPattern.FInvertNeg;
                            sizeRepresentsArea = sc.SeriesPattern.SizeRepresentArea;
                            bubbleSize = sc.SeriesPattern.BubbleSize;
                        }

                        CT_BubbleSer bubbleSer = GetBubbleSer(sc,isRound);
                        if (bubbleSer != null)
                        {
                            serList.Add(bubbleSer);
                        }
                    }
                }
                bubbleChart.ser = serList.ToArray();
                bubbleChart.bubbleScale = new CT_BubbleScale();
                // The scale is BubbleSize times 400, capped at 300 and truncated to uint. E.g. 0.5
                // gives 200, and 0.8 gives 320, capped to 300. Any negative size, including the
                // initial -1, gives 100.
                if (bubbleSize >= 0)
                {
                    bubbleChart.bubbleScale.val = (uint)Math.Min(300d, bubbleSize * 400d);
                }
                else
                {
                    bubbleChart.bubbleScale.val = 100;
                }

                // showNegBubbles is emitted only when true; false leaves the element out entirely.
                if (showNegativeBubbles)
                {
                    bubbleChart.showNegBubbles = new CT_Boolean();
                    bubbleChart.showNegBubbles.val = true;
                }

                // sizeRepresents is always written: area when the pattern asks for it, w
                // otherwise.
                bubbleChart.sizeRepresents = new CT_SizeRepresents();
                if (sizeRepresentsArea)
                {
                    bubbleChart.sizeRepresents.val = ST_SizeRepresents.area;
                }
                else
                {
                    bubbleChart.sizeRepresents.val = ST_SizeRepresents.w;
                }
            }
        }

        private static CT_BubbleSer GetBubbleSer(SeriesCache sc, bool isRound)
        {
            if (sc == null)
            {
                return null;
            }

            CT_BubbleSer bubbleSer = new CT_BubbleSer();
            
            bubbleSer.idx = CreateUnsignedInt(sc.SeriesIndex);
            bubbleSer.order = CreateUnsignedInt(sc.SeriesIndex);

            if (!String.IsNullOrEmpty(sc.SeriesName) || !String.IsNullOrEmpty(sc.SeriesNameFormula))
            {
                bubbleSer.tx = CreateSeriesText(sc.SeriesName, sc.SeriesNameFormula);
            }

            // X values are always numeric here: a reference carrying CategoryDoubleList, or a
            // literal of that list. CategoryValueList is never used, unlike the scatter builder.
            if (!String.IsNullOrEmpty(sc.CategotyFormula))
            {
                bubbleSer.xVal = CreateNumericCategoryReference(sc.CategotyFormula, sc.CategoryDoubleList, String.Empty);
            }
            else
            {
                bubbleSer.xVal = CreateNumericCategoryLiteral(sc.CategoryDoubleList, String.Empty);
            }

            if (!String.IsNullOrEmpty(sc.ValueFormula))
            {
                bubbleSer.yVal = CreateValueReference(sc.ValueFormula, sc.ValueList, sc.NumberFormat);
            }
            else
            {
                bubbleSer.yVal = CreateNumberLiteral(sc.ValueList, sc.NumberFormat);
            }
            // Bubble sizes follow the same formula-or-literal rule as the values and reuse the
            // series NumberFormat.
            if (!String.IsNullOrEmpty(sc.BubbleFormula))
            {
                bubbleSer.bubbleSize = CreateValueReference(sc.BubbleFormula, sc.BubbleList, sc.NumberFormat);
            }
            else
            {
                bubbleSer.bubbleSize = CreateNumberLiteral(sc.BubbleList, sc.NumberFormat);
            }

            // Shape properties are always created here and the whole series pattern applied to
            // them.
            bubbleSer.spPr = new CT_ShapeProperties();
            ApplyPattern(bubbleSer.spPr, sc.SeriesPattern);

            // Labels are built only when category, series name or value display is on.
            // ShowBubbleSize alone does not create them, though it is passed to CreateDataLabels.
            if (sc.ShowCatogryNameOnLabels || sc.ShowSeriesNameOnLabels || sc.ShowValuesOnLabels)
            {
                bubbleSer.dLbls = CreateDataLabels(sc.ShowCatogryNameOnLabels, 
                                                sc.ShowSeriesNameOnLabels, 
                                                sc.ShowValuesOnLabels,
                                                sc.ShowBubbleSize, sc.LabelSeparator,sc.LabelTextDirection,sc.LabelTextRotationAngle, sc.LabelNumberFormat);
            }

            // Empty data-point collections are skipped, leaving dPt unset.
            if (sc.DataPointPattern != null && sc.DataPointPattern.Count > 0)
                bubbleSer.dPt = CreateDataPoints(sc.DataPointPattern);

            return bubbleSer;
        }
    }
