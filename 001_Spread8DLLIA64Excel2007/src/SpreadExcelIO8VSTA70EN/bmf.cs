using System.Drawing;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;

internal partial class bmf {
	private static void ApplyDisplayUnits(CT_DispUnits displayUnits, bs axis) {
		if (displayUnits == null) {
			return;
		}
		if (displayUnits.Item is CT_BuiltInUnit) {
			CT_BuiltInUnit builtInUnit = displayUnits.Item as CT_BuiltInUnit;
			switch (builtInUnit.val) {
			case ST_BuiltInUnit.hundreds:
				axis.e(100d);
				return;
			case ST_BuiltInUnit.thousands:
				axis.e(1000d);
				return;
			case ST_BuiltInUnit.tenThousands:
				axis.e(10000d);
				return;
			case ST_BuiltInUnit.hundredThousands:
				axis.e(100000d);
				return;
			case ST_BuiltInUnit.millions:
				axis.e(1e+06);
				return;
			case ST_BuiltInUnit.tenMillions:
				axis.e(1e+07);
				return;
			case ST_BuiltInUnit.hundredMillions:
				axis.e(1e+08);
				return;
			case ST_BuiltInUnit.billions:
				axis.e(1e+09);
				return;
			case ST_BuiltInUnit.trillions:
				axis.e(1e+12);
				return;
			default:
				return;
			}
		}
		if (displayUnits.Item is CT_Double) {
			CT_Double customUnit = displayUnits.Item as CT_Double;
			axis.e(customUnit.val);
		}
	}
	private static void ReadSeriesAxis(CT_SerAx serAx, CT_OfficeStyleSheet styleSheet, out ah axis, out c title) {
		axis = null;
		title = null;
		if (serAx == null) {
			return;
		}
		if (serAx.title != null) {
			title = new c();
			title.b(i);
			FontStyle fontStyle;
			a(serAx.title, styleSheet, title, 10f, out fontStyle);
			if (title.j() == null) {
				if (k != null) {
					title.a(fontStyle == FontStyle.Regular ? k : a(k.Name, k.Size, fontStyle));
				} else {
					title.a(a(j, 10f, fontStyle));
				}
			}
			if (title.ejk().IsEmpty) {
				title.a(l);
			}
		}
		axis = new ah();
		if (serAx.delete != null && serAx.delete.val) {
			axis.f(false);
		}
		ApplyScaling(serAx.scaling, axis);
		a(serAx.numFmt, (dj)axis);
		axis.f((double)a(serAx.tickLblSkip));
		if (axis.l() == 1d) {
			axis.g(true);
		}
		if (serAx.axPos != null) {
			axis.a((AxisLocation)(serAx.axPos.val == ST_AxPos.r || serAx.axPos.val == ST_AxPos.t ? 2 : 0));
		}
		if (serAx.tickMarkSkip != null && serAx.tickMarkSkip.val > 1u) {
			axis.e(false);
			axis.g(false);
			axis.a((double)serAx.tickMarkSkip.val);
		}
		axis.a(new cy());
		if (serAx.majorTickMark == null) {
			axis.k().c(true);
		} else {
			axis.k().c(HasTickMark(serAx.majorTickMark));
		}
		axis.k().b(HasTickMark(serAx.minorTickMark));
		axis.k().d(AreTickLabelsVisible(serAx.tickLblPos));
		axis.k().d(ReadLine(serAx.spPr, styleSheet));
		if (serAx.majorGridlines != null) {
			if (serAx.majorGridlines.spPr != null) {
				axis.k().c(ReadLine(serAx.majorGridlines.spPr, styleSheet));
			} else {
				axis.k().c(new c8(true));
			}
		}
		if (serAx.minorGridlines != null) {
			if (serAx.minorGridlines.spPr != null) {
				axis.k().a(ReadLine(serAx.minorGridlines.spPr, styleSheet));
			} else {
				axis.k().a(new c8(true));
			}
		}
		ApplyTextAndFill(serAx.txPr, serAx.spPr, styleSheet, axis.k());
	}
	private static void ApplyScaling(CT_Scaling scaling, dj axis) {
		if (scaling == null) {
			return;
		}
		if (scaling.max != null) {
			axis.f(false);
			axis.b(scaling.max.val);
		}
		if (scaling.min != null) {
			axis.e(false);
			axis.a(scaling.min.val);
		}
		if (scaling.orientation != null) {
			switch (scaling.orientation.val) {
			case ST_Orientation.maxMin:
				axis.b(true);
				break;
			case ST_Orientation.minMax:
				axis.b(false);
				break;
			}
		}
		bs valueAxis = axis as bs;
		if (scaling.logBase != null && valueAxis != null) {
			valueAxis.g(true);
			valueAxis.g(scaling.logBase.val);
		}
	}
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
	private static bool AreTickLabelsVisible(CT_TickLblPos tickLabelPosition) {
		if (tickLabelPosition != null && tickLabelPosition.val == ST_TickLblPos.none) {
			return false;
		}
		return true;
	}
	private static c8 ReadLine(CT_ShapeProperties shapeProperties, CT_OfficeStyleSheet styleSheet) {
		c8 line = null;
		if (shapeProperties == null || shapeProperties.ln == null) {
			return line;
		}
		line = new c8();
		if (shapeProperties.ln.noFill != null) {
			line.a(false);
			BorderLine noBorder = new BorderLine();
			noBorder.Style = LineStyle.None;
			line.a(noBorder);
		} else if (shapeProperties.ln.solidFill != null) {
			line.a(true);
			BorderLine solidBorder = new BorderLine();
			solidBorder.LineColor = a(shapeProperties.ln.solidFill, styleSheet);
			solidBorder.Width = shapeProperties.ln.w / 12700f;
			solidBorder.Style = LineStyle.Solid;
			line.a(solidBorder);
		} else if (shapeProperties.ln.gradFill != null) {
			line.a(true);
			BorderLine gradientBorder = new BorderLine();
			for (int index = 0; index < shapeProperties.ln.gradFill.gsLst.Length; index++) {
				Color stopColor = a(shapeProperties.ln.gradFill.gsLst[index], styleSheet);
				if (!stopColor.IsEmpty) {
					gradientBorder.LineColor = stopColor;
					break;
				}
			}
			gradientBorder.Width = shapeProperties.ln.w / 12700f;
			gradientBorder.Style = LineStyle.Solid;
			line.a(gradientBorder);
		}
		return line;
	}
	private static void ApplyTextAndFill(CT_TextBody textBody, CT_ShapeProperties shapeProperties, CT_OfficeStyleSheet styleSheet, cy text) {
		ApplyTextFont(textBody, styleSheet, text);
		if (shapeProperties != null) {
			Pattern pattern;
			a(shapeProperties, styleSheet, out pattern);
			if (pattern != null) {
				text.a(pattern.Fill);
			}
		}
		if (textBody != null) {
			a((bk)text, textBody.bodyPr);
		}
	}
	private static void ApplyTextFont(CT_TextBody textBody, CT_OfficeStyleSheet styleSheet, cy text) {
		if (textBody != null) {
			FontStyle fontStyle;
			text.a(a(textBody, styleSheet, 10f, out fontStyle));
			if (text.g() == null) {
				if (k != null) {
					text.a(a(k.Name, k.Size, fontStyle));
				} else {
					text.a(a(j, 10f, fontStyle));
				}
			}
			if (textBody.p != null && textBody.p.Length > 0 && textBody.p[0].pPr != null && textBody.p[0].pPr.defRPr != null && textBody.p[0].pPr.defRPr.solidFill != null) {
				text.a(a(textBody.p[0].pPr.defRPr.solidFill, styleSheet));
			}
		}
		if (text.g() == null) {
			text.a(a());
		}
		if (text.b().IsEmpty) {
			text.a(l);
		}
	}
	private static void WriteCategoryAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, PlotAreaType plotArea, dp axis) {
		if (axis == null) {
			return;
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelCreateXAxis(sheetIndex, chartIndex, 0, plotArea, axis.p(), axis.i(), axis.s(), axis.b());
		} else {
			reader.ExcelCreateXAxis(sheetIndex, chartIndex, 0, plotArea, axis.p());
		}
		reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.u(), axis.n(), axis.g(), axis.m());
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, false, axis.t(), axis.w(), axis.s());
		} else {
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, false, axis.t(), axis.w());
		}
		if (plotArea == PlotAreaType.YPlotArea && axis.e() > 0 && axis.e() != 100) {
			reader.ExcelSetAxisOffset(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.e());
		}
		IExcelChart chart = reader as IExcelChart;
		if (chart == null || chart.SupportCrossAxis()) {
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.c(), axis.o(), axis.a(), axis.h(), axis.j(), axis.q(), axis.v(), axis.f());
		}
		if (axis.l() != null) {
			if (axis.l().a() != null) {
				c8 majorGridLine = axis.l().a();
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, majorGridLine.c(), majorGridLine.a());
			} else {
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, null, false);
			}
			if (axis.l().l() != null) {
				c8 minorGridLine = axis.l().l();
				reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, minorGridLine.c(), minorGridLine.a());
			}
			if (axis.l().h() != null) {
				c8 ruleLine = axis.l().h();
				reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, ruleLine.c(), ruleLine.a());
			}
			reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.l().i(), axis.l().j(), axis.l().n());
			if (axis.l().g() != null) {
				if (reader is IExcelChartReader2) {
					((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.l().g(), axis.l().b(), axis.l().c(), axis.l().k());
				} else {
					reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.l().g(), axis.l().b());
				}
			}
		}
		if (!axis.k()) {
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.CategoryAxis, 0, axis.k());
		}
	}
	private static void WriteValueAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, bs axis, PlotAreaType plotArea, AxisType axisType, int axisIndex) {
		if (axis == null) {
			return;
		}
		if (axisType == AxisType.ValueAxis) {
			if (reader is IExcelChartReader2) {
				((IExcelChartReader2)reader).ExcelCreateYAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.r(), axis.i());
			} else {
				reader.ExcelCreateYAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.r());
			}
		} else if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelCreateXAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.r(), axis.i(), axis.u(), axis.b());
		} else {
			reader.ExcelCreateXAxis(sheetIndex, chartIndex, axisIndex, plotArea, axis.r());
		}
		reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.w(), axis.p(), true, 1d);
		IExcelChart chart = reader as IExcelChart;
		if (axisType == AxisType.ValueAxis || axis.u() || (chart != null && !chart.SupportCrossAxis())) {
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.c(), axis.q(), axis.a(), axis.h(), axis.j(), axis.s(), axis.x(), axis.f());
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, axisType, axisIndex, false, axis.v(), axis.y(), axis.u());
		} else {
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, axisType, axisIndex, false, axis.v(), axis.y());
		}
		if (axis.m() || axis.l() != 0d) {
			reader.ExcelSetYAxisScale(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.m(), axis.e(), axis.l());
		}
		if (axis.n() != null) {
			if (axis.n().a() != null) {
				c8 majorGridLine = axis.n().a();
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, majorGridLine.c(), majorGridLine.a());
			} else {
				reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, null, false);
			}
			if (axis.n().l() != null) {
				c8 minorGridLine = axis.n().l();
				reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, minorGridLine.c(), minorGridLine.a());
			}
			if (axis.n().h() != null) {
				c8 ruleLine = axis.n().h();
				reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, axisType, axisIndex, ruleLine.c(), ruleLine.a());
			}
			reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.n().i(), axis.n().j(), axis.n().n());
			if (axis.n().g() != null) {
				if (reader is IExcelChartReader2) {
					((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.n().g(), axis.n().b(), axis.n().c(), axis.n().k());
				} else {
					reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.n().g(), axis.n().b());
				}
			}
		}
		if (!axis.k()) {
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, axisType, axisIndex, axis.k());
		}
	}
	private static void WriteSeriesAxis(IExcelChartReader reader, short sheetIndex, int chartIndex, ah axis, PlotAreaType plotArea, AxisType axisType, int axisIndex) {
		if (axis != null) {
			reader.ExcelCreateZAxis(sheetIndex, chartIndex, 0, plotArea, axis.o());
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.m(), axis.d(), axis.f(), axis.l());
			reader.ExcelSetAxisScale(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.c(), axis.n(), axis.a(), axis.g(), axis.i(), axis.p(), axis.t(), axis.e());
			reader.ExcelSetAxisLabelFormat(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, false, axis.s(), axis.u());
			if (axis.k() != null) {
				if (axis.k().a() != null) {
					c8 majorGridLine = axis.k().a();
					reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, majorGridLine.c(), majorGridLine.a());
				} else {
					reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, 0, null, false);
				}
				if (axis.k().l() != null) {
					c8 minorGridLine = axis.k().l();
					reader.ExcelSetAxisMinorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, minorGridLine.c(), minorGridLine.a());
				}
				if (axis.k().h() != null) {
					c8 ruleLine = axis.k().h();
					reader.ExcelSetAxisRuleLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, ruleLine.c(), ruleLine.a());
				}
				reader.ExcelSetAxisTick(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.k().i(), axis.k().j(), axis.k().n());
				if (axis.k().g() != null) {
					if (reader is IExcelChartReader2) {
						((IExcelChartReader2)reader).ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.k().g(), axis.k().b(), axis.k().c(), axis.k().k());
					} else {
						reader.ExcelSetAxisLabels(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.k().g(), axis.k().b());
					}
				}
			}
			if (!axis.j()) {
				reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, axis.j());
			}
		} else {
			reader.ExcelSetAxisMajorGridLine(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, 0, null, false);
			reader.ExcelSetAxisVisible(sheetIndex, chartIndex, plotArea, AxisType.SeriesAxis, axisIndex, false);
		}
	}
	private static void WriteAxisTitle(IExcelChartReader reader, PlotAreaType plotArea, AxisType axisType, short sheetIndex, int chartIndex, int axisIndex, c title) {
		if (title == null) {
			return;
		}
		title.w();
		if (string.IsNullOrEmpty(title.a())) {
			return;
		}
		if (reader is IExcelChartReader6 && title.t() != null) {
			((IExcelChartReader6)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.a(), title.j(), title.ejk(), title.l(), title.h(), title.t().f().X, title.t().f().Y, true, false);
			return;
		}
		if (reader is IExcelChartReader2) {
			((IExcelChartReader2)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.a(), title.j(), title.ejk(), title.l(), title.h());
			return;
		}
		if (reader is IExcelChartReader5 && title.t() != null) {
			((IExcelChartReader5)reader).ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.a(), title.j(), title.ejk(), title.t().f().X, title.t().f().Y, true);
			return;
		}
		reader.ExcelSetAxisTitle(sheetIndex, chartIndex, plotArea, axisType, axisIndex, title.a(), title.j(), title.ejk());
	}
	private static void Write3DView(IExcelChartReader reader, CT_View3D view3D, short sheetIndex, int chartIndex, SeriesType seriesType) {
		View3DInfo viewInfo = CreateView3DInfo(view3D, seriesType);
		if (viewInfo != null) {
			reader.ExcelSetPlotArea3DView(sheetIndex, chartIndex, false, viewInfo);
		}
	}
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
	private static void WriteFloor(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Surface floor, short sheetIndex, int chartIndex) {
		if (floor == null) {
			return;
		}
		cy wall = new cy();
		wall.b(ReadLine(floor.spPr, styleSheet));
		Pattern pattern;
		a(floor.spPr, styleSheet, out pattern);
		if (wall.e() != null) {
			reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.FloorWall, wall.e().c());
		}
		if (pattern != null) {
			reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.FloorWall, pattern.Fill);
		}
	}
	private static void WriteBackWall(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Chart chart, CT_PlotArea plotArea, short sheetIndex, int chartIndex) {
		if (chart.view3D != null) {
			if (chart.backWall != null) {
				cy wall = new cy();
				wall.b(ReadLine(chart.backWall.spPr, styleSheet));
				Pattern pattern;
				a(chart.backWall.spPr, styleSheet, out pattern);
				if (wall.e() != null) {
					reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.BackWall, wall.e().c());
				}
				if (pattern != null) {
					reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.BackWall, pattern.Fill);
				}
			}
			return;
		}
		if (plotArea != null && plotArea.spPr != null) {
			a(reader, sheetIndex, chartIndex, styleSheet, plotArea.spPr);
			return;
		}
		reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.BackWall, new FillInfo(Color.White));
	}
	private static void WriteSideWall(IExcelChartReader reader, CT_OfficeStyleSheet styleSheet, CT_Surface sideWall, short sheetIndex, int chartIndex) {
		if (sideWall == null) {
			return;
		}
		cy wall = new cy();
		wall.b(ReadLine(sideWall.spPr, styleSheet));
		Pattern pattern;
		a(sideWall.spPr, styleSheet, out pattern);
		if (wall.e() != null) {
			reader.ExcelSetWallBorder(sheetIndex, chartIndex, WallType.SideWall, wall.e().c());
		}
		if (pattern != null) {
			reader.ExcelSetWallArea(sheetIndex, chartIndex, WallType.SideWall, pattern.Fill);
		}
	}
}
