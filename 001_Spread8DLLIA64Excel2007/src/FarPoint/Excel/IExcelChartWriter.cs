/*
 * Declares the export-side source that a writer queries for chart data, mirroring
 * IExcelChartReader with getters. Charts are found by sheet and index, and ExcelGetChartCount and
 * ExcelGetChartIndex let a caller enumerate them or look one up by name. Results come back through
 * out parameters, which the implementation must assign on every return, and series come back
 * through two caller-supplied lists. BiffWrite links back to the workbook-level source.
 * IExcelChartWriter2 and IExcelChartWriter3 each extend the base directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ExcelV = FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel
{
    /// <summary>
    /// CLSCompliant(false) exempts the interface from Common Language Specification checks; the
    /// anchor getter below carries the same attribute on its own.
    /// </summary>
    [CLSCompliant(false)]
    public interface IExcelChartWriter
    {
        IExcelBiffWrite BiffWrite { get; }
        /// <summary>
        /// Returns a short count; with ExcelGetChartIndex, a caller can walk chart indexes or look
        /// one up by name.
        /// </summary>
        short ExcelGetChartCount(short sheet);
        short ExcelGetChartIndex(short sheet, string chartName);
        bool ExcelGetChartInfo(short sheet, int chartIndex, out bool is3D);
        bool ExcelGetShowHiddenData(short sheetIndex, int chartIndex, out bool showHiddenData, out short dispBlanksAs);

        bool ExcelGetChartSize(short sheet, int chartIndex, out PointF location, out SizeF chartSize);
        bool ExcelGetChartBorder(short sheet, int chartIndex, out BorderLine border, out bool showShadow, out bool showRoundCorner);
        bool ExcelGetChartArea(short sheet, int chartIndex, out FillInfo fill);
        /// <summary>
        /// The DrawingML anchor type is spelled out in full here even though the file defines the
        /// ExcelV alias for that namespace.
        /// </summary>
        [CLSCompliant(false)]
        bool ExcelGetChartAnchor(short sheetIndex, int chartIndex, out string chartName, out FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TwoCellAnchor twoCellAnchorList);

        /// <summary>
        /// This overload has no out parameters, so its bool result is its only output.
        /// </summary>
        bool ExcelGetChartTitle(short sheetIndex, int chartIndex);
        /// <summary>
        /// Both outs must be assigned on every return, so one of the two title forms may hold only
        /// a placeholder the implementation chose.
        /// </summary>
        bool ExcelGetChartTitleFormula(short sheet, int chartIndex, bool isBiff, out string chartTitleFormula, out BinaryReader chartTitleReader);
        bool ExcelGetChartTitle(short sheet, int chartIndex, out string chartTitle, out Font font, out Color fontColor);
        bool ExcelGetChartTitlePos(short sheet, int chartIndex, out PointF location, out SizeF size);
        bool ExcelGetChartTitleBorder(short sheet, int chartIndex, out BorderLine border, out bool showShade);
        bool ExcelGetChartTitleArea(short sheet, int chartIndex, out FillInfo fill);
        bool ExcelGetPlotAreaSize(short sheet, int chartIndex, out PointF location, out SizeF size);
        bool ExcelGetPlotArea3DView(short sheet, int chartIndex, bool isBiff, out View3DInfo view3DInfo);
        bool ExcelGetPlotAreaBorder(short sheet, int chartIndex, out BorderLine border, out bool showShade);
        bool ExcelGetPlotAreaArea(short sheet, int chartIndex, out FillInfo fill);
        /// <summary>
        /// Series are split into caller-owned primary and secondary lists that the implementation
        /// fills.
        /// </summary>
        bool ExcelGetSeries(short sheet, int chartIndex, bool isBiff, List<SeriesCache> seriesListOnPrimary, List<SeriesCache> seriesListOnSecond);
        /// <summary>
        /// The list is an out parameter, so the implementation creates it rather than filling one
        /// the caller passed.
        /// </summary>
        bool ExcelGetPlotAreaTypes(short sheet, int chartIndex, out List<PlotAreaType> list);

        bool ExcelGetAxisVisible(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out bool visible);
        bool ExcelGetAxisLabel(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out Font font, out Color fontColor);
        bool ExcelGetAxisLabelFormat(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int axisId, bool isBiff, out int formatId, out string formatCode);
        bool ExcelGetAxisLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out BorderLine border, out bool visible);
        bool ExcelGetAxisMajorGridLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out BorderLine border, out bool visible);
        bool ExcelGetAxisMinorGridLine(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out BorderLine border, out bool visible);
        bool ExcelGetAxisTick(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out bool majorTickVisible, out bool minorTickVisible, out bool lableVisible);
        bool ExcelGetAxisTitle(short sheet, int chartIndex, AxisType axisType, int index, out string axisTitle, out Font font, out Color fontColor, out bool visible);
        bool ExcelGetShowSecondAxis(short sheet, int chartIndex, out bool showSecondAxis);

        /// <summary>
        /// Unlike the reader's setters, index comes before plotAreaType and axisType here, so
        /// argument order differs between the matching set and get calls.
        /// </summary>
        bool ExcelGetAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, AxisType axisType, out bool reverse, out bool tickBetween, out  AxisLocation axisPos);
        bool ExcelGetAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, AxisType axisType, out bool autoMin, out double min, out bool autoMax, out double max, out bool autoMinor, out double minor, out bool autoMajor, out double major, out bool autoLabelUnit, out double labelUnit);
        /// <summary>
        /// Uses axisId where the neighbouring getters name the same position index.
        /// </summary>
        bool ExcelGetAxisOffset(short sheetIndex, int chartIndex, int axisId, PlotAreaType plotAreaType, AxisType axisType, out short labelOffset);
        /// <summary>
        /// Returns scale limits for a value axis without an AxisType; the next overload, with
        /// AxisType, returns log base, display units, reversal and position instead.
        /// </summary>
        bool ExcelGetYAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, out bool autoMin, out double min, out bool autoMax, out double max, out bool autoMinor, out double minor, out bool autoMajor, out double major, out bool autoLabelUnit, out double labelUnit);
        bool ExcelGetYAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, AxisType axisType, out double logarithmicBase, out bool logarithmis, out double displayUinits, out bool reverse, out AxisLocation axisPos);


        bool ExcelGetWallBorder(short sheet, int chartIndex, WallType walltype, out BorderLine border);
        bool ExcelGetWallArea(short sheet, int chartIndex, WallType walltype, out FillInfo fill);


        /// <summary>
        /// As with ExcelGetChartTitle(short, int), the bool is the only result.
        /// </summary>
        bool ExcelGetLegend(short sheet, int chartIndex);
        bool ExcelGetLegendFont(short sheet, int chartIndex, out Font font, out Color fontColor);
        bool ExcelGetLegendPosition(short sheet, int chartIndex, out PointF location, out SizeF size);
        /// <summary>
        /// Returns an integer Size, where ExcelGetLegendPosition returns a SizeF.
        /// </summary>
        bool ExcelGetLegendSizeInPoint(short SheetIndex, int ChartIndex, out Size size);
        bool ExcelGetLegendBorder(short sheet, int chartIndex, out BorderLine border, out bool showShadow);
        bool ExcelGetLegendArea(short sheet, int chartIndex, out FillInfo fill);
    }

    [CLSCompliant(false)]
    public interface IExcelChartWriter2 : IExcelChartWriter
    {
        /// <summary>
        /// isDateAxis is an input placed after the outs, not an out parameter.
        /// </summary>
        bool ExcelGetAxisLabelFormat(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int axisId, bool isBiff, out int formatId, out string formatCode, bool isDateAxis);
        /// <summary>
        /// Fills the caller's two lists with series number format ids and format strings.
        /// </summary>
        void ExcelGetSeriesExcelLableFormat(short sheet, int chartIndex, List<int> numberFormatIDs, List<string> numberFormats);
        /// <summary>
        /// Reports whether the category axis is a date axis and whether that choice is automatic.
        /// </summary>
        bool ExcelCheckCatAxisType(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out bool isDateAxis, out bool isAuto);
        /// <summary>
        /// Extends the base scale getters with a cross value; the Y-axis version also reports
        /// fbetween.
        /// </summary>
        bool ExcelGetAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, AxisType axisType, out bool reverse, out bool tickBetween, out AxisLocation axisPos, out double crossValue);
        bool ExcelGetYAxisScale(short sheet, int chartIndex, int index, PlotAreaType plotAreaType, AxisType axisType, out double logarithmicBase, out bool logarithmis, out double displayUinits, out bool reverse, out AxisLocation axisPos, out double crossValue, out bool fbetween);
        /// <summary>
        /// Title, axis title and label getters gain a text direction and a rotation angle.
        /// </summary>
        bool ExcelGetChartTitle(short sheet, int chartIndex, out string chartTitle, out Font font, out Color fontColor, out TextVerticalType textDirection, out int textRotationAngle);
        bool ExcelGetAxisTitle(short sheet, int chartIndex, AxisType axisType, int index, out string axisTitle, out Font font, out Color fontColor, out bool visible, out TextVerticalType textDirection, out int textRotationAngle);
        bool ExcelGetAxisLabel(short sheet, int chartIndex, PlotAreaType plotAreaType, AxisType axisType, int index, out Font font, out Color fontColor, out TextVerticalType textDirection, out int textRotationAngle);
    }

    /// <summary>
    /// Extends IExcelChartWriter rather than IExcelChartWriter2, so an implementation need not
    /// provide the second interface's members.
    /// </summary>
    [CLSCompliant(false)]
    public interface IExcelChartWriter3 : IExcelChartWriter
    {
        /// <summary>
        /// isXML is an input that follows the out parameters, including left and top.
        /// </summary>
        bool ExcelGetAxisTitle(short sheet, int chartIndex, AxisType axisType, int index, out string axisTitle, out Font font, out Color fontColor, out bool visible, out float left, out float top, bool isXML);
    }
}
