/*
 * Reads the axis-related parts of an xlsx chart's DrawingML (series axis, scaling, tick marks,
 * lines, text, 3D view and walls) into the converter's info objects, and replays those objects
 * onto an IExcelChartReader. Axis styling travels in a CellStyleInfo: the axis line in LeftBorder,
 * major gridlines in TopBorder, minor gridlines in BottomBorder, and major tick, minor tick and
 * label visibility in Wrap, ShrinkToFit and Locked. Each Write*Axis method creates its axis first,
 * then sets scale, label format, gridlines, ticks and labels, and hides the axis last. A richer
 * call is chosen when the reader also implements IExcelChartReader2, 5 or 6. Missing fonts fall
 * back to CurrentFont or to a font built from CurrentText at 10 pt, and missing colours fall back
 * to CurrentColor.
 */
using System.Drawing;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

internal partial class ChartXmlConverter {
	/// <summary>
	/// Turns c:dispUnits into a divisor stored on the axis. A built-in unit maps to its power of
	/// ten (thousands gives 1000, trillions gives 1e12). A custom CT_Double value is stored as it
	/// is. A null element or an unlisted built-in unit leaves the axis unchanged.
	/// </summary>
	private static void ApplyDisplayUnits(CT_DispUnits displayUnits, ValueAxisInfo axis) {
		if (displayUnits == null) {
			return;
		}
		// Every path through the built-in branch returns, so the custom-value check below is
		// reached only when Item is not a CT_BuiltInUnit.
		if (displayUnits.Item is CT_BuiltInUnit) {
			CT_BuiltInUnit builtInUnit = displayUnits.Item as CT_BuiltInUnit;
			switch (builtInUnit.val) {
			case ST_BuiltInUnit.hundreds:
				axis.SetDisplayUnits(100d);
				return;
			case ST_BuiltInUnit.thousands:
				axis.SetDisplayUnits(1000d);
				return;
			case ST_BuiltInUnit.tenThousands:
				axis.SetDisplayUnits(10000d);
				return;
			case ST_BuiltInUnit.hundredThousands:
				axis.SetDisplayUnits(100000d);
				return;
			case ST_BuiltInUnit.millions:
				axis.SetDisplayUnits(1e+06);
				return;
			case ST_BuiltInUnit.tenMillions:
				axis.SetDisplayUnits(1e+07);
				return;
			case ST_BuiltInUnit.hundredMillions:
				axis.SetDisplayUnits(1e+08);
				return;
			case ST_BuiltInUnit.billions:
				axis.SetDisplayUnits(1e+09);
				return;
			case ST_BuiltInUnit.trillions:
				axis.SetDisplayUnits(1e+12);
				return;
			default:
				return;
			}
		}
		if (displayUnits.Item is CT_Double) {
			CT_Double customUnit = displayUnits.Item as CT_Double;
			axis.SetDisplayUnits(customUnit.val);
		}
	}
	/// <summary>
	/// Builds the series axis and its optional title from c:serAx. Both outs are null when serAx is
	/// null, and the title also stays null when there is no c:title, so callers must check each
	/// one. WriteSeriesAxis treats a null axis by hiding the series axis.
	/// </summary>
	private static void ReadSeriesAxis(CT_SerAx serAx, CT_OfficeStyleSheet styleSheet, out SeriesAxisInfo axis, out ChartTextInfo title) {
		axis = null;
		title = null;
		if (serAx == null) {
			return;
		}
		if (serAx.title != null) {
			title = new ChartTextInfo();
			// The title text is seeded with DefaultAxisTitle before ReadTitle runs on the element.
			title.SetText(DefaultAxisTitle);
			FontStyle fontStyle;
			ReadTitle(serAx.title, styleSheet, title, 10f, out fontStyle);
			// If ReadTitle left no font, fall back to CurrentFont; without CurrentFont, build a 10
			// pt font from CurrentText using the style that ReadTitle reported.
			if (title.GetFont() == null) {
				if (CurrentFont != null) {
					// A regular style reuses the CurrentFont object itself. Any other style
					// creates a new font with CurrentFont's name and size.
					title.SetFont(fontStyle == FontStyle.Regular ? CurrentFont : CreateFont(CurrentFont.Name, CurrentFont.Size, fontStyle));
				} else {
					title.SetFont(CreateFont(CurrentText, 10f, fontStyle));
				}
			}
			// An empty colour means none was read, so the shared CurrentColor is used.
			if (title.GetColor().IsEmpty) {
				title.SetColor(CurrentColor);
			}
		}
		axis = new SeriesAxisInfo();
		// A deleted axis is still built and written, so WriteSeriesAxis can pass the hidden state
		// on to the reader.
		if (serAx.delete != null && serAx.delete.val) {
			axis.SetVisible(false);
		}
		ApplyScaling(serAx.scaling, axis);
		ReadNumberFormat(serAx.numFmt, (ChartAxisInfo)axis);
		// The tick-label skip becomes the label unit.
		axis.SetLabelUnit((double)GetTickSkip(serAx.tickLblSkip));
		// A skip of 1, meaning every label is shown, is treated as an automatic label unit.
		if (axis.GetLabelUnit() == 1d) {
			axis.SetAutoLabelUnit(true);
		}
		if (serAx.axPos != null) {
			axis.SetLocation((AxisLocation)(serAx.axPos.val == ST_AxPos.r || serAx.axPos.val == ST_AxPos.t ? 2 : 0));
		}
		// A tick-mark skip above 1 makes the major unit manual and also clears the automatic label
		// unit. For example, tickMarkSkip 3 gives Major 3 with both auto flags false. Because this
		// step runs after the label-skip step, it overrides the automatic flag set there.
		if (serAx.tickMarkSkip != null && serAx.tickMarkSkip.val > 1u) {
			axis.SetAutoMajor(false);
			axis.SetAutoLabelUnit(false);
			axis.SetMajor((double)serAx.tickMarkSkip.val);
		}
		axis.SetFormat(new CellStyleInfo());
		// A missing c:majorTickMark counts as having major ticks. A missing minor tick mark counts
		// as none, because HasTickMark returns false for null.
		if (serAx.majorTickMark == null) {
			axis.GetFormat().SetWrap(true);
		} else {
			axis.GetFormat().SetWrap(HasTickMark(serAx.majorTickMark));
		}
		axis.GetFormat().SetShrinkToFit(HasTickMark(serAx.minorTickMark));
		// Locked carries label visibility: it is true unless tickLblPos is explicitly none.
		axis.GetFormat().SetLocked(AreTickLabelsVisible(serAx.tickLblPos));
		// ReadLine returns null when spPr or its line is absent. In that case LeftBorder stays
		// null and no rule line is written.
		axis.GetFormat().SetLeftBorder(ReadLine(serAx.spPr, styleSheet));
		// Gridlines that are present without spPr still get a BorderInfo(true). The slot is then
		// non-null and the Write methods forward it instead of sending "no gridline".
		if (serAx.majorGridlines != null) {
			if (serAx.majorGridlines.spPr != null) {
				axis.GetFormat().SetTopBorder(ReadLine(serAx.majorGridlines.spPr, styleSheet));
			} else {
				axis.GetFormat().SetTopBorder(new BorderInfo(true));
			}
		}
		if (serAx.minorGridlines != null) {
			if (serAx.minorGridlines.spPr != null) {
				axis.GetFormat().SetBottomBorder(ReadLine(serAx.minorGridlines.spPr, styleSheet));
			} else {
				axis.GetFormat().SetBottomBorder(new BorderInfo(true));
			}
		}
		// Font, colour, fill and text orientation are applied last, into the same CellStyleInfo
		// that already holds the border slots.
		ApplyTextAndFill(serAx.txPr, serAx.spPr, styleSheet, axis.GetFormat());
	}
	/// <summary>
	/// Copies c:scaling onto any axis kind. Each explicit max or min clears its auto flag and
	/// stores its value. Orientation sets Reverse only for maxMin and minMax. A null scaling leaves
	/// every default in place.
	/// </summary>
	private static void ApplyScaling(CT_Scaling scaling, ChartAxisInfo axis) {
		if (scaling == null) {
			return;
		}
		if (scaling.max != null) {
			axis.SetAutoMax(false);
			axis.SetMax(scaling.max.val);
		}
		if (scaling.min != null) {
			axis.SetAutoMin(false);
			axis.SetMin(scaling.min.val);
		}
		if (scaling.orientation != null) {
			switch (scaling.orientation.val) {
			case ST_Orientation.maxMin:
				axis.SetReverse(true);
				break;
			case ST_Orientation.minMax:
				axis.SetReverse(false);
				break;
			}
		}
		// The as-cast gives null for category and series axes, so logBase is ignored on those
		// axes.
		ValueAxisInfo valueAxis = axis as ValueAxisInfo;
		if (scaling.logBase != null && valueAxis != null) {
			valueAxis.SetLogarithmic(true);
			valueAxis.SetLogBase(scaling.logBase.val);
		}
	}
	/// <summary>
	/// cross, in and out count as tick marks; none, any other value and a missing element do not.
	/// </summary>
	private static bool HasTickMark(CT_TickMark tickMark) {
		if (tickMark == null) {
			return false;
		}
		switch (tickMark.val) {
		case ST_TickMark.cross:
			return true;
		case ST_TickMark.@in:
			return true;
		case ST_TickMark.@out:
			return true;
		default:
			return false;
		}
	}
	/// <summary>
	/// A missing element means labels are visible; only an explicit none hides them.
	/// </summary>
	private static bool AreTickLabelsVisible(CT_TickLblPos tickLabelPosition) {
		if (tickLabelPosition != null && tickLabelPosition.val == ST_TickLblPos.none) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Converts the shape's a:ln into a BorderInfo. It returns null when there is no line element.
	/// noFill gives an invisible border with LineStyle.None. solidFill gives a solid border in that
	/// colour. gradFill gives a solid border in the first gradient stop with a non-empty colour. A
	/// line with none of these three fills returns a BorderInfo with no border line set. Widths are
	/// the line's w divided by EmusPerPoint.
	/// </summary>
	private static BorderInfo ReadLine(CT_ShapeProperties shapeProperties, CT_OfficeStyleSheet styleSheet) {
		BorderInfo line = null;
		if (shapeProperties == null || shapeProperties.ln == null) {
			return line;
		}
		line = new BorderInfo();
		if (shapeProperties.ln.noFill != null) {
			line.SetVisible(false);
			BorderLine noBorder = new BorderLine();
			noBorder.Style = LineStyle.None;
			line.SetBorderLine(noBorder);
		} else if (shapeProperties.ln.solidFill != null) {
			line.SetVisible(true);
			BorderLine solidBorder = new BorderLine();
			solidBorder.LineColor = GetColorBySolidColorFillProperties(shapeProperties.ln.solidFill, styleSheet);
			solidBorder.Width = shapeProperties.ln.w / EmusPerPoint;
			solidBorder.Style = LineStyle.Solid;
			line.SetBorderLine(solidBorder);
		} else if (shapeProperties.ln.gradFill != null) {
			line.SetVisible(true);
			BorderLine gradientBorder = new BorderLine();
			// Stops are scanned in order, and the loop stops at the first non-empty colour. If
			// every stop is empty, LineColor is never assigned.
			for (int index = 0; index < shapeProperties.ln.gradFill.gsLst.Length; index++) {
				Color stopColor = GetColorByCT_GradientStop(shapeProperties.ln.gradFill.gsLst[index], styleSheet);
				if (!stopColor.IsEmpty) {
					gradientBorder.LineColor = stopColor;
					break;
				}
			}
			gradientBorder.Width = shapeProperties.ln.w / EmusPerPoint;
			gradientBorder.Style = LineStyle.Solid;
			line.SetBorderLine(gradientBorder);
		}
		return line;
	}
	/// <summary>
	/// Fills a CellStyleInfo from a text body and shape properties. ApplyTextFont always runs, so
	/// its font and colour defaults apply even when textBody is null. The fill is set only when
	/// ReadPattern yields a pattern, and text orientation only when there is a text body.
	/// </summary>
	private static void ApplyTextAndFill(CT_TextBody textBody, CT_ShapeProperties shapeProperties, CT_OfficeStyleSheet styleSheet, CellStyleInfo text) {
		ApplyTextFont(textBody, styleSheet, text);
		if (shapeProperties != null) {
			Pattern pattern;
			ReadPattern(shapeProperties, styleSheet, out pattern);
			if (pattern != null) {
				text.SetFillInfo(pattern.Fill);
			}
		}
		if (textBody != null) {
			ApplyTextBodyProperties((ITextOrientation)text, textBody.bodyPr);
		}
	}
	/// <summary>
	/// Takes the font from the text body. If the body gives none, it recreates CurrentFont's name
	/// and size with the body's style, or builds a 10 pt font from CurrentText. Unlike the title
	/// path, CurrentFont is always recreated rather than reused. The checks after the text-body
	/// block also cover a null textBody, filling the font from GetDefaultFont and an empty colour
	/// from CurrentColor.
	/// </summary>
	private static void ApplyTextFont(CT_TextBody textBody, CT_OfficeStyleSheet styleSheet, CellStyleInfo text) {
		if (textBody != null) {
			FontStyle fontStyle;
			text.SetFont(GetTextBodyFont(textBody, styleSheet, 10f, out fontStyle));
			if (text.GetFont() == null) {
				if (CurrentFont != null) {
					text.SetFont(CreateFont(CurrentFont.Name, CurrentFont.Size, fontStyle));
				} else {
					text.SetFont(CreateFont(CurrentText, 10f, fontStyle));
				}
			}
			// p, pPr, defRPr and solidFill are all optional, so each level is checked. Only the
			// first paragraph's default run colour is used.
			if (textBody.p != null && textBody.p.Length > 0 && textBody.p[0].pPr != null && textBody.p[0].pPr.defRPr != null && textBody.p[0].pPr.defRPr.solidFill != null) {
				text.SetForeColor(GetColorBySolidColorFillProperties(textBody.p[0].pPr.defRPr.solidFill, styleSheet));
			}
		}
		if (text.GetFont() == null) {
			text.SetFont(GetDefaultFont());
		}
		if (text.GetForeColor().IsEmpty) {
			text.SetForeColor(CurrentColor);
		}
	}
	/// <summary>
	/// Replays a CategoryAxisInfo onto the reader as axis index 0 of the given plot area. The axis
	/// is created first because every later call addresses it by type and index. IExcelChartReader2
	/// readers also receive the cross value, the date and auto flags, and a date flag on the label
	/// format.
	/// </summary>
	private static void WriteCategoryAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, PlotAreaType plotArea, CategoryAxisInfo axis) {
		if (axis == null) {
			return;
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelCreateXAxis(sheetIndex, chartIndex, 0, plotArea, axis.GetLocation(), axis.GetCrossValue(), axis.GetIsDate(), axis.GetIsAuto());
		} else {
			reader.ExcelCreateXAxis(sheetIndex, chartIndex, 0, plotArea, axis.GetLocation());
		}
		reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetReverse(), axis.GetTickBetween(), axis.GetAutoLabelUnit(), axis.GetLabelUnit());
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, false, axis.GetFormatId(), axis.GetFormatCode(), axis.GetIsDate());
		} else {
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, false, axis.GetFormatId(), axis.GetFormatCode());
		}
		// The offset is sent only for the Y plot area, and only when it is positive and not 100,
		// the OOXML default. Both the -1 unset value and 100 are therefore skipped.
		if (plotArea == PlotAreaType.YPlotArea && axis.GetLabelOffset() > 0 && axis.GetLabelOffset() != 100) {
			reader.ExcelSetAxisOffset(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetLabelOffset());
		}
		// Bounds and units are sent when the reader is not an IExcelChart or reports
		// SupportCrossAxis. WriteValueAxis applies the opposite test to its non-value, non-date
		// axes.
		IExcelChart chart = reader as IExcelChart;
		if (chart == null || chart.SupportCrossAxis()) {
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetAutoMin(), axis.GetMin(), axis.GetAutoMax(), axis.GetMax(), axis.GetAutoMinor(), axis.GetMinor(), axis.GetAutoMajor(), axis.GetMajor());
		}
		if (axis.GetFormat() != null) {
			if (axis.GetFormat().GetTopBorder() != null) {
				BorderInfo majorGridLine = axis.GetFormat().GetTopBorder();
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, majorGridLine.GetBorderLine(), majorGridLine.GetVisible());
			} else {
				// With no major gridline slot, the reader is told explicitly to show none. Minor
				// gridlines and the rule line are sent only when present.
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, null, false);
			}
			if (axis.GetFormat().GetBottomBorder() != null) {
				BorderInfo minorGridLine = axis.GetFormat().GetBottomBorder();
				reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, minorGridLine.GetBorderLine(), minorGridLine.GetVisible());
			}
			if (axis.GetFormat().GetLeftBorder() != null) {
				BorderInfo ruleLine = axis.GetFormat().GetLeftBorder();
				reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, ruleLine.GetBorderLine(), ruleLine.GetVisible());
			}
			// Wrap, ShrinkToFit and Locked carry major tick, minor tick and label visibility,
			// matching how ReadSeriesAxis packs them.
			reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetFormat().GetWrap(), axis.GetFormat().GetShrinkToFit(), axis.GetFormat().GetLocked());
			if (axis.GetFormat().GetFont() != null) {
				if (reader is IExcelChartReader2) {
					((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor(), axis.GetFormat().GetTextVerticalType(), axis.GetFormat().GetTextIndent());
				} else {
					reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor());
				}
			}
		}
		// Visibility is sent only to hide the axis, and only after everything else has been set.
		if (!axis.GetVisible()) {
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.GetVisible());
		}
	}
	/// <summary>
	/// Replays a ValueAxisInfo under the given axis type and index. The ValueAxis type creates a Y
	/// axis; any other type creates an X axis, with the IExcelChartReader2 extras when available.
	/// </summary>
	private static void WriteValueAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, ValueAxisInfo axis, PlotAreaType plotArea, AxisType axisType, int axisIndex) {
		if (axis == null) {
			return;
		}
		if (axisType == AxisType.ValueAxis) {
			if (reader is IExcelChartReader2) {
				((IExcelChartReader2)reader).ExcelCreateYAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.GetLocation(), axis.GetCrossValue());
			} else {
				reader.ExcelCreateYAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.GetLocation());
			}
		} else if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelCreateXAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.GetLocation(), axis.GetCrossValue(), axis.GetIsDate(), axis.GetIsAuto());
		} else {
			reader.ExcelCreateXAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.GetLocation());
		}
		// This first scale call always passes an automatic label unit of 1 and ignores the axis's
		// stored label-unit fields.
		reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetReverse(), axis.GetTickBetween(), true, 1d);
		IExcelChart chart = reader as IExcelChart;
		// Bounds are always sent for value and date axes. For other types they are sent only when
		// the reader is an IExcelChart without cross-axis support.
		if (axisType == AxisType.ValueAxis || axis.GetIsDate() || (chart != null && !chart.SupportCrossAxis())) {
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetAutoMin(), axis.GetMin(), axis.GetAutoMax(), axis.GetMax(), axis.GetAutoMinor(), axis.GetMinor(), axis.GetAutoMajor(), axis.GetMajor());
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, axisType, axisIndex, false, axis.GetFormatId(), axis.GetFormatCode(), axis.GetIsDate());
		} else {
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, axisType, axisIndex, false, axis.GetFormatId(), axis.GetFormatCode());
		}
		// Log scale and display units share one call, made only when the axis is logarithmic or
		// has non-zero display units.
		if (axis.GetLogarithmic() || axis.GetDisplayUnits() != 0d) {
			reader.ExcelSetYAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetLogarithmic(), axis.GetLogBase(), axis.GetDisplayUnits());
		}
		if (axis.GetFormat() != null) {
			if (axis.GetFormat().GetTopBorder() != null) {
				BorderInfo majorGridLine = axis.GetFormat().GetTopBorder();
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, majorGridLine.GetBorderLine(), majorGridLine.GetVisible());
			} else {
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, null, false);
			}
			if (axis.GetFormat().GetBottomBorder() != null) {
				BorderInfo minorGridLine = axis.GetFormat().GetBottomBorder();
				reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, minorGridLine.GetBorderLine(), minorGridLine.GetVisible());
			}
			if (axis.GetFormat().GetLeftBorder() != null) {
				BorderInfo ruleLine = axis.GetFormat().GetLeftBorder();
				reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, ruleLine.GetBorderLine(), ruleLine.GetVisible());
			}
			reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetFormat().GetWrap(), axis.GetFormat().GetShrinkToFit(), axis.GetFormat().GetLocked());
			if (axis.GetFormat().GetFont() != null) {
				if (reader is IExcelChartReader2) {
					((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor(), axis.GetFormat().GetTextVerticalType(), axis.GetFormat().GetTextIndent());
				} else {
					reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor());
				}
			}
		}
		if (!axis.GetVisible()) {
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.GetVisible());
		}
	}
	/// <summary>
	/// Replays a SeriesAxisInfo as a Z axis, using only the base label-format call with no date
	/// flag. When axis is null, the reader is told there is no series major gridline and that the
	/// series axis is hidden.
	/// </summary>
	private static void WriteSeriesAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, SeriesAxisInfo axis, PlotAreaType plotArea, AxisType axisType, int axisIndex) {
		if (axis != null) {
			reader.ExcelCreateZAxis(sheetIndex, chartIndex, 0, plotArea, axis.GetLocation());
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetReverse(), axis.GetTickBetween(), axis.GetAutoLabelUnit(), axis.GetLabelUnit());
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetAutoMin(), axis.GetMin(), axis.GetAutoMax(), axis.GetMax(), axis.GetAutoMinor(), axis.GetMinor(), axis.GetAutoMajor(), axis.GetMajor());
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, false, axis.GetFormatId(), axis.GetFormatCode());
			if (axis.GetFormat() != null) {
				if (axis.GetFormat().GetTopBorder() != null) {
					BorderInfo majorGridLine = axis.GetFormat().GetTopBorder();
					reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, majorGridLine.GetBorderLine(), majorGridLine.GetVisible());
				} else {
					reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, 0, null, false);
				}
				if (axis.GetFormat().GetBottomBorder() != null) {
					BorderInfo minorGridLine = axis.GetFormat().GetBottomBorder();
					reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, minorGridLine.GetBorderLine(), minorGridLine.GetVisible());
				}
				if (axis.GetFormat().GetLeftBorder() != null) {
					BorderInfo ruleLine = axis.GetFormat().GetLeftBorder();
					reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, ruleLine.GetBorderLine(), ruleLine.GetVisible());
				}
				reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetFormat().GetWrap(), axis.GetFormat().GetShrinkToFit(), axis.GetFormat().GetLocked());
				if (axis.GetFormat().GetFont() != null) {
					if (reader is IExcelChartReader2) {
						((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor(), axis.GetFormat().GetTextVerticalType(), axis.GetFormat().GetTextIndent());
					} else {
						reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetFormat().GetFont(), axis.GetFormat().GetForeColor());
					}
				}
			}
			if (!axis.GetVisible()) {
				reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.GetVisible());
			}
		} else {
			// No series axis was read, so the reader gets no gridline and a hidden series axis.
			reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, 0, null, false);
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, false);
		}
	}
	/// <summary>
	/// Sends a title only if it has text, choosing the first call the reader supports in this
	/// order: IExcelChartReader6 with layout position (needs a layout), IExcelChartReader2 with
	/// direction and rotation, IExcelChartReader5 with layout position (needs a layout), then the
	/// base call with text, font and colour only. A reader that implements both 2 and 5 therefore
	/// uses the 2 call and drops the layout.
	/// </summary>
	private static void WriteAxisTitle(IExcelChartReader reader, PlotAreaType plotArea, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex, ChartTextInfo title) {
		if (title == null) {
			return;
		}
		title.GetPattern();
		if (string.IsNullOrEmpty(title.GetText())) {
			return;
		}
		if (reader is IExcelChartReader6 && title.GetLayout() != null) {
			((IExcelChartReader6)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.GetText(), title.GetFont(), title.GetColor(), title.GetVerticalType(), title.GetRotation(), title.GetLayout().GetLocation().X, title.GetLayout().GetLocation().Y, true, false);
			return;
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.GetText(), title.GetFont(), title.GetColor(), title.GetVerticalType(), title.GetRotation());
			return;
		}
		if (reader is IExcelChartReader5 && title.GetLayout() != null) {
			((IExcelChartReader5)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.GetText(), title.GetFont(), title.GetColor(), title.GetLayout().GetLocation().X, title.GetLayout().GetLocation().Y, true);
			return;
		}
		reader.ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.GetText(), title.GetFont(), title.GetColor());
	}
	/// <summary>
	/// The 3D view is sent only when the chart has c:view3D, since CreateView3DInfo returns null
	/// otherwise.
	/// </summary>
	private static void Write3DView(IExcelChartReader reader, CT_View3D view3D, short sheetIndex, int chartIndex, SeriesType seriesType) {
		View3DInfo viewInfo = CreateView3DInfo(view3D, seriesType);
		if (viewInfo != null) {
			reader.ExcelSetPlotArea3DView(sheetIndex, chartIndex, false, viewInfo);
		}
	}
	/// <summary>
	/// Missing attributes take defaults: elevation 15, rotation 0 for pie and 20 otherwise, right
	/// angle false, depth and height 100, perspective 15. For example, a bar chart whose view3D has
	/// only rotX 30 gives anElev 30 and anRot 20.
	/// </summary>
	private static View3DInfo CreateView3DInfo(CT_View3D view3D, SeriesType seriesType) {
		View3DInfo viewInfo = null;
		if (view3D != null) {
			viewInfo = new View3DInfo();
			viewInfo.anElev = (short)(view3D.rotX != null ? view3D.rotX.val : 15);
			if (seriesType == SeriesType.Pie) {
				viewInfo.anRot = view3D.rotY != null ? (short)view3D.rotY.val : (short)0;
			} else {
				viewInfo.anRot = view3D.rotY != null ? (short)view3D.rotY.val : (short)20;
			}
			viewInfo.RightAngle = view3D.rAngAx != null ? view3D.rAngAx.val : false;
			viewInfo.pcDepth = view3D.depthPercent != null ? (short)view3D.depthPercent.val : (short)100;
			viewInfo.pcHeigh = view3D.hPercent != null ? view3D.hPercent.val : (ushort)100;
			viewInfo.pcDist = (short)(view3D.perspective != null ? view3D.perspective.val : 15);
		}
		return viewInfo;
	}
	/// <summary>
	/// The CellStyleInfo's right border serves only as a holder for the ReadLine result. Border and
	/// fill are sent separately, each only when present.
	/// </summary>
	private static void WriteFloor(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Surface floor, short sheetIndex, int chartIndex) {
		if (floor == null) {
			return;
		}
		CellStyleInfo wall = new CellStyleInfo();
		wall.SetRightBorder(ReadLine(floor.spPr, styleSheet));
		Pattern pattern;
		ReadPattern(floor.spPr, styleSheet, out pattern);
		if (wall.GetRightBorder() != null) {
			reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.FloorWall, wall.GetRightBorder().GetBorderLine());
		}
		if (pattern != null) {
			reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.FloorWall, pattern.Fill);
		}
	}
	/// <summary>
	/// For 3D charts the back wall comes from c:backWall, and nothing is sent if that element is
	/// absent. For other charts the plot area's spPr formats the plot area instead; without it, the
	/// back wall is filled white.
	/// </summary>
	private static void WriteBackWall(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Chart chart, CT_PlotArea plotArea, short sheetIndex, int chartIndex) {
		if (chart.view3D != null) {
			if (chart.backWall != null) {
				CellStyleInfo wall = new CellStyleInfo();
				wall.SetRightBorder(ReadLine(chart.backWall.spPr, styleSheet));
				Pattern pattern;
				ReadPattern(chart.backWall.spPr, styleSheet, out pattern);
				if (wall.GetRightBorder() != null) {
					reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.BackWall, wall.GetRightBorder().GetBorderLine());
				}
				if (pattern != null) {
					reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.BackWall, pattern.Fill);
				}
			}
			return;
		}
		if (plotArea != null && plotArea.spPr != null) {
			SetPlotAreaFormat(reader, sheetIndex, chartIndex, styleSheet, plotArea.spPr);
			return;
		}
		reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.BackWall, new FillInfo(Color.White));
	}
	/// <summary>
	/// Follows the same steps as WriteFloor, addressed to WallType.SideWall.
	/// </summary>
	private static void WriteSideWall(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Surface sideWall, short sheetIndex, int chartIndex) {
		if (sideWall == null) {
			return;
		}
		CellStyleInfo wall = new CellStyleInfo();
		wall.SetRightBorder(ReadLine(sideWall.spPr, styleSheet));
		Pattern pattern;
		ReadPattern(sideWall.spPr, styleSheet, out pattern);
		if (wall.GetRightBorder() != null) {
			reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.SideWall, wall.GetRightBorder().GetBorderLine());
		}
		if (pattern != null) {
			reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.SideWall, pattern.Fill);
		}
	}
}
