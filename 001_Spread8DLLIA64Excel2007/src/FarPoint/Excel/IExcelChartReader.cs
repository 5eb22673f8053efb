/*
 * Declares the import-side sink for charts, with one setter per chart element. The elements are
 * position and size, border and fill, title, plot area, 3D view, series, axes, walls, legend and
 * sheet names. Every element is addressed by a short sheet index plus an int chart index, and axis
 * members also take the plot area type, axis type and an axis index. BiffRead points back to the
 * workbook-level reader. The numbered interfaces add overloads with extra parameters.
 * IExcelChartReader2, 3, 4 and 6 form one chain, while IExcelChartReader5 extends the base
 * directly.
 */
using System.Drawing;
using System.Collections.Generic;
using System.IO;

namespace FarPoint.Excel
{
    public interface IExcelChartReader
    {
        /// <summary>
        /// Typed as IExcelBiffRead, whose ExcelChartReader property returns this interface type.
        /// </summary>
        IExcelBiffRead BiffRead { get; }
        /// <summary>
        /// Registers a chart under a chart index that the later calls here use to address it.
        /// </summary>
        bool ExcelAddChart(short sheet, int chartIndex, string chartName, bool visible);
        bool ExcelSetShowHiddenData(short sheet, int chartIndex, short dispBanck, bool showHiddenData);

        /// <summary>
        /// Three overloads give position and size as four double edges in left, right, top, bottom
        /// order, as a shape, or as an id plus an anchor object with a ref Rectangle. The ref
        /// Rectangle lets the implementation write a rectangle back to the caller.
        /// </summary>
        bool ExcelSetChartPosAndSize(short sheet, int chartIndex, double left, double right, double top, double bottom);
        bool ExcelSetChartPosAndSize(short SheetIndex, int ChartIndex, ExcelShape chartShape);
        bool ExcelSetChartPosAndSize(short sheetIndex, int chartIndex, string chartId, object anchor, ref Rectangle rect);

        bool ExcelSetChartBorder(short sheet, int chartIndex, BorderLine border, bool showShadow, bool showRoundCorner);
        bool ExcelSetChartArea(short sheet, int chartIndex, FillInfo fill);
        /// <summary>
        /// The title can arrive as formula text, a BinaryReader, or plain text, together with its
        /// font and colour.
        /// </summary>
        bool ExcelSetChartTitle(short sheet, int chartIndex, string chartTitleFormula, BinaryReader chartTitleReader, string chartTitle, Font font, Color fontColor);
        bool ExcelSetChartTitlePostion(short sheet, int chartIndex, PointF location, SizeF size);
        bool ExcelSetChartTitleBorder(short sheet, int chartIndex, BorderLine border, bool showShade);
        bool ExcelSetChartTitleArea(short sheet, int chartIndex, FillInfo fill);
        bool ExcelSetPlotAreaLayout(short sheet, int chartIndex, PointF location, SizeF size, bool vertical, bool isView3D, PlotAreaType plotAreaType);
        bool ExcelSetPlotAreaBorder(short sheet, int chartIndex, BorderLine border, bool showShadow);
        bool ExcelSetPlotAreaArea(short sheet, int chartIndex, FillInfo fill);
        /// <summary>
        /// isBiff tells the implementation which input format the view and series values came from;
        /// ExcelSetSeires takes the same flag.
        /// </summary>
        bool ExcelSetPlotArea3DView(short sheet, int chartIndex, bool isBiff, View3DInfo view3DInfo);
        bool ExcelSetSeires(short sheet, int chartIndex, bool isBiff, SeriesCache series);
        bool ChangedSeriesTypeInSpreadChart(short sheetIndex, int chartIndex);
        bool ExcelSetAxisTitle(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, string axisTitle, Font font, Color fontColor);
        bool ExcelSetAxisVisible(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool visible);
        bool ExcelSetAxisMajorGridLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, BorderLine border, bool visible);
        bool ExcelSetAxisMinorGridLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, BorderLine border, bool visible);
        bool ExcelSetAxisRuleLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, BorderLine border, bool visible);

        bool ExcelSetAxisTick(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool majorTickVisible, bool minorTickVisible, bool labelVisible);
        /// <summary>
        /// Two ExcelSetAxisScale overloads differ in arity: this one sets orientation and label
        /// unit, and the one below sets automatic or explicit minimum, maximum, minor and major
        /// values.
        /// </summary>
        bool ExcelSetAxisScale(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool reverse, bool tickBetween, bool autoLabelUnit, double labelUnit);

        bool ExcelSetAxisLabelFormat(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool isBiff, int formatId, string formatCode);

        bool ExcelSetAxisScale(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool autoMin, double min, bool autoMax, double max, bool autoMinor, double minor, bool autoMajor, double major);
        bool ExcelSetAxisOffset(short sheetIndex, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, short lableOffset);

        bool ExcelSetYAxisScale(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool logarithmis, double logarithBase, double displayUnits);
        bool ExcelSetAxisLabels(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, Font font, Color fontColor);

        /// <summary>
        /// The three creators share one shape: a chart, an axis id or index, a plot area type and
        /// an AxisLocation.
        /// </summary>
        bool ExcelCreateYAxis(short sheetIndex, int chartIndex, int axisId, PlotAreaType plotAreaType, AxisLocation AxisLocation);
        bool ExcelCreateXAxis(short sheetIndex, int chartIndex, int axisId, PlotAreaType plotAreaType, AxisLocation AxisLocation);
        bool ExcelCreateZAxis(short sheetIndex, int chartIndex, int index, PlotAreaType plotAreaType, AxisLocation AxisLocation);


        /// <summary>
        /// Walls are selected by WallType; ExcelSetDefaultWall takes no border or fill.
        /// </summary>
        bool ExcelSetWallBorder(short sheet, int chartIndex, WallType walltype, BorderLine border);
        bool ExcelSetWallArea(short sheet, int chartIndex, WallType walltype, FillInfo fill);
        bool ExcelSetDefaultWall(short sheet, int chartIndex, WallType walltype);



        /// <summary>
        /// Takes only sheet and chart, so a chart without a legend needs just this call and none of
        /// the legend setters below.
        /// </summary>
        bool ExcelSetNoLegend(short sheet, int chartIndex);
        bool ExcelSetLegendFont(short sheet, int chartIndex, Font font, Color fontColor);
        bool ExcelSetLegendPosition(short sheet, int chartIndex, PointF location, SizeF size, LegendPosition legendPosition, bool vertical);
        bool ExcelSetLegendBorder(short sheet, int chartIndex, BorderLine border, bool showShadow);
        bool ExcelSetLegendArea(short sheet, int chartIndex, FillInfo fill);
        /// <summary>
        /// Receives all sheet names at once, not per chart.
        /// </summary>
        bool ExcelSetSheetNames(List<string> sheetNames);
        /// <summary>
        /// Unlike IExcelBiffRead.Finish, this returns bool.
        /// </summary>
        bool Finish();
        /// <summary>
        /// Records a chart import warning by chart name and indexes, with a flag for combined
        /// charts.
        /// </summary>
        void AddImportChartWaring(bool isCombinedChart, string chartName, int sheetIndex,int chartIndex);
    }

    public interface IExcelChartReader2:IExcelChartReader
    {
        /// <summary>
        /// Adds isDateAxis as a trailing argument to the base label-format call.
        /// </summary>
        bool ExcelSetAxisLabelFormat(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, bool isBiff, int formatId, string formatCode, bool isDateAxis);
        /// <summary>
        /// The axis creators gain a cross value; the X-axis one also takes isDateAxis and isAuto.
        /// </summary>
        bool ExcelCreateYAxis(short sheetIndex, int chartIndex, int axisId, PlotAreaType plotAreaType, AxisLocation AxisLocation, double crossValue);
        bool ExcelCreateXAxis(short sheetIndex, int chartIndex, int axisId, PlotAreaType plotAreaType, AxisLocation AxisLocation, double crossvalue, bool isDateAxis, bool isAuto);
        /// <summary>
        /// The title and label setters gain a TextVerticalType direction and an integer rotation
        /// angle.
        /// </summary>
        bool ExcelSetChartTitle(short sheet, int chartIndex, string chartTitleFormula, BinaryReader chartTitleReader, string chartTitle, Font font, Color fontColor, TextVerticalType textDirection, int textRotationAngle);
        bool ExcelSetAxisTitle(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, string axisTitle, Font font, Color fontColor, TextVerticalType textDirection, int textRotationAngle);
        bool ExcelSetAxisLabels(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, Font font, Color fontColor, TextVerticalType textDirection, int textRotationAngle);
    }

    public interface IExcelChartReader3 : IExcelChartReader2
    {
        /// <summary>
        /// Gives position as int edges plus double offsets, matching the shape of
        /// IExcelLossless2.GetDefaultPositonAndSizeOfChart.
        /// </summary>
        bool ExcelSetChartPosAndSize(short sheet, int chartIndex, int left, int right, int top, int bottom, double leftOffset, double rightOffset, double topOffset, double bottomOffset);
    }

    public interface IExcelChartReader4 : IExcelChartReader3
    {
        /// <summary>
        /// Adds an isChartSheet flag to the anchor-based overload, which keeps its ref Rectangle.
        /// </summary>
        bool ExcelSetChartPosAndSize(short sheetIndex, int chartIndex, string chartId, object anchor, ref Rectangle rect, bool isChartSheet);
    }

    public interface IExcelChartReader5 : IExcelChartReader
    {
        /// <summary>
        /// Extends the base directly, so it does not require the text-direction members of
        /// IExcelChartReader2.
        /// </summary>
        bool ExcelSetAxisTitle(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, string axisTitle, Font font, Color fontColor, float left, float top, bool isXML);
    }

    public interface IExcelChartReader6 : IExcelChartReader4
    {
        /// <summary>
        /// Combines the direction and rotation of IExcelChartReader2 with the left, top and isXML
        /// position of IExcelChartReader5, plus isDefaultPosition, in one overload.
        /// </summary>
        bool ExcelSetAxisTitle(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, string axisTitle, Font font, Color fontColor, TextVerticalType textDirection, int textRotationAngle, float left, float top, bool isXML, bool isDefaultPosition);
    }
}
