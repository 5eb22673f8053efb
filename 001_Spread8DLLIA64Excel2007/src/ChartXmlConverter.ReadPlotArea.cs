internal partial class ChartXmlConverter {
    /// <summary>
    /// Replaces a series' raw axis IDs with axis positions 0 or 1, using the IDs collected per plot
    /// area type, and acts only when valueAxes has entries. YAxisID becomes 1 when the series' plot
    /// area type has more than one value axis ID and the series' ID is among them, and 0 otherwise;
    /// if the type has no entry, YAxisID is left unchanged. For example, IDs [50, 60] with YAxisID
    /// 60 give 1.
    /// </summary>
    private static void RemapAxisIds(System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, 
        System.Collections.Generic.List<uint>> valueAxes, 
        System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> categoryAxes, 
        int valueAxisId, int categoryAxisId, FarPoint.Excel.SeriesCache series) {
        if (series != null) {
            System.Collections.Generic.List<uint> categoryIds;
            if (valueAxes != null && valueAxes.Count > 0) {
                // The plot area type comes from the series type and must match the grouping that
                // keyed the ID dictionaries.
                FarPoint.Excel.PlotAreaType plotAreaType = GetPlotAreaType(series.SeriesType);
                System.Collections.Generic.List<uint> valueIds;
                if (valueAxes.TryGetValue(plotAreaType, out valueIds)) {
                    if (valueIds != null && valueIds.Count > 1 && valueIds.Contains((uint)series.YAxisID)) {
                        series.YAxisID = 1;
                    } else {
                        series.YAxisID = 0;
                    }
                }
                // XAxisID is looked up only for series on the given category axis; when
                // categoryAxisId is -1, or the series uses another axis, XAxisID becomes 0.
                if (categoryAxisId != -1 && series.XAxisID == categoryAxisId) {
                    if (categoryAxes.TryGetValue(plotAreaType, out categoryIds)) {
                        if (categoryIds != null && categoryIds.Count > 1 && categoryIds.Contains((uint)series.XAxisID)) {
                            series.XAxisID = 1;
                        } else {
                            series.XAxisID = 0;
                        }
                    }
                } else {
                    series.XAxisID = 0;
                }
            }
        }
    }
    /// <summary>
    /// Groups series types by plot area: bar, area, line and stock types share YPlotArea, bubble
    /// and scatter types use XYPlotArea, surface types use XYZPlotArea, and radar types use
    /// RadarPlotArea. Every other type, including Pie and None, falls to PiePlotArea.
    /// </summary>
    private static FarPoint.Excel.PlotAreaType GetPlotAreaType(FarPoint.Excel.SeriesType seriesType) {
        if (seriesType == FarPoint.Excel.SeriesType.Bar || seriesType == FarPoint.Excel.SeriesType.ClusteredBar || seriesType == FarPoint.Excel.SeriesType.StackedBar || seriesType == FarPoint.Excel.SeriesType.StackedBar100) {
            return FarPoint.Excel.PlotAreaType.YPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.Area || seriesType == FarPoint.Excel.SeriesType.StackedArea || seriesType == FarPoint.Excel.SeriesType.StackedArea100) {
            return FarPoint.Excel.PlotAreaType.YPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.Line || seriesType == FarPoint.Excel.SeriesType.StackedLine || seriesType == FarPoint.Excel.SeriesType.StackedLine100) {
            return FarPoint.Excel.PlotAreaType.YPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.HLCStock || seriesType == FarPoint.Excel.SeriesType.OHLCStock || seriesType == FarPoint.Excel.SeriesType.VOHLCStock) {
            return FarPoint.Excel.PlotAreaType.YPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.Bubble || seriesType == FarPoint.Excel.SeriesType.Scatter ||
            seriesType == FarPoint.Excel.SeriesType.ScatterLine || seriesType == FarPoint.Excel.SeriesType.ScatterSmoothLine) {
            return FarPoint.Excel.PlotAreaType.XYPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.Surface || seriesType == FarPoint.Excel.SeriesType.SurfaceWireFrame) {
            return FarPoint.Excel.PlotAreaType.XYZPlotArea;
        }
        if (seriesType == FarPoint.Excel.SeriesType.Radar || seriesType == FarPoint.Excel.SeriesType.RadarMaker || seriesType == FarPoint.Excel.SeriesType.FillRadar) {
            return FarPoint.Excel.PlotAreaType.RadarPlotArea;
        }
        return FarPoint.Excel.PlotAreaType.PiePlotArea;
    }
    /// <summary>
    /// Fills in a default plot size and position, as fractions of the chart area, for whichever of
    /// plotSize and plotLocation is empty; a value that is not empty is kept. The base is 0.85 ×
    /// 0.85 at (0.1, 0.05).
    /// </summary>
    private static void GetDefaultPlotBounds(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Chart chart, ref System.Drawing.SizeF plotSize, ref System.Drawing.PointF plotLocation) {
        bool showLegend = true;
        bool showTitle = true;
        // An absent legend, or one drawn over the plot (overlay true), takes no room from the plot
        // area; the title is handled the same way below.
        if (chart.legend != null) {
            if (chart.legend.overlay != null && chart.legend.overlay.val) {
                showLegend = false;
            }
        } else {
            showLegend = false;
        }
        if (chart.title != null) {
            if (chart.title.overlay != null && chart.title.overlay.val) {
                showTitle = false;
            }
        } else {
            showTitle = false;
        }
        // A top or bottom legend takes 0.1 of the height, a left or right one 0.1 of the width,
        // and top-right takes both. Any other position, or no legendPos, takes 0.1 of the width,
        // and a title takes 0.1 of the height. For example, a right legend plus a title gives 0.75
        // × 0.75.
        if (plotSize.IsEmpty) {
            float width = 0.85f;
            float height = 0.85f;
            if (showLegend) {
                if (chart.legend.legendPos != null) {
                    if (chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.t || chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.b) {
                        height -= 0.1f;
                    } else {
                        if (chart.legend.legendPos != null) {
                            if (chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.l || chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.r) {
                                width -= 0.1f;
                            } else {
                                if (chart.legend.legendPos != null && chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.tr) {
                                    height -= 0.1f;
                                    width -= 0.1f;
                                } else {
                                    width -= 0.1f;
                                }
                            }
                        }
                    }
                } else {
                    width -= 0.1f;
                }
            }
            if (showTitle) {
                height -= 0.1f;
            }
            plotSize = new System.Drawing.SizeF(width, height);
        }
        // A top or top-right legend and a title each push the plot down by 0.1, and a left legend
        // pushes it right by 0.15. For example, a top legend plus a title gives (0.1, 0.25).
        if (plotLocation.IsEmpty) {
            float x = 0.1f;
            float y = 0.05f;
            if (showLegend) {
                if (chart.legend.legendPos != null) {
                    if (chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.t || chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.tr) {
                        y += 0.1f;
                    }
                }
                if (chart.legend.legendPos != null && chart.legend.legendPos.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_LegendPos.l) {
                    x += 0.15f;
                }
            }
            if (showTitle) {
                y += 0.1f;
            }
            plotLocation = new System.Drawing.PointF(x, y);
        }
    }
    /// <summary>
    /// Moves a leading pie entry to the end when other types follow, so the other plot areas come
    /// first; a lone pie entry stays where it is.
    /// </summary>
    private static void MovePieToEnd(System.Collections.Generic.List<FarPoint.Excel.PlotAreaType> plotAreaTypes) {
        if (plotAreaTypes != null) {
            if (plotAreaTypes.Count > 1 && plotAreaTypes[0] == FarPoint.Excel.PlotAreaType.PiePlotArea) {
                plotAreaTypes.RemoveAt(0);
                plotAreaTypes.Add(FarPoint.Excel.PlotAreaType.PiePlotArea);
            }
        }
    }
    /// <summary>
    /// Sends the plot area's border, shadow and fill to the reader. Nothing is written when
    /// shapeProperties is null or produces no pattern.
    /// </summary>
    private static void SetPlotAreaFormat(FarPoint.Excel.IExcelChartReader reader, short sheet, 
        int chartIndex, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, 
        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties shapeProperties) {
        if (shapeProperties != null) {
            FarPoint.Excel.Pattern pattern;
            ReadPattern(shapeProperties, styleSheet, out pattern);
            if (pattern != null) {
                reader.ExcelSetPlotAreaBorder(sheet, chartIndex, pattern.Border, pattern.ShowShadow);
                // A missing fill is set to white on the pattern itself before the fill is sent.
                if (pattern.Fill == null) {
                    pattern.Fill = new FarPoint.Excel.FillInfo(System.Drawing.Color.White);
                }
                reader.ExcelSetPlotAreaArea(sheet, chartIndex, pattern.Fill);
            }
        }
    }
    /// <summary>
    /// Reads the series of every chart group in items, in order, while collecting axis IDs only
    /// from groups whose plot area matches plotAreaType. The isColumn output is the direction of
    /// the first bar group (true if there is none), while is3D and seriesType come from the last
    /// group read. It can also set the shared DefaultChartTitle and DefaultChartTitleFormula.
    /// </summary>
    private static void ReadPlotAreaSeries(FarPoint.Excel.IExcelChartReader reader, object[] items, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, short sheet, int chartIndex, System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> categoryAxes, System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> valueAxes, FarPoint.Excel.PlotAreaType plotAreaType, out bool isColumn, out bool is3D, out FarPoint.Excel.SeriesType seriesType, out System.Collections.Generic.List<FarPoint.Excel.SeriesCache> seriesList) {
        seriesList = new System.Collections.Generic.List<FarPoint.Excel.SeriesCache>();
        isColumn = true;
        is3D = false;
        seriesType = FarPoint.Excel.SeriesType.None;
        // The same lists are passed for every matching group, and CollectAxisIds stores these list
        // objects in the dictionaries, so each dictionary entry accumulates the IDs of all
        // matching groups.
        System.Collections.Generic.List<uint> yCategoryIds = new System.Collections.Generic.List<uint>();
        System.Collections.Generic.List<uint> yValueIds = new System.Collections.Generic.List<uint>();
        System.Collections.Generic.List<uint> xyCategoryIds = new System.Collections.Generic.List<uint>();
        System.Collections.Generic.List<uint> xyValueIds = new System.Collections.Generic.List<uint>();
        System.Collections.Generic.List<uint> radarCategoryIds = new System.Collections.Generic.List<uint>();
        System.Collections.Generic.List<uint> radarValueIds = new System.Collections.Generic.List<uint>();
        int seriesIndex = 0;
        short typeIndex = 0;
        bool allPie = true;
        bool barIsColumn = true;
        bool barFound = false;
        object[] itemArray = items;
        int i = 0;
        while (i < itemArray.Length) {
            object item = itemArray[i];
            FarPoint.Excel.PlotAreaType itemPlotAreaType = GetPlotAreaType(item);
            // Y and XYZ types share one pair of ID lists, while XY and radar each have their own.
            if (plotAreaType == FarPoint.Excel.PlotAreaType.YPlotArea || 
                plotAreaType == FarPoint.Excel.PlotAreaType.XYZPlotArea) {
                if (itemPlotAreaType == plotAreaType) {
                    CollectAxisIds(item, plotAreaType, categoryAxes, valueAxes, yCategoryIds, yValueIds);
                }
            } else {
                if (plotAreaType == FarPoint.Excel.PlotAreaType.XYPlotArea && itemPlotAreaType == plotAreaType) {
                    CollectAxisIds(item, plotAreaType, categoryAxes, valueAxes, xyCategoryIds, xyValueIds);
                } else {
                    if (plotAreaType == FarPoint.Excel.PlotAreaType.RadarPlotArea && itemPlotAreaType == plotAreaType) {
                        CollectAxisIds(item, plotAreaType, categoryAxes, valueAxes, radarCategoryIds, radarValueIds);
                    }
                }
            }
            System.Collections.Generic.List<FarPoint.Excel.SeriesCache> itemSeries;
            // Series are read for every group, whatever its plot area, so seriesList ends up
            // holding all series of the chart.
            ReadChartSeries(reader as FarPoint.Excel.IExcelChart, item, styleSheet, seriesIndex, out itemSeries, out isColumn, out is3D, out seriesType);
            // allPie stays true only if every group reports Pie; a group whose reader sets no type
            // (None) also clears it.
            if (seriesType != FarPoint.Excel.SeriesType.Pie) {
                allPie = false;
            }
            if (itemSeries != null && itemSeries.Count > 0) {
                // Series numbering runs on across groups, and only the first series of each group
                // gets the group's position. For example, with groups of 2 and 3 series, the
                // second group starts at index 2, seriesList[0] gets 0 and seriesList[2] gets 1.
                itemSeries[0].SeriesTypeIndex = typeIndex;
                seriesList.AddRange(itemSeries.ToArray());
                seriesIndex += itemSeries.Count;
            }
            // Only the first bar group sets the column direction; later bar groups don't change
            // it.
            if (seriesType == FarPoint.Excel.SeriesType.Bar && !barFound) {
                barIsColumn = isColumn;
                barFound = true;
            }
            typeIndex++;
            i++;
        }
        isColumn = barIsColumn;
        // The first series' name becomes the default chart title when there is exactly one series
        // or all groups are pie charts, and only if that name is given in the file.
        if (seriesList != null && seriesList.Count > 0 && (seriesList.Count == 1 || allPie) && seriesList[0].SeriesNameSpecified) {
            DefaultChartTitle = seriesList[0].SeriesName;
            DefaultChartTitleFormula = seriesList[0].SeriesNameFormula;
        }
    }
    /// <summary>
    /// Lists distinct plot area types in the order their groups appear, leaving out EmptyPlotArea.
    /// It returns null when plotArea or its Items is null, and an empty list when no group maps to
    /// a type.
    /// </summary>
    private static System.Collections.Generic.List<FarPoint.Excel.PlotAreaType> GetPlotAreaTypes(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PlotArea plotArea) {
        System.Collections.Generic.List<FarPoint.Excel.PlotAreaType> plotAreaTypes = null;
        if (plotArea != null && plotArea.Items != null) {
            plotAreaTypes = new System.Collections.Generic.List<FarPoint.Excel.PlotAreaType>();
            object[] items = plotArea.Items;
            int i = 0;
            while (i < items.Length) {
                object item = items[i];
                AddPlotAreaType(plotAreaTypes, item);
                i++;
            }
        }
        return plotAreaTypes;
    }
    private static void AddPlotAreaType(System.Collections.Generic.List<FarPoint.Excel.PlotAreaType> plotAreaTypes, object item) {
        FarPoint.Excel.PlotAreaType plotAreaType = GetPlotAreaType(item);
        // Contains keeps the list free of duplicates; for example, groups bar, bar, pie give
        // [YPlotArea, PiePlotArea].
        if (!plotAreaTypes.Contains(plotAreaType) && plotAreaType != FarPoint.Excel.PlotAreaType.EmptyPlotArea) {
            plotAreaTypes.Add(plotAreaType);
        }
    }
    /// <summary>
    /// Classifies a chart group element: pie and 3D pie give PiePlotArea, doughnut gives
    /// DoughnutPlotArea, radar gives RadarPlotArea, and bubble and scatter give XYPlotArea. 3D
    /// surface, surface, of-pie and null give EmptyPlotArea.
    /// </summary>
    private static FarPoint.Excel.PlotAreaType GetPlotAreaType(object item) {
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PieChart || 
            item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Pie3DChart) {
            return FarPoint.Excel.PlotAreaType.PiePlotArea;
        }
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DoughnutChart) {
            return FarPoint.Excel.PlotAreaType.DoughnutPlotArea;
        }
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart) {
            return FarPoint.Excel.PlotAreaType.RadarPlotArea;
        }
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart || item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart) {
            return FarPoint.Excel.PlotAreaType.XYPlotArea;
        }
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart) {
            return FarPoint.Excel.PlotAreaType.EmptyPlotArea;
        }
        // This catch-all sends every remaining object, such as bar, line, area and stock groups,
        // to YPlotArea, so it must stay after the specific tests above.
        if (!(item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart) && !(item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfPieChart) && item != null) {
            return FarPoint.Excel.PlotAreaType.YPlotArea;
        }
        
        return FarPoint.Excel.PlotAreaType.EmptyPlotArea;
    }
    /// <summary>
    /// For a chart group that carries axis IDs, splits them into categoryIds (the first ID) and
    /// valueIds (the second) and stores those lists under plotAreaType. Pie, 3D pie, doughnut and
    /// of-pie groups have no branch and change nothing.
    /// </summary>
    private static void CollectAxisIds(object item, FarPoint.Excel.PlotAreaType plotAreaType, System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> categoryAxes, System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> valueAxes, System.Collections.Generic.List<uint> categoryIds, System.Collections.Generic.List<uint> valueIds) {
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart) {
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart barChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart;
            SplitAxisIds(barChart.axId, categoryIds, valueIds);
            // SetAxisIds stores the list objects themselves, so IDs added by later groups appear
            // in the dictionary without another call.
            SetAxisIds(plotAreaType, categoryIds, categoryAxes);
            SetAxisIds(plotAreaType, valueIds, valueAxes);
        } else {
            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart) {
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart bar3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart;
                SplitAxisIds(bar3DChart.axId, categoryIds, valueIds);
                SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                SetAxisIds(plotAreaType, valueIds, valueAxes);
            } else {
                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart) {
                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart lineChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart;
                    SplitAxisIds(lineChart.axId, categoryIds, valueIds);
                    SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                    SetAxisIds(plotAreaType, valueIds, valueAxes);
                } else {
                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart) {
                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart line3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart;
                        SplitAxisIds(line3DChart.axId, categoryIds, valueIds);
                        SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                        SetAxisIds(plotAreaType, valueIds, valueAxes);
                    } else {
                        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart) {
                            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart areaChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart;
                            SplitAxisIds(areaChart.axId, categoryIds, valueIds);
                            SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                            SetAxisIds(plotAreaType, valueIds, valueAxes);
                        } else {
                            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart) {
                                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart area3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart;
                                SplitAxisIds(area3DChart.axId, categoryIds, valueIds);
                                SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                SetAxisIds(plotAreaType, valueIds, valueAxes);
                            } else {
                                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart) {
                                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart scatterChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart;
                                    SplitAxisIds(scatterChart.axId, categoryIds, valueIds);
                                    SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                    SetAxisIds(plotAreaType, valueIds, valueAxes);
                                } else {
                                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart) {
                                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart stockChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart;
                                        SplitAxisIds(stockChart.axId, categoryIds, valueIds);
                                        SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                        SetAxisIds(plotAreaType, valueIds, valueAxes);
                                    } else {
                                        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart) {
                                            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart surfaceChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart;
                                            SplitAxisIds(surfaceChart.axId, categoryIds, valueIds);
                                            SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                            SetAxisIds(plotAreaType, valueIds, valueAxes);
                                        } else {
                                            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart) {
                                                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart surface3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart;
                                                SplitAxisIds(surface3DChart.axId, categoryIds, valueIds);
                                                SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                                SetAxisIds(plotAreaType, valueIds, valueAxes);
                                            } else {
                                                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart) {
                                                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart bubbleChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart;
                                                    SplitAxisIds(bubbleChart.axId, categoryIds, valueIds);
                                                    SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                                    SetAxisIds(plotAreaType, valueIds, valueAxes);
                                                } else {
                                                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart) {
                                                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart radarChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart;
                                                        SplitAxisIds(radarChart.axId, categoryIds, valueIds);
                                                        SetAxisIds(plotAreaType, categoryIds, categoryAxes);
                                                        SetAxisIds(plotAreaType, valueIds, valueAxes);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sends a chart group element to its type-specific reader, which fills seriesList with series
    /// numbered from startIndex. seriesType is set only for bar groups that have a barDir (Bar) and
    /// for pie groups (Pie); all others leave it None. is3D is true for 3D bar, line, pie and area
    /// groups, for both surface kinds, and for bubble groups with bubble3D set. An unknown element
    /// leaves seriesList null.
    /// </summary>
    private static void ReadChartSeries(FarPoint.Excel.IExcelChart chart, object item, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, int startIndex, out System.Collections.Generic.List<FarPoint.Excel.SeriesCache> seriesList, out bool isColumn, out bool is3D, out FarPoint.Excel.SeriesType seriesType) {
        isColumn = true;
        is3D = false;
        seriesType = FarPoint.Excel.SeriesType.None;
        seriesList = null;
        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart) {
            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart barChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart;
            if (barChart.barDir != null) {
                // isColumn is true only for barDir col; the bar direction gives false.
                isColumn = barChart.barDir.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_BarDir.col;
                seriesType = FarPoint.Excel.SeriesType.Bar;
            }
            ReadBarChart(chart, barChart, styleSheet, startIndex, out seriesList);
        } else {
            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart) {
                is3D = true;
                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart bar3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart;
                if (bar3DChart.barDir != null) {
                    isColumn = bar3DChart.barDir.val == FarPoint.Excel.EntityClassLibrary.DrawingML.ST_BarDir.col;
                    seriesType = FarPoint.Excel.SeriesType.Bar;
                }
                ReadBarChart(chart, bar3DChart, styleSheet, startIndex, out seriesList);
                
            } else {
                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart) {
                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart lineChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_LineChart;
                    ReadLineChart(chart, lineChart, styleSheet, startIndex, out seriesList);
                    
                } else {
                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart) {
                        is3D = true;
                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart line3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Line3DChart;
                        ReadLine3DChart(chart, line3DChart, styleSheet, startIndex, out seriesList);
                    } else {
                        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PieChart) {
                            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PieChart pieChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_PieChart;
                            seriesType = FarPoint.Excel.SeriesType.Pie;
                            ReadPieChart(chart, pieChart, styleSheet, startIndex, out seriesList);
                        } else {
                            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Pie3DChart) {
                                is3D = true;
                                seriesType = FarPoint.Excel.SeriesType.Pie;
                                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Pie3DChart pie3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Pie3DChart;
                                ReadPie3DChart(chart, pie3DChart, styleSheet, startIndex, out seriesList);
                            } else {
                                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfPieChart) {
                                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfPieChart ofPieChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfPieChart;
                                    ReadOfPieChart(chart, ofPieChart, styleSheet, startIndex, out seriesList);
                                } else {
                                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart) {
                                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart areaChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AreaChart;
                                        ReadAreaChart(chart, areaChart, styleSheet, startIndex, out seriesList);
                                    } else {
                                        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart) {
                                            is3D = true;
                                            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart area3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Area3DChart;
                                            ReadArea3DChart(chart, area3DChart, styleSheet, startIndex, out seriesList);
                                        } else {
                                            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart) {
                                                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart scatterChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ScatterChart;
                                                ReadScatterChart(chart, scatterChart, styleSheet, startIndex, out seriesList);
                                            } else {
                                                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart) {
                                                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart stockChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StockChart;
                                                    ReadStockChart(chart, stockChart, styleSheet, startIndex, out seriesList);
                                                } else {
                                                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart) {
                                                        is3D = true;
                                                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart surfaceChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SurfaceChart;
                                                        ReadSurfaceChart(surfaceChart, styleSheet, startIndex, out seriesList);
                                                    } else {
                                                        if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart) {
                                                            is3D = true;
                                                            FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart surface3DChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Surface3DChart;
                                                            ReadSurface3DChart(surface3DChart, styleSheet, startIndex, out seriesList);
                                                        } else {
                                                            if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DoughnutChart) {
                                                                FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DoughnutChart doughnutChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DoughnutChart;
                                                                ReadDoughnutChart(chart, doughnutChart, styleSheet, startIndex, out seriesList);
                                                            } else {
                                                                if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart) {
                                                                    FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart bubbleChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BubbleChart;
                                                                    // A bubble group is 3D only when bubble3D is present
                                                                    // and true.
                                                                    is3D = bubbleChart.bubble3D != null ? bubbleChart.bubble3D.val : false;
                                                                    ReadBubbleChart(chart, bubbleChart, styleSheet, startIndex, out seriesList);
                                                                } else {
                                                                    if (item is FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart) {
                                                                        FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart radarChart = item as FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart;
                                                                        ReadRadarChart(chart, radarChart, styleSheet, startIndex, out seriesList);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }   
    }
    /// <summary>
    /// Adds or replaces the entry for plotAreaType with the given list object, not a copy.
    /// </summary>
    private static void SetAxisIds(FarPoint.Excel.PlotAreaType plotAreaType, System.Collections.Generic.List<uint> axisIds, System.Collections.Generic.Dictionary<FarPoint.Excel.PlotAreaType, System.Collections.Generic.List<uint>> axes) {
        if (axes.ContainsKey(plotAreaType)) {
            axes[plotAreaType] = axisIds;
        } else {
            axes.Add(plotAreaType, axisIds);
        }
    }
    /// <summary>
    /// Reads a 2D bar group: series type and grouping flag from grouping, gap width and overlap as
    /// fractions, and the axis IDs. It then passes the series to ReadBarSeries with a box shape and
    /// a fixed gap depth of 1.5.
    /// </summary>
    private static void ReadBarChart(FarPoint.Excel.IExcelChart chart, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_BarChart barChart, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, int startIndex, out System.Collections.Generic.List<FarPoint.Excel.SeriesCache> seriesList) {
        seriesList = null;
        if (barChart != null) {
            bool varyColors = barChart.varyColors != null ? barChart.varyColors.val : false;
            bool groupingFlag;
            FarPoint.Excel.SeriesType seriesType = GetBarSeriesType(barChart.grouping, out groupingFlag);
            // gapWidth is a percentage, so 150 becomes 1.5, which is also the value used when the
            // element is absent.
            float gapWidth = barChart.gapWidth != null ? barChart.gapWidth.val / 100f : 1.5f;
            float overlapValue;
            // overlap is also a percentage, so 50 becomes 0.5; absent means 0.
            if (barChart.overlap != null) {
                overlapValue = barChart.overlap.val / 100f;
            } else {
                overlapValue = 0f;
            }
            float overlap = overlapValue;
            // Axis IDs go to the series reader as ints, in file order.
            System.Collections.Generic.List<int> axisIds = ToIntList(barChart.axId);
            ReadBarSeries(chart, barChart.ser, styleSheet, startIndex, seriesType, FarPoint.Excel.BarShape.Box, groupingFlag, varyColors, gapWidth, 1.5f, overlap, axisIds, out seriesList);
        }
    }
    /// <summary>
    /// Reads a 3D bar group like the 2D overload, but takes gap depth and shape from the file and
    /// fixes overlap at 0. It does nothing when the group has no ser array, leaving seriesList
    /// null.
    /// </summary>
    private static void ReadBarChart(FarPoint.Excel.IExcelChart chart, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Bar3DChart barChart, FarPoint.Excel.EntityClassLibrary.DrawingML.CT_OfficeStyleSheet styleSheet, int startIndex, out System.Collections.Generic.List<FarPoint.Excel.SeriesCache> seriesList) {
        seriesList = null;
        if (barChart.ser != null) {
            bool varyColors = barChart.varyColors != null ? barChart.varyColors.val : false;
            bool groupingFlag;
            FarPoint.Excel.SeriesType seriesType = GetBarSeriesType(barChart.grouping, out groupingFlag);
            // gapDepth and gapWidth are percentages that each default to 1.5; for example,
            // gapDepth 200 becomes 2.
            float gapDepth = barChart.gapDepth != null ? barChart.gapDepth.val / 100f : 1.5f;
            float gapWidthValue;
            if (barChart.gapWidth != null) {
                gapWidthValue = barChart.gapWidth.val / 100f;
            } else {
                gapWidthValue = 1.5f;
            }
            float gapWidth = gapWidthValue;
            System.Collections.Generic.List<int> axisIds = ToIntList(barChart.axId);
            FarPoint.Excel.BarShape barShape = GetBarShape(barChart.shape);
            ReadBarSeries(chart, barChart.ser, styleSheet, startIndex, seriesType, barShape, groupingFlag, varyColors, gapWidth, gapDepth, 0f, axisIds, out seriesList);
        }
    }
    /// <summary>
    /// Maps the 3D bar shape to a BarShape; a missing shape or an unlisted value gives Box.
    /// </summary>
    private static FarPoint.Excel.BarShape GetBarShape(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Shape shape) {
        if (shape != null) {
            switch (shape.val) {
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.cylinder:
                    return FarPoint.Excel.BarShape.Cylinder;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.cone:
                    return FarPoint.Excel.BarShape.FullCone;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.coneToMax:
                    return FarPoint.Excel.BarShape.PartialCone;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.box:
                    return FarPoint.Excel.BarShape.Box;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.pyramid:
                    return FarPoint.Excel.BarShape.FullPyramid;
                case FarPoint.Excel.EntityClassLibrary.DrawingML.ST_Shape.pyramidToMax:
                    return FarPoint.Excel.BarShape.PartialPyramid;
            }
        }
        return FarPoint.Excel.BarShape.Box;
    }
}
