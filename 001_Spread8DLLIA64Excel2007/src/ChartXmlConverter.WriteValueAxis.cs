/*
 * Reads axis settings for a chart from an IExcelChartWriter into axis info objects and turns them
 * into DrawingML chart axis elements: a value axis (CT_ValAx) and a series axis (CT_SerAx). The
 * Get* methods query the writer through the base interface and switch to the richer
 * IExcelChartWriter2 or IExcelChartWriter3 overloads when the writer implements them. They fill
 * ValueAxisInfo, CategoryAxisInfo, CellStyleInfo and BorderInfo, and return null for pie plot
 * areas. The Create* and Apply* methods then map those objects onto the XML element classes. Axis
 * styling reuses CellStyleInfo slots: the left border holds the axis line, the top and bottom
 * borders hold the major and minor gridlines, and the text indent holds the label rotation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

internal partial class ChartXmlConverter
{
    /// <summary>
    /// Builds a text body with one empty paragraph that carries only default and end-of-paragraph
    /// run properties. Its body properties hold the rotation and the vertical text type.
    /// </summary>
    private static CT_TextBody CreateRotatedTextBody(TextVerticalType verticalType, int rotation)
    {
        CT_TextBody ct_TextBody = new CT_TextBody();
        ct_TextBody.bodyPr = new CT_TextBodyProperties();
        // Scales the rotation by the helper's angle multiple into the unit DrawingML uses for rot.
        ct_TextBody.bodyPr.rot = rotation * ExcelXMLHelpers.EXCEL_ANGLE_MULTIPLE;
        ct_TextBody.bodyPr.vert = ExcelXMLHelpers.ConvertTextVerticalTypeToST_TextVerticalType(verticalType);
        // Runs last, so the helper receives bodyPr with both rot and vert already assigned.
        ExcelXMLHelpers.ConvertST_TextVerticalTypeToRot(ct_TextBody.bodyPr);
        ct_TextBody.lstStyle = new CT_TextListStyle();
        ct_TextBody.p = new CT_TextParagraph[]
        {
            new CT_TextParagraph()
        };
        ct_TextBody.p[0].endParaRPr = new CT_TextCharacterProperties();
        ct_TextBody.p[0].pPr = new CT_TextParagraphProperties();
        ct_TextBody.p[0].pPr.defRPr = new CT_TextCharacterProperties();
        return ct_TextBody;
    }

    /// <summary>
    /// Emits only the first ValueAxisInfo key met while enumerating the dictionary. Keys of other
    /// axis types are skipped, and any later value axes are ignored. Returns null when axes is null
    /// or holds no value axis. The return type is object, so callers must cast the result.
    /// </summary>
    private static object CreateValueAxis(IExcelChart chart, Dictionary<ChartAxisInfo, ChartTextInfo> axes, bool crossBetween)
    {
        if (axes != null)
        {
            foreach (KeyValuePair<ChartAxisInfo, ChartTextInfo> keyValuePair in axes)
            {
                ChartAxisInfo key = keyValuePair.Key;
                ChartTextInfo value = keyValuePair.Value;
                if (key != null && key is ValueAxisInfo)
                {
                    ValueAxisInfo axis = key as ValueAxisInfo;
                    CT_ValAx ct_ValAx = new CT_ValAx();
                    ct_ValAx.axId = CreateAxisId(axis.GetId(), true);
                    // The axis's own tick-between flag is the default. It is replaced by the
                    // caller's crossBetween only when a non-null chart reports that it does not
                    // support cross axes.
                    bool isCrossBetween = axis.GetTickBetween();
                    if (chart != null && !chart.SupportCrossAxis())
                    {
                        isCrossBetween = crossBetween;
                    }
                    // Passing AxisType.ValueAxis makes ApplyValueAxis place the axis left or right
                    // and build crossAx with the false flag.
                    ApplyValueAxis(ct_ValAx, axis, AxisType.ValueAxis, isCrossBetween);
                    ApplyValueAxisStyle(ct_ValAx, axis.GetFormat());
                    if (value != null)
                    {
                        // The entry's text info becomes the axis title only when it is non-null;
                        // otherwise no title element is written.
                        ct_ValAx.title = CreateTitle(chart, value, true);
                    }
                    ct_ValAx.delete = new CT_Boolean();
                    // The delete flag is the inverse of visibility, so a hidden axis is still
                    // emitted but marked deleted.
                    ct_ValAx.delete.val = !key.GetVisible();
                    return ct_ValAx;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Fills the scaling, units, position, crossing, crossBetween, display units and number format
    /// of valueAxis. Each auto flag that is set leaves its element (max, min, majorUnit, minorUnit)
    /// null, so it is not written. Only CategoryAxis and ValueAxis set axPos.val and crossAx; any
    /// other axisType leaves them unassigned.
    /// </summary>
    private static void ApplyValueAxis(CT_ValAx valueAxis, ValueAxisInfo axis, AxisType axisType, bool crossBetween)
    {
        valueAxis.scaling = new CT_Scaling();
        valueAxis.scaling.orientation = new CT_Orientation();
        // A reversed axis runs from maximum to minimum.
        valueAxis.scaling.orientation.val = (axis.GetReverse() ? ST_Orientation.maxMin : ST_Orientation.minMax);
        if (!axis.GetAutoMax())
        {
            valueAxis.scaling.max = new CT_Double();
            valueAxis.scaling.max.val = axis.GetMax();
        }
        if (!axis.GetAutoMin())
        {
            valueAxis.scaling.min = new CT_Double();
            valueAxis.scaling.min.val = axis.GetMin();
        }
        // logBase is written only for logarithmic axes; otherwise the stored log base is ignored.
        if (axis.GetLogarithmic())
        {
            valueAxis.scaling.logBase = new CT_LogBase();
            valueAxis.scaling.logBase.val = axis.GetLogBase();
        }
        if (!axis.GetAutoMajor())
        {
            valueAxis.majorUnit = new CT_AxisUnit();
            valueAxis.majorUnit.val = axis.GetMajor();
        }
        if (!axis.GetAutoMinor())
        {
            valueAxis.minorUnit = new CT_AxisUnit();
            valueAxis.minorUnit.val = axis.GetMinor();
        }
        valueAxis.axPos = new CT_AxPos();
        // The axis sits at the top exactly when one, but not both, of "reversed" and "location
        // AtMaximum" holds. For example, reverse=false with AtMaximum gives t, reverse=true with
        // Auto gives t, and reverse=true with AtMaximum gives b.
        if (axisType == AxisType.CategoryAxis)
        {
            valueAxis.axPos.val = ST_AxPos.b;
            if (axis.GetReverse())
            {
                if (axis.GetLocation() != AxisLocation.AtMaximum)
                {
                    valueAxis.axPos.val = ST_AxPos.t;
                }
            }
            else if (axis.GetLocation() == AxisLocation.AtMaximum)
            {
                valueAxis.axPos.val = ST_AxPos.t;
            }
            // The cross axis id is built from this axis's own id with the true flag; the ValueAxis
            // branch uses false instead.
            valueAxis.crossAx = CreateAxisId(axis.GetId(), true);
        }
        else if (axisType == AxisType.ValueAxis)
        {
            // The same rule applies on the vertical side: l by default, and r when exactly one of
            // reverse and AtMaximum holds.
            valueAxis.axPos.val = ST_AxPos.l;
            if (axis.GetReverse())
            {
                if (axis.GetLocation() != AxisLocation.AtMaximum)
                {
                    valueAxis.axPos.val = ST_AxPos.r;
                }
            }
            else if (axis.GetLocation() == AxisLocation.AtMaximum)
            {
                valueAxis.axPos.val = ST_AxPos.r;
            }
            valueAxis.crossAx = CreateAxisId(axis.GetId(), false);
        }
        // The choice in Item is either a crosses keyword or a numeric crossesAt value. A location
        // not listed in this switch leaves Item unset.
        switch (axis.GetLocation())
        {
            case AxisLocation.Auto:
            case AxisLocation.AtMaximum:
                {
                    CT_Crosses ct_Crosses = new CT_Crosses();
                    // Auto maps to autoZero and AtMaximum maps to max.
                    ct_Crosses.val = ((axis.GetLocation() == AxisLocation.AtMaximum) ? ST_Crosses.max : ST_Crosses.autoZero);
                    valueAxis.Item = ct_Crosses;
                    break;
                }
            case AxisLocation.Custom:
                {
                    CT_Double ct_Double = new CT_Double();
                    // With a custom location, the axis crosses at the stored cross value.
                    ct_Double.val = axis.GetCrossValue();
                    valueAxis.Item = ct_Double;
                    break;
                }
        }
        valueAxis.crossBetween = new CT_CrossBetween();
        // true means the value axis crosses between categories; false means it crosses at their
        // midpoints.
        valueAxis.crossBetween.val = (crossBetween ? ST_CrossBetween.between : ST_CrossBetween.midCat);
        // A unit of 1.0 means no scaling, and zero or negative units are skipped as well, so no
        // dispUnits element is written in those cases. For example, 1000 becomes the built-in
        // thousands unit.
        if (axis.GetDisplayUnits() != 1.0 && axis.GetDisplayUnits() > 0.0)
        {
            valueAxis.dispUnits = CreateDisplayUnits(axis.GetDisplayUnits());
        }
        valueAxis.numFmt = new CT_NumFmt();
        // sourceLinked is always marked as specified, so the attribute is written in both branches
        // below.
        valueAxis.numFmt.sourceLinkedSpecified = true;
        // An empty or null format code falls back to General linked to the source data, and the
        // method returns early.
        if (string.IsNullOrEmpty(axis.GetFormatCode()))
        {
            valueAxis.numFmt.sourceLinked = true;
            valueAxis.numFmt.formatCode = "General";
            return;
        }
        valueAxis.numFmt.sourceLinked = false;
        valueAxis.numFmt.formatCode = axis.GetFormatCode();
    }

    /// <summary>
    /// Matches the unit exactly against the powers of ten that have a built-in name. For example,
    /// 1e6 becomes millions. Any other value, such as 500000 or 1e10, becomes a custom unit holding
    /// the raw number.
    /// </summary>
    private static CT_DispUnits CreateDisplayUnits(double displayUnit)
    {
        CT_DispUnits dispUnits = new CT_DispUnits();
        CT_BuiltInUnit builtInUnit = new CT_BuiltInUnit();
        if (displayUnit == 100.0)
        {
            builtInUnit.val = ST_BuiltInUnit.hundreds;
        }
        else if (displayUnit == 1000.0)
        {
            builtInUnit.val = ST_BuiltInUnit.thousands;
        }
        else if (displayUnit == 10000.0)
        {
            builtInUnit.val = ST_BuiltInUnit.tenThousands;
        }
        else if (displayUnit == 100000.0)
        {
            builtInUnit.val = ST_BuiltInUnit.hundredThousands;
        }
        else if (displayUnit == 1e6)
        {
            builtInUnit.val = ST_BuiltInUnit.millions;
        }
        else if (displayUnit == 1e7)
        {
            builtInUnit.val = ST_BuiltInUnit.tenMillions;
        }
        else if (displayUnit == 1e8)
        {
            builtInUnit.val = ST_BuiltInUnit.hundredMillions;
        }
        else if (displayUnit == 1e9)
        {
            builtInUnit.val = ST_BuiltInUnit.billions;
        }
        else if (displayUnit == 1e12)
        {
            builtInUnit.val = ST_BuiltInUnit.trillions;
        }
        else
        {
            CT_Double customUnit = new CT_Double();
            customUnit.val = displayUnit;
            dispUnits.Item = customUnit;
            // Returns early so that Item keeps the custom unit and is not overwritten by the unset
            // built-in unit below.
            return dispUnits;
        }
        dispUnits.Item = builtInUnit;
        return dispUnits;
    }

    /// <summary>
    /// Applies tick marks, axis line, gridlines and label text from the CellStyleInfo that
    /// GetAxisStyle packs. A null format leaves all of these elements unset.
    /// </summary>
    private static void ApplyValueAxisStyle(CT_ValAx valueAxis, CellStyleInfo format)
    {
        if (format != null)
        {
            CT_TickMark majorTickMark;
            CT_TickMark minorTickMark;
            CT_TickLblPos tickLblPos;
            GetTickMarks(format, out majorTickMark, out minorTickMark, out tickLblPos);
            valueAxis.majorTickMark = majorTickMark;
            valueAxis.minorTickMark = minorTickMark;
            valueAxis.tickLblPos = tickLblPos;
            // The axis line's visible flag is not checked here; any non-null left border is handed
            // to ApplyLineFormat.
            if (format.GetLeftBorder() != null)
            {
                valueAxis.spPr = new CT_ShapeProperties();
                ApplyLineFormat(format.GetLeftBorder(), valueAxis.spPr);
            }
            // Major gridlines are written only when visible. Without a border line, the element
            // has no spPr, so the gridlines keep their default appearance.
            if (format.GetTopBorder() != null && format.GetTopBorder().GetVisible())
            {
                valueAxis.majorGridlines = new CT_ChartLines();
                if (format.GetTopBorder().GetBorderLine() != null)
                {
                    valueAxis.majorGridlines.spPr = new CT_ShapeProperties();
                    ApplyLineFormat(format.GetTopBorder(), valueAxis.majorGridlines.spPr);
                }
            }
            // Minor gridlines follow the same rule, using the bottom-border slot.
            if (format.GetBottomBorder() != null && format.GetBottomBorder().GetVisible())
            {
                valueAxis.minorGridlines = new CT_ChartLines();
                if (format.GetBottomBorder().GetBorderLine() != null)
                {
                    valueAxis.minorGridlines.spPr = new CT_ShapeProperties();
                    ApplyLineFormat(format.GetBottomBorder(), valueAxis.minorGridlines.spPr);
                }
            }
            if (format.GetFont() != null)
            {
                // The text indent slot carries the normalized label rotation, which is passed to
                // CreateTextBody as its last argument.
                valueAxis.txPr = CreateTextBody(format.GetFont(), format.GetForeColor(), format.GetTextVerticalType(), format.GetTextIndent());
            }
        }
    }

    /// <summary>
    /// Collects value axis settings from the writer. Returns null when the writer is null or the
    /// plot area is a pie, since pies have no axes. The cross value and tick-between flag are set
    /// only when the writer implements IExcelChartWriter2; otherwise they keep whatever defaults
    /// ValueAxisInfo has.
    /// </summary>
    private static ChartAxisInfo GetValueAxis(IExcelChartWriter writer, short sheetIndex, int chartIndex, int axisIndex, PlotAreaType plotAreaType)
    {
        ValueAxisInfo result = null;
        if (writer != null)
        {
            if (plotAreaType == PlotAreaType.PiePlotArea)
            {
                return result;
            }
            result = new ValueAxisInfo();
            result.SetIsAuto(false);
            result.SetId(axisIndex);
            bool visible;
            writer.ExcelGetAxisVisible(sheetIndex, chartIndex, plotAreaType, AxisType.ValueAxis, axisIndex, out visible);
            result.SetVisible(visible);
            bool scaleFlag1;
            double scaleValue1;
            bool scaleFlag2;
            double scaleValue2;
            bool scaleFlag3;
            double scaleValue3;
            bool scaleFlag4;
            double scaleValue4;
            bool scaleFlag5;
            double scaleValue5;
            // The five flag/value pairs arrive in this order: min, max, minor unit, major unit,
            // label unit. In each pair, the flag says whether that setting is automatic.
            writer.ExcelGetYAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, out scaleFlag1, out scaleValue1, out scaleFlag2, out scaleValue2, out scaleFlag3, out scaleValue3, out scaleFlag4, out scaleValue4, out scaleFlag5, out scaleValue5);
            result.SetAutoMin(scaleFlag1);
            result.SetMin(scaleValue1);
            result.SetAutoMax(scaleFlag2);
            result.SetMax(scaleValue2);
            result.SetAutoMinor(scaleFlag3);
            result.SetMinor(scaleValue3);
            result.SetAutoMajor(scaleFlag4);
            result.SetMajor(scaleValue4);
            result.SetAutoLabelUnit(scaleFlag5);
            result.SetLabelUnit(scaleValue5);
            double yValue1;
            bool yFlag1;
            double yValue2;
            bool yFlag2;
            AxisLocation location;
            // The extended overload adds two outputs, the crossing value and the tick-between
            // flag; both overloads return the same first five values.
            IExcelChartWriter2 excelChartWriter = writer as IExcelChartWriter2;
            if (excelChartWriter != null)
            {
                double extraValue;
                bool extraFlag;
                excelChartWriter.ExcelGetYAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.ValueAxis, out yValue1, out yFlag1, out yValue2, out yFlag2, out location, out extraValue, out extraFlag);
                result.SetCrossValue(extraValue);
                result.SetTickBetween(extraFlag);
            }
            else
            {
                writer.ExcelGetYAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.ValueAxis, out yValue1, out yFlag1, out yValue2, out yFlag2, out location);
            }
            // The first pair is log base and logarithmic; the second is display units and reverse.
            result.SetLogBase(yValue1);
            result.SetLogarithmic(yFlag1);
            result.SetDisplayUnits(yValue2);
            result.SetReverse(yFlag2);
            result.SetLocation(location);
            int labelFormatIndex;
            string labelFormat;
            // The false argument is passed unchanged to the writer's label-format query.
            writer.ExcelGetAxisLabelFormat(sheetIndex, chartIndex, plotAreaType, AxisType.ValueAxis, axisIndex, false, out labelFormatIndex, out labelFormat);
            result.SetFormatId(labelFormatIndex);
            result.SetFormatCode(labelFormat);
            result.SetFormat(GetAxisStyle(writer, plotAreaType, AxisType.ValueAxis, sheetIndex, chartIndex, axisIndex));
        }
        return result;
    }

    /// <summary>
    /// Packs axis styling into a CellStyleInfo for ApplyValueAxisStyle. The three tick settings
    /// from the writer are stored in the wrap, shrink-to-fit and locked slots, in the order they
    /// are returned. Returns null for a null writer or a pie plot area.
    /// </summary>
    private static CellStyleInfo GetAxisStyle(IExcelChartWriter writer, PlotAreaType plotAreaType, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex)
    {
        CellStyleInfo result = null;
        if (writer != null)
        {
            if (plotAreaType == PlotAreaType.PiePlotArea)
            {
                return result;
            }
            result = new CellStyleInfo();
            bool tickSetting1;
            bool tickSetting2;
            bool tickSetting3;
            writer.ExcelGetAxisTick(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out tickSetting1, out tickSetting2, out tickSetting3);
            result.SetWrap(tickSetting1);
            result.SetShrinkToFit(tickSetting2);
            result.SetLocked(tickSetting3);
            Color foreColor;
            Font font;
            // These defaults stay in effect when the writer lacks IExcelChartWriter2, because only
            // that overload reports text direction and rotation.
            TextVerticalType textVerticalType = TextVerticalType.horz;
            int rotation = 0;
            if (writer is IExcelChartWriter2)
            {
                ((IExcelChartWriter2)writer).ExcelGetAxisLabel(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out font, out foreColor, out textVerticalType, out rotation);
            }
            else
            {
                writer.ExcelGetAxisLabel(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out font, out foreColor);
            }
            result.SetFont(font);
            result.SetForeColor(foreColor);
            result.SetTextVerticalType(textVerticalType);
            // The rotation is normalized against the vertical text type before it is stored in the
            // text indent slot.
            result.SetTextIndent(NormalizeRotation(rotation, textVerticalType));
            // The left, top and bottom border slots receive the axis line, the major gridlines and
            // the minor gridlines.
            result.SetLeftBorder(GetAxisLine(writer, plotAreaType, axisType, sheetIndex, chartIndex, axisIndex));
            result.SetTopBorder(GetMajorGridLines(writer, plotAreaType, axisType, sheetIndex, chartIndex, axisIndex));
            result.SetBottomBorder(GetMinorGridLines(writer, plotAreaType, axisType, sheetIndex, chartIndex, axisIndex));
        }
        return result;
    }

    /// <summary>
    /// Returns a BorderInfo whenever the writer is non-null, even for hidden gridlines; consumers
    /// decide from its visible flag.
    /// </summary>
    private static BorderInfo GetMinorGridLines(IExcelChartWriter writer, PlotAreaType plotAreaType, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex)
    {
        BorderInfo result = null;
        if (writer != null)
        {
            result = new BorderInfo();
            BorderLine borderLine;
            bool visible;
            writer.ExcelGetAxisMinorGridLine(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out borderLine, out visible);
            result.SetVisible(visible);
            result.SetBorderLine(borderLine);
        }
        return result;
    }

    /// <summary>
    /// Same pattern as GetMinorGridLines, but for major gridlines.
    /// </summary>
    private static BorderInfo GetMajorGridLines(IExcelChartWriter writer, PlotAreaType plotAreaType, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex)
    {
        BorderInfo result = null;
        if (writer != null)
        {
            result = new BorderInfo();
            BorderLine borderLine;
            bool visible;
            writer.ExcelGetAxisMajorGridLine(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out borderLine, out visible);
            result.SetVisible(visible);
            result.SetBorderLine(borderLine);
        }
        return result;
    }

    /// <summary>
    /// Same pattern, for the axis line itself. ApplyValueAxisStyle does not check this result's
    /// visible flag.
    /// </summary>
    private static BorderInfo GetAxisLine(IExcelChartWriter writer, PlotAreaType plotAreaType, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex)
    {
        BorderInfo result = null;
        if (writer != null)
        {
            result = new BorderInfo();
            BorderLine borderLine;
            bool visible;
            writer.ExcelGetAxisLine(sheetIndex, chartIndex, plotAreaType, axisType, axisIndex, out borderLine, out visible);
            result.SetVisible(visible);
            result.SetBorderLine(borderLine);
        }
        return result;
    }

    /// <summary>
    /// Reads an axis title through the richest available overload. IExcelChartWriter2 is tested
    /// first, so a writer that also implements IExcelChartWriter3 never supplies a position. Only
    /// IExcelChartWriter3 supplies x and y, and only IExcelChartWriter2 supplies the vertical type
    /// and rotation. Returns null when the title is hidden or its text is empty.
    /// </summary>
    private static ChartTextInfo GetAxisTitle(IExcelChartWriter writer, short sheetIndex, int chartIndex, AxisType axisType, int axisIndex)
    {
        ChartTextInfo title = null;
        if (writer != null)
        {
            float x = 0f;
            float y = 0f;
            TextVerticalType textVerticalType = TextVerticalType.horz;
            int rotation = 0;
            string text;
            Font font;
            Color color;
            bool visible;
            if (writer is IExcelChartWriter2)
            {
                ((IExcelChartWriter2)writer).ExcelGetAxisTitle(sheetIndex, chartIndex, axisType, axisIndex, out text, out font, out color, out visible, out textVerticalType, out rotation);
            }
            else if (writer is IExcelChartWriter3)
            {
                ((IExcelChartWriter3)writer).ExcelGetAxisTitle(sheetIndex, chartIndex, axisType, axisIndex, out text, out font, out color, out visible, out x, out y, true);
            }
            else
            {
                writer.ExcelGetAxisTitle(sheetIndex, chartIndex, axisType, axisIndex, out text, out font, out color, out visible);
            }
            // A visible title with empty text is treated the same as no title.
            if (visible && !string.IsNullOrEmpty(text))
            {
                title = new ChartTextInfo();
                title.SetPattern(new Pattern());
                title.SetText(text);
                title.SetFont(font);
                title.SetColor(color);
                title.SetVerticalType(textVerticalType);
                title.SetRotation(NormalizeRotation(rotation, textVerticalType));
                // A manual layout is added only when both coordinates are non-zero. For example,
                // x=0 with y=0.3 gives no layout, and the title is placed automatically.
                if (x != 0f && y != 0f)
                {
                    title.SetLayout(new ChartLayoutInfo());
                    title.GetLayout().SetLocation(new PointF(x, y));
                }
            }
        }
        return title;
    }

    /// <summary>
    /// Builds the category-direction axis. XY plot areas, and XYZ plot areas other than surface
    /// types, get a value-scaled ValueAxisInfo; all other plot areas get a CategoryAxisInfo.
    /// Returns null for a null writer or a pie plot area.
    /// </summary>
    private static ChartAxisInfo GetCategoryAxis(IExcelChartWriter writer, short sheetIndex, int chartIndex, int axisIndex, PlotAreaType plotAreaType, SeriesType seriesType)
    {
        ChartAxisInfo axis = null;
        if (writer != null)
        {
            if (plotAreaType == PlotAreaType.PiePlotArea)
            {
                return axis;
            }
            bool isValueScaled = false;
            if (plotAreaType == PlotAreaType.XYPlotArea || (plotAreaType == PlotAreaType.XYZPlotArea && seriesType != SeriesType.Surface && seriesType != SeriesType.SurfaceWireFrame))
            {
                isValueScaled = true;
                axis = new ValueAxisInfo();
            }
            else
            {
                axis = new CategoryAxisInfo();
            }
            // Without IExcelChartWriter2, the axis is treated as non-date and automatic.
            bool catAxisFlag1 = false;
            bool catAxisFlag2 = true;
            if (writer is IExcelChartWriter2)
            {
                ((IExcelChartWriter2)writer).ExcelCheckCatAxisType(sheetIndex, chartIndex, plotAreaType, AxisType.CategoryAxis, axisIndex, out catAxisFlag1, out catAxisFlag2);
            }
            axis.SetIsDate(catAxisFlag1);
            axis.SetIsAuto(catAxisFlag2);
            bool visible;
            writer.ExcelGetAxisVisible(sheetIndex, chartIndex, plotAreaType, AxisType.CategoryAxis, axisIndex, out visible);
            axis.SetVisible(visible);
            bool scaleFlag1;
            double scaleValue1;
            bool scaleFlag2;
            double scaleValue2;
            bool scaleFlag3;
            double scaleValue3;
            bool scaleFlag4;
            double scaleValue4;
            bool scaleFlag5;
            double scaleValue5;
            // The same five flag/value pairs as the value axis: min, max, minor, major, label
            // unit.
            writer.ExcelGetAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out scaleFlag1, out scaleValue1, out scaleFlag2, out scaleValue2, out scaleFlag3, out scaleValue3, out scaleFlag4, out scaleValue4, out scaleFlag5, out scaleValue5);
            axis.SetAutoMin(scaleFlag1);
            axis.SetMin(scaleValue1);
            axis.SetAutoMax(scaleFlag2);
            axis.SetMax(scaleValue2);
            axis.SetAutoMinor(scaleFlag3);
            axis.SetMinor(scaleValue3);
            axis.SetAutoMajor(scaleFlag4);
            axis.SetMajor(scaleValue4);
            axis.SetAutoLabelUnit(scaleFlag5);
            axis.SetLabelUnit(scaleValue5);
            int labelFormatIndex;
            string labelFormat;
            // Only the IExcelChartWriter2 overload receives the date flag for choosing the label
            // format.
            if (writer is IExcelChartWriter2)
            {
                ((IExcelChartWriter2)writer).ExcelGetAxisLabelFormat(sheetIndex, chartIndex, plotAreaType, AxisType.CategoryAxis, axisIndex, false, out labelFormatIndex, out labelFormat, catAxisFlag1);
            }
            else
            {
                writer.ExcelGetAxisLabelFormat(sheetIndex, chartIndex, plotAreaType, AxisType.CategoryAxis, axisIndex, false, out labelFormatIndex, out labelFormat);
            }
            axis.SetFormatId(labelFormatIndex);
            axis.SetFormatCode(labelFormat);
            // The two conditions always agree, because isValueScaled is set exactly when a
            // ValueAxisInfo was created above.
            if (isValueScaled && axis is ValueAxisInfo)
            {
                double yValue1;
                bool yFlag1;
                double yValue2;
                bool yFlag2;
                AxisLocation location;
                if (writer is IExcelChartWriter2)
                {
                    double extraValue;
                    bool extraFlag;
                    ((IExcelChartWriter2)writer).ExcelGetYAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out yValue1, out yFlag1, out yValue2, out yFlag2, out location, out extraValue, out extraFlag);
                    axis.SetCrossValue(extraValue);
                    axis.SetTickBetween(extraFlag);
                }
                else
                {
                    writer.ExcelGetYAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out yValue1, out yFlag1, out yValue2, out yFlag2, out location);
                }
                ((ValueAxisInfo)axis).SetLogBase(yValue1);
                ((ValueAxisInfo)axis).SetLogarithmic(yFlag1);
                ((ValueAxisInfo)axis).SetDisplayUnits(yValue2);
                axis.SetReverse(yFlag2);
                axis.SetLocation(location);
            }
            else
            {
                // In this branch the two flags are reverse and tick-between; location comes from
                // the same call.
                bool crossFlag1;
                bool crossFlag2;
                AxisLocation location;
                if (writer is IExcelChartWriter2)
                {
                    double extraValue;
                    ((IExcelChartWriter2)writer).ExcelGetAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out crossFlag1, out crossFlag2, out location, out extraValue);
                    axis.SetCrossValue(extraValue);
                }
                else
                {
                    writer.ExcelGetAxisScale(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out crossFlag1, out crossFlag2, out location);
                }
                axis.SetReverse(crossFlag1);
                IExcelChart excelChart = writer as IExcelChart;
                // The tick-between flag is stored only when the writer, viewed as an IExcelChart,
                // reports no cross-axis support; otherwise the axis keeps its default.
                if (excelChart != null && !excelChart.SupportCrossAxis())
                {
                    axis.SetTickBetween(crossFlag2);
                }
                axis.SetLocation(location);
                // Only YPlotArea reads a label offset. The cast is valid because a YPlotArea never
                // takes the value-scaled branch, so this axis is always a CategoryAxisInfo.
                if (plotAreaType == PlotAreaType.YPlotArea)
                {
                    short offset;
                    writer.ExcelGetAxisOffset(sheetIndex, chartIndex, axisIndex, plotAreaType, AxisType.CategoryAxis, out offset);
                    (axis as CategoryAxisInfo).SetLabelOffset(offset);
                }
            }
            axis.SetFormat(GetAxisStyle(writer, plotAreaType, AxisType.CategoryAxis, sheetIndex, chartIndex, axisIndex));
        }
        return axis;
    }

    /// <summary>
    /// Builds the series (depth) axis with index 0, for the plot area that GetPlotAreaType returns.
    /// The title is fetched before the null check but used only when an axis exists. Returns null
    /// when GetSeriesAxis returns none.
    /// </summary>
    private static object CreateSeriesAxis(IExcelChartWriter writer, short sheetIndex, int chartIndex, SeriesType seriesType)
    {
        PlotAreaType plotAreaType = GetPlotAreaType();
        SeriesAxisInfo seriesAxis = GetSeriesAxis(writer, sheetIndex, chartIndex, 0, plotAreaType, seriesType);
        ChartTextInfo seriesAxisTitle = GetAxisTitle(writer, sheetIndex, chartIndex, AxisType.SeriesAxis, 0);
        if (seriesAxis != null)
        {
            CT_SerAx ct_SerAx = new CT_SerAx();
            ct_SerAx.axId = CreateSeriesAxisId(0);
            ct_SerAx.scaling = new CT_Scaling();
            ct_SerAx.scaling.orientation = new CT_Orientation();
            ct_SerAx.scaling.orientation.val = (seriesAxis.GetReverse() ? ST_Orientation.maxMin : ST_Orientation.minMax);
            ct_SerAx.axPos = new CT_AxPos();
            CT_Crosses ct_Crosses = new CT_Crosses();
            // Only AtMaximum moves the axis to the top and crosses at max. Every other location,
            // including Custom, gives bottom and autoZero, so a custom cross value is not used
            // here.
            if (seriesAxis.GetLocation() == AxisLocation.AtMaximum)
            {
                ct_SerAx.axPos.val = ST_AxPos.t;
                ct_Crosses.val = ST_Crosses.max;
            }
            else
            {
                ct_SerAx.axPos.val = ST_AxPos.b;
                ct_Crosses.val = ST_Crosses.autoZero;
            }
            ct_SerAx.Item = ct_Crosses;
            // The series axis crosses the axis whose id is built from index 0 with the true flag.
            ct_SerAx.crossAx = CreateAxisId(0, true);
            ct_SerAx.tickMarkSkip = new CT_Skip();
            // A manual major unit of 1 or more becomes the tick-mark skip, capped at 31999 and
            // truncated by the uint cast. For example, 2.7 gives 2 and 50000 gives 31999.
            // Otherwise every tick is drawn (skip 1).
            if (!seriesAxis.GetAutoMajor() && seriesAxis.GetMajor() >= 1.0)
            {
                ct_SerAx.tickMarkSkip.val = (uint)Math.Min(31999.0, seriesAxis.GetMajor());
            }
            else
            {
                ct_SerAx.tickMarkSkip.val = 1u;
            }
            // The label skip prefers a manual label unit and falls back to a manual major unit,
            // each capped at 255. For example, a manual major unit of 300 with an automatic label
            // unit gives 255. With neither set, tickLblSkip is omitted.
            if (!seriesAxis.GetAutoLabelUnit() && seriesAxis.GetLabelUnit() >= 1.0)
            {
                ct_SerAx.tickLblSkip = new CT_Skip();
                ct_SerAx.tickLblSkip.val = (uint)Math.Min(255.0, seriesAxis.GetLabelUnit());
            }
            else if (!seriesAxis.GetAutoMajor() && seriesAxis.GetMajor() >= 1.0)
            {
                ct_SerAx.tickLblSkip = new CT_Skip();
                ct_SerAx.tickLblSkip.val = (uint)Math.Min(255.0, seriesAxis.GetMajor());
            }
            ApplySeriesAxisStyle(ct_SerAx, seriesAxis.GetFormat());
            if (seriesAxisTitle != null)
            {
                // The writer is passed as an IExcelChart, which is null if the writer does not
                // implement that interface.
                ct_SerAx.title = CreateTitle(writer as IExcelChart, seriesAxisTitle, false);
            }
            ct_SerAx.delete = new CT_Boolean();
            ct_SerAx.delete.val = !seriesAxis.GetVisible();
            // Unlike the value axis, numFmt is written only for a non-empty format code, and
            // sourceLinked is left unspecified.
            if (!string.IsNullOrEmpty(seriesAxis.GetFormatCode()))
            {
                ct_SerAx.numFmt = new CT_NumFmt();
                ct_SerAx.numFmt.formatCode = seriesAxis.GetFormatCode();
            }
            return ct_SerAx;
        }
        return null;
    }
}
