/*
 * Reads DrawingML chart parts (data label options, per-point formatting and markers, and category,
 * date, value and series axes) into SeriesCache and axis-info objects, then sends the axes and
 * their titles to an IExcelChartReader. ReadAxes is the hub. For each plot area type it picks out
 * the axes whose IDs were gathered for that type and reads each one through ReadCategoryAxis,
 * ReadDateAxis or ReadValueAxis. It then writes them in list order, so index 0 is the primary axis
 * and index 1 the secondary. The axis readers keep tick-mark, label-visibility and gridline
 * settings in fields of a CellStyleInfo attached to the axis. Title fonts and colours fall back to
 * the static CurrentFont, CurrentText and CurrentColor, so these readers depend on that shared
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using FarPoint.Excel;
using FarPoint.Excel.EntityClassLibrary.DrawingML;


	internal partial class ChartXmlConverter
	{
/// <summary>
        /// Add labelset info from datalabels
        /// </summary>
		private static void ReadDataLabelOptions(IExcelChart chart, object[] items, ItemsChoiceType2[] choices, SeriesCache series)
        {
// Label options are read only when there is no chart object or the chart supports cross axes;
// otherwise the series is left as it was.
if (chart == null || chart.SupportCrossAxis())
{
            if (series != null && items != null && choices != null)
            {
                // items and choices are parallel arrays, where choices[i] names the element held
                // in items[i]. If their lengths differ, nothing is read, because entries could not
                // be paired by index.
                if (items.Length == choices.Length)
                {
                    for (int i = 0; i < choices.Length; i++)
                    {
                        if (items[i] != null)
                        {
                            // Boolean elements are told apart only by their choice tag; a
                            // CT_Boolean with any other tag is ignored.
                            if (items[i] is CT_Boolean)
                            {
                                CT_Boolean cboolean = items[i] as CT_Boolean;
                                if (choices[i] == ItemsChoiceType2.showVal)
                                {
                                    series.ShowValuesOnLabels = cboolean.val;
                                }
                                else if (choices[i] == ItemsChoiceType2.showSerName)
                                {
                                    series.ShowSeriesNameOnLabels = cboolean.val;
                                }
                                else if (choices[i] == ItemsChoiceType2.showCatName)
                                {
                                    series.ShowCatogryNameOnLabels = cboolean.val;
                                }
                                else if (choices[i] == ItemsChoiceType2.showBubbleSize)
                                {
                                    series.ShowBubbleSize = cboolean.val;
                                }

                            }
                            else if (items[i] is string)
                            {
                                // A separator that is present but empty is stored as a single
                                // space, so an empty string never reaches LabelSeparator.
                                if (choices[i] == ItemsChoiceType2.separator)
                                {
                                    if (!string.IsNullOrEmpty((string)items[i]))
                                    {
                                        series.LabelSeparator = (string)items[i];
                                    }
                                    else
                                    {
                                        series.LabelSeparator = " ";
                                    }
                                }
                            }
                            else if (items[i] is CT_TextBody)
                            {
                                CT_TextBody body = items[i] as CT_TextBody;
                                if (body.bodyPr != null)
                                {
                                    // Rotation arrives in the file's angle units, and dividing by
                                    // EXCEL_ANGLE_MULTIPLE gives the unit LabelTextRotationAngle
                                    // holds.
                                    series.LabelTextDirection = ExcelXMLHelpers.ConvertST_TextVerticalTypeToTextVerticalType(body.bodyPr.vert);
                                    series.LabelTextRotationAngle = body.bodyPr.rot / ExcelXMLHelpers.EXCEL_ANGLE_MULTIPLE;
                                }
                            }
                            else if (items[i] is CT_NumFmt)
                            {
                                CT_NumFmt fmt = (CT_NumFmt)items[i];

                                // An empty format code keeps whatever LabelNumberFormat the series
                                // already had.
                                if (!string.IsNullOrEmpty(fmt.formatCode))
                                {
                                    series.LabelNumberFormat = fmt.formatCode;
                                }
                            }
                        }
                    }
                }
            }
}
        }

		/// <summary>
		/// Builds a map from point index to Pattern for the points that override the series
		/// formatting, then replaces the series map with it. Points without an idx, or with nothing
		/// to format, are skipped, and when two points share an index the later one wins. If
		/// dataPoints is null or empty, the existing DataPointPattern is kept.
		/// </summary>
		private static void ReadDataPoints(CT_DPt[] dataPoints, CT_OfficeStyleSheet styleSheet, SeriesCache series)
		{
			if (series != null)
			{
				if (dataPoints != null && dataPoints.Length > 0)
				{
					Dictionary<int, Pattern> dictionary = new Dictionary<int, Pattern>();
					CT_DPt[] ctdPtArray = dataPoints;
					for (int i = 0; i < ctdPtArray.Length; i++)
					{
						CT_DPt cTDPt = ctdPtArray[i];
						Pattern pattern;
					int num;
					ChartXmlConverter.ReadDataPoint(cTDPt, styleSheet, out pattern, out num);
						if (num != -1 && pattern != null)
						{
							// On a line series the point pattern is marked as a line pattern and
							// its marker is read, so per-point markers take effect only when the
							// series itself is drawn as lines.
							if (series.SeriesPattern.IsLinePattern)
							{
								pattern.IsLinePattern = true;
								ChartXmlConverter.ReadMarker(cTDPt.marker, styleSheet, pattern);
							}
							dictionary[num] = pattern;
						}
					}
					series.DataPointPattern = dictionary;
				}
			}
		}

		/// <summary>
		/// Returns the point's index, or -1 when idx is absent, and a pattern built from its shape
		/// properties. A marker alone yields an empty Pattern so the caller still records the
		/// point, and an explosion creates a pattern if none exists yet.
		/// </summary>
		private static void ReadDataPoint(CT_DPt dataPoint, CT_OfficeStyleSheet styleSheet, out Pattern pattern, out int index)
		{
			int num;
			if (dataPoint.idx != null)
			{
				num = (int)dataPoint.idx.val;
			}
			else
			{
				num = -1;
			}
			index = num;
			pattern = null;
			if (dataPoint.spPr != null)
			{
				ChartXmlConverter.ReadPattern(dataPoint.spPr, styleSheet, out pattern);
			}
			else if (dataPoint.marker != null && pattern == null)
			{
				pattern = new Pattern();
			}
			if (dataPoint.explosion != null)
			{
				if (pattern == null)
				{
					pattern = new Pattern();
				}
				// Explosion is a percentage, so 25 becomes 0.25.
				pattern.PieExplode = (float)dataPoint.explosion.val / 100f;
			}
		}

		/// <summary>
		/// Sets marker size and shape when the marker names a symbol, and marker border and fill
		/// when it has shape properties. The two parts are independent, so a marker with spPr but
		/// no symbol still gets its border and fill.
		/// </summary>
		private static void ReadMarker(CT_Marker marker, CT_OfficeStyleSheet styleSheet, Pattern pattern)
		{
			if (pattern != null)
			{
				if (marker != null && marker.symbol != null)
				{
				// A missing size falls back to 5.
				pattern.MarkSize = (int)((marker.size == null) ? 5 : marker.size.val);
			switch (marker.symbol.val)
			{
			case ST_MarkerStyle.star:
				pattern.LineMarker = MarkerType.Square_Asterisk;
				break;
			case ST_MarkerStyle.circle:
				pattern.LineMarker = MarkerType.Circular;
				break;
			case ST_MarkerStyle.dash:
				pattern.LineMarker = MarkerType.LongBar;
				break;
			case ST_MarkerStyle.diamond:
				pattern.LineMarker = MarkerType.Diamond_shaped;
				break;
			case ST_MarkerStyle.dot:
				pattern.LineMarker = MarkerType.ShortBar;
				break;
			case ST_MarkerStyle.none:
				pattern.LineMarker = MarkerType.None;
				break;
			case ST_MarkerStyle.plus:
				pattern.LineMarker = MarkerType.Square_PlusSign;
				break;
			// Picture markers are drawn as squares; an unlisted symbol leaves LineMarker
			// unchanged.
			case ST_MarkerStyle.picture:
			case ST_MarkerStyle.square:
				pattern.LineMarker = MarkerType.Square;
				break;
			case ST_MarkerStyle.triangle:
				pattern.LineMarker = MarkerType.Triangular;
				break;
			case ST_MarkerStyle.x:
				pattern.LineMarker = MarkerType.Square_X;
				break;
			default:
				break;
			}
				}
			}
			if (pattern != null && marker != null && marker.spPr != null)
			{
				BorderLine borderLine;
			bool useDefaultStyle;
			FillInfo fillInfo;
			// Marker shape properties go through the same analysis as other shapes, which yields
			// the border and fill used for the marker.
			ChartXmlConverter.AnalyzeShapePropertiesFormat(marker.spPr, styleSheet, out borderLine, out useDefaultStyle, out fillInfo);
				pattern.MarkerBorder = borderLine;
				pattern.MarkerFill = fillInfo;
			}
		}

		/// <summary>
		/// Copies each axis ID as an int, keeping file order.
		/// </summary>
		private static List<int> ToIntList(CT_UnsignedInt[] values)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < values.Length; i++)
			{
				CT_UnsignedInt cTUnsignedInt = values[i];
				list.Add((int)cTUnsignedInt.val);
			}
			return list;
		}

		/// <summary>
		/// Routes the first ID of a chart group's axId list into firstIds and the second into
		/// secondIds, skipping any ID already present; a third or later ID is ignored. For example,
		/// axId [10, 20] read for two groups that share those axes leaves firstIds [10] and
		/// secondIds [20].
		/// </summary>
		private static void SplitAxisIds(CT_UnsignedInt[] axisIds, List<uint> firstIds, List<uint> secondIds)
		{
			for (int i = 0; i < axisIds.Length; i++)
			{
				CT_UnsignedInt cTUnsignedInt = axisIds[i];
				if (i == 0 && !firstIds.Contains(cTUnsignedInt.val))
				{
					firstIds.Add(cTUnsignedInt.val);
				}
				else if (i == 1 && !secondIds.Contains(cTUnsignedInt.val))
				{
					secondIds.Add(cTUnsignedInt.val);
				}
			}
		}

		/// <summary>
		/// Turns a cross position given as a date-axis value into a 1-based category position,
		/// counted from the smallest category value of the first series. Each category string is
		/// tried first as a date, taking its OLE Automation number, and then as an
		/// invariant-culture number; strings that are neither are skipped. If no minimum is found,
		/// it is taken as 1. For example, minimum 40 and value 42 give crossValue 3. With no
		/// series, crossValue stays 1.0.
		/// </summary>
		private static void FindCrossValue(List<SeriesCache> seriesList, out double crossValue, double value)
		{
			int seriesCount = seriesList.Count;
			crossValue = 1.0;
			if (seriesCount > 0)
			{
				SeriesCache seriesCache = seriesList[0];
				List<string> list = seriesCache.CategoryValueList;
				int count = list.Count;
				double minimum = double.MaxValue;
				bool isNumberPattern = true;
				bool noMinimum = true;
				DateTimeConverter dateTimeConverter = new DateTimeConverter();
				for (int i = 0; i < count; i++)
				{
					object obj = null;
				// current starts at minimum, so a category that produces no number cannot lower
				// the minimum.
				double current = minimum;
				try
				{
					obj = dateTimeConverter.ConvertFromInvariantString(list[i]);
				}
				catch
				{
					try
					{
						current = Convert.ToDouble(list[i], System.Globalization.CultureInfo.InvariantCulture);
					}
					catch
					{
						isNumberPattern = false;
					}
				}
				finally
				{
				// isNumberPattern is false only for the entry that just failed both parses; the
				// else branch resets it so the next entry is tried normally.
				if (isNumberPattern)
				{
				if (obj is DateTime)
						{
							current = ((DateTime)obj).ToOADate();
						}
						if (current < minimum)
						{
							minimum = current;
							noMinimum = false;
						}
}
else
isNumberPattern = true;
				}
				}
				if (noMinimum)
				{
					minimum = 1.0;
				}
				crossValue = value - minimum + 1.0;
			}
		}

		/// <summary>
		/// For each plot area type that has value axis IDs, reads the matching axes from the plot
		/// area, then writes category axes, their titles, value axes, their titles, and the series
		/// axis. categoryAxisIds must contain every key of valueAxisIds, because the Dictionary
		/// indexer throws KeyNotFoundException otherwise. The out values give the IDs of a visible
		/// secondary category-side axis and of the secondary value axis, or -1 when there is none.
		/// </summary>
		private static void ReadAxes(IExcelChartReader reader, object[] axes, CT_OfficeStyleSheet styleSheet, short sheet, int chartIndex, SeriesType seriesType, Dictionary<PlotAreaType, List<uint>> categoryAxisIds, Dictionary<PlotAreaType, List<uint>> valueAxisIds, out int secondaryCategoryAxisId, out int secondaryValueAxisId, List<SeriesCache> seriesList)
		{
			secondaryCategoryAxisId = -1;
			secondaryValueAxisId = -1;
			if (axes != null)
			{
				foreach (KeyValuePair<PlotAreaType, List<uint>> keyValuePair in valueAxisIds)
				{
					PlotAreaType key = keyValuePair.Key;
					List<uint> valueIds = keyValuePair.Value;
				List<uint> categoryIds = categoryAxisIds[key];
				List<ChartAxisInfo> categoryAxes = new List<ChartAxisInfo>();
				List<ChartTextInfo> categoryTitles = new List<ChartTextInfo>();
				List<ChartAxisInfo> valueAxes = new List<ChartAxisInfo>();
				List<ChartTextInfo> valueTitles = new List<ChartTextInfo>();
				CategoryAxisInfo categoryAxis = null;
				ChartTextInfo title = null;
				ValueAxisInfo valueAxis = null;
				ChartTextInfo valueTitle = null;
				SeriesAxisInfo seriesAxis = null;
				ChartTextInfo seriesTitle = null;
					object[] array = axes;
					for (int i = 0; i < array.Length; i++)
					{
						object obj = array[i];
						if (obj is CT_CatAx)
						{
							CT_CatAx cTCatAx = obj as CT_CatAx;
							// Only axes whose ID belongs to this plot area type are read, so the
							// axes of other chart groups wait for their own pass.
							if (categoryIds != null && cTCatAx != null && categoryIds.Contains(cTCatAx.axId.val))
							{
								ChartXmlConverter.ReadCategoryAxis(reader as IExcelChart, cTCatAx, styleSheet, out categoryAxis, out title);
								categoryAxes.Add(categoryAxis);
								categoryTitles.Add(title);
							}
						}
						else if (obj is CT_DateAx)
						{
							CT_DateAx cTDateAx = obj as CT_DateAx;
							if (categoryIds != null && cTDateAx != null && categoryIds.Contains(cTDateAx.axId.val))
							{
								ChartXmlConverter.ReadDateAxis(cTDateAx, styleSheet, out categoryAxis, out title);
								categoryAxes.Add(categoryAxis);
								categoryTitles.Add(title);
							}
						}
						else if (obj is CT_ValAx)
						{
							CT_ValAx cTValAx = obj as CT_ValAx;
						// A value axis whose ID is among the category IDs, as on scatter and
						// bubble charts, plays the category role and is written through the
						// category path below.
						if (categoryIds != null && cTValAx != null && categoryIds.Contains(cTValAx.axId.val))
						{
							ChartXmlConverter.ReadValueAxis(cTValAx, styleSheet, out valueAxis, out title);
							categoryAxes.Add(valueAxis);
							categoryTitles.Add(title);
						}
						else if (valueIds != null && cTValAx != null && valueIds.Contains(cTValAx.axId.val))
						{
							ChartXmlConverter.ReadValueAxis(cTValAx, styleSheet, out valueAxis, out valueTitle);
							IExcelChart excelChart = reader as IExcelChart;
							// When the most recent category axis read is a date axis and this
							// value axis crosses at an explicit value, that value is a date
							// number, and FindCrossValue turns it into a category position. This
							// works only if the date axis comes before the value axis in the axes
							// array.
							if ((excelChart == null || excelChart.SupportCrossAxis()) && categoryAxis != null && categoryAxis.GetIsDate() && valueAxis != null && valueAxis.GetLocation() == AxisLocation.Custom)
							{
								IExcelChart crossChart = reader as IExcelChart;
								if (crossChart == null || crossChart.SupportCrossAxis())
								{
									double num = 1.0;
									ChartXmlConverter.FindCrossValue(seriesList, out num, valueAxis.GetCrossValue());
									valueAxis.SetCrossValue(num);
								}
							}
							valueAxes.Add(valueAxis);
							valueTitles.Add(valueTitle);
						}
					}
					else if (obj is CT_SerAx)
					{
						CT_SerAx cTSerAx = obj as CT_SerAx;
						// Series axes are read without an ID check, so if there are several, the
						// last one is kept.
						ChartXmlConverter.ReadSeriesAxis(cTSerAx, styleSheet, out seriesAxis, out seriesTitle);
					}
					}
					foreach (ChartAxisInfo current in valueAxes)
					{
						if (current != null)
						{
							foreach (ChartAxisInfo current2 in categoryAxes)
							{
								if (current2 != null && current2 is CategoryAxisInfo && ((CategoryAxisInfo)current2).GetCrossAxisId() == current.GetId())
								{
									categoryAxis.SetTickBetween(current.GetTickBetween());
								}
							}
						}
					}
					// Only index 0 is written as a category axis, and only if it is a
					// CategoryAxisInfo. Value axes in the category list are written with their
					// index, and a visible one at index 1 becomes the secondary category axis.
					for (int j = 0; j < categoryAxes.Count; j++)
					{
						ChartAxisInfo axis = categoryAxes[j];
						if (axis is CategoryAxisInfo && j == 0)
						{
							CategoryAxisInfo firstAxis = axis as CategoryAxisInfo;
						// For radar charts with two category axes, the first absorbs the second:
						// it is visible if either one is, and its Locked flag (tick labels
						// visible) is set if either has it.
						if (key == PlotAreaType.RadarPlotArea && categoryAxes.Count == 2 && categoryAxes[1] is CategoryAxisInfo)
						{
							CategoryAxisInfo secondAxis = categoryAxes[1] as CategoryAxisInfo;
							firstAxis.SetVisible(firstAxis.GetVisible() || secondAxis.GetVisible());
							if (secondAxis.GetFormat() != null && firstAxis.GetFormat() != null)
							{
								firstAxis.GetFormat().SetLocked(firstAxis.GetFormat().GetLocked() || secondAxis.GetFormat().GetLocked());
							}
						}
						ChartXmlConverter.WriteCategoryAxis(reader, sheet, chartIndex, key, firstAxis);
						}
						else if (axis is ValueAxisInfo)
						{
							ValueAxisInfo numericAxis = axis as ValueAxisInfo;
						ChartXmlConverter.WriteValueAxis(reader, sheet, chartIndex, numericAxis, key, AxisType.CategoryAxis, j);
						if (j == 1 && numericAxis.GetVisible())
						{
							secondaryCategoryAxisId = numericAxis.GetId();
						}
						}
					}
					// Titles are written by position, which matches the axis position because
					// every axis read adds one title entry, null when that axis has no title.
					for (int k = 0; k < categoryTitles.Count; k++)
					{
						ChartTextInfo ds = categoryTitles[k];
						ChartXmlConverter.WriteAxisTitle(reader, key, AxisType.CategoryAxis, sheet, chartIndex, k, ds);
					}
					for (int l = 0; l < valueAxes.Count; l++)
					{
						ChartAxisInfo axis2 = valueAxes[l];
						if (axis2 is ValueAxisInfo)
						{
							ValueAxisInfo numericAxis2 = axis2 as ValueAxisInfo;
							// When the chart cannot cross axes itself and there are several
							// category axes, a secondary value axis is moved to the other side if
							// the axis it crosses is reversed differently from the primary
							// category axis. AtMaximum becomes Auto, and anything else becomes
							// AtMaximum.
							if (l == 1)
							{
								IExcelChart excelChart2 = reader as IExcelChart;
								if (excelChart2 != null && !excelChart2.SupportCrossAxis() && categoryAxes.Count > 1)
								{
									ChartAxisInfo crossedAxis = null;
									foreach (ChartAxisInfo current3 in categoryAxes)
									{
										if (current3.GetId() == numericAxis2.GetCrossAxisId())
										{
											crossedAxis = current3;
											break;
										}
									}
									if (crossedAxis.GetReverse() != categoryAxes[0].GetReverse())
									{
										numericAxis2.SetLocation((numericAxis2.GetLocation() != AxisLocation.AtMaximum) ? AxisLocation.AtMaximum : AxisLocation.Auto);
									}
								}
							}
							ChartXmlConverter.WriteValueAxis(reader, sheet, chartIndex, numericAxis2, key, AxisType.ValueAxis, l);
							if (l == 1)
							{
								secondaryValueAxisId = axis2.GetId();
							}
						}
					}
					for (int num2 = 0; num2 < valueTitles.Count; num2++)
					{
						ChartTextInfo dt = valueTitles[num2];
						ChartXmlConverter.WriteAxisTitle(reader, key, AxisType.ValueAxis, sheet, chartIndex, num2, dt);
					}
					// WriteSeriesAxis is called even when no series axis was read, and seriesAxis
					// is then null; the series axis title is written only when present.
					ChartXmlConverter.WriteSeriesAxis(reader, sheet, chartIndex, seriesAxis, key, AxisType.SeriesAxis, 0);
					if (seriesTitle != null)
					{
						ChartXmlConverter.WriteAxisTitle(reader, key, AxisType.SeriesAxis, sheet, chartIndex, 0, seriesTitle);
					}
				}
			}
		}

		/// <summary>
		/// Builds a CategoryAxisInfo and an optional title from a catAx element; axis stays null
		/// only when catAx is null. The axis's CellStyleInfo carries axis settings: Wrap holds
		/// major tick marks, ShrinkToFit holds minor tick marks, Locked holds visible tick labels,
		/// and the left, top and bottom borders hold the axis line, major gridlines and minor
		/// gridlines.
		/// </summary>
		private static void ReadCategoryAxis(IExcelChart chart, CT_CatAx catAx, CT_OfficeStyleSheet styleSheet, out CategoryAxisInfo axis, out ChartTextInfo title)
		{
			axis = null;
			title = null;
			if (catAx != null)
			{
				if (catAx.title != null)
				{
					title = new ChartTextInfo();
					title.SetText(ChartXmlConverter.DefaultAxisTitle);
					FontStyle fontStyle;
					ChartXmlConverter.ReadTitle(catAx.title, styleSheet, title, 10f, out fontStyle);
					// If the title's own text properties gave no font, the shared CurrentFont is
					// used, rebuilt with the requested style when that style is not Regular. With
					// no CurrentFont, a 10-point font is made from CurrentText.
					if (title.GetFont() == null)
					{
						if (ChartXmlConverter.CurrentFont != null)
						{
							title.SetFont((fontStyle == FontStyle.Regular) ? ChartXmlConverter.CurrentFont : ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentFont.Name, ChartXmlConverter.CurrentFont.Size, fontStyle));
						}
						else
						{
							title.SetFont(ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentText, 10f, fontStyle));
						}
					}
					if (title.GetColor() == Color.Empty)
					{
						title.SetColor(ChartXmlConverter.CurrentColor);
					}
				}
				axis = new CategoryAxisInfo();
				// A missing axId or crossAx becomes -1.
				axis.SetId((catAx.axId != null) ? ((int)catAx.axId.val) : -1);
				axis.SetCrossAxisId((catAx.crossAx != null) ? ((int)catAx.crossAx.val) : -1);
				axis.SetFormat(new CellStyleInfo());
				if (catAx.delete != null && catAx.delete.val)
				{
					axis.SetVisible(false);
				}
				// The current location and cross value are passed in, so a crossing that
				// ReadCrossing leaves alone, such as min, keeps the defaults.
				if (catAx.Item != null)
				{
				double num = axis.GetCrossValue();
					AxisLocation p = axis.GetLocation();
					ChartXmlConverter.ReadCrossing(catAx.Item, ref p, ref num);
					axis.SetCrossValue(num);
					axis.SetLocation(p);
				}
				ChartXmlConverter.ApplyScaling(catAx.scaling, axis);
				ChartXmlConverter.ReadAutoFlag(catAx.auto, axis);
				ChartXmlConverter.ReadLabelOffset(catAx.lblOffset, axis);
				ChartXmlConverter.ReadNumberFormat(catAx.numFmt, axis);
				// tickLblSkip defaults to 1. A value of 3, for example, sets LabelUnit to 3 and
				// turns off automatic label spacing.
				axis.SetLabelUnit((double)ChartXmlConverter.GetTickSkip(catAx.tickLblSkip));
				if (axis.GetLabelUnit() > 1.0)
				{
					axis.SetAutoLabelUnit(false);
				}
				// A tick-mark skip above 1 fixes the major unit; for example, 2 sets Major to 2
				// and turns off AutoMajor and AutoLabelUnit.
				if (catAx.tickMarkSkip != null && catAx.tickMarkSkip.val > 1u)
				{
					axis.SetAutoLabelUnit(false);
					axis.SetAutoMajor(false);
					axis.SetMajor((double)catAx.tickMarkSkip.val);
				}
				// With no majorTickMark element, Wrap (major tick marks) is on.
				if (catAx.majorTickMark == null)
				{
					axis.GetFormat().SetWrap(true);
				}
				else
				{
					axis.GetFormat().SetWrap(ChartXmlConverter.HasTickMark(catAx.majorTickMark));
				}
				axis.GetFormat().SetShrinkToFit(ChartXmlConverter.HasTickMark(catAx.minorTickMark));
				axis.GetFormat().SetLocked(ChartXmlConverter.AreTickLabelsVisible(catAx.tickLblPos));
				axis.GetFormat().SetLeftBorder(ChartXmlConverter.ReadLine(catAx.spPr, styleSheet));
				// A gridline element without shape properties still yields a border, created by
				// BorderInfo(true).
				if (catAx.majorGridlines != null)
				{
					if (catAx.majorGridlines.spPr != null)
					{
						axis.GetFormat().SetTopBorder(ChartXmlConverter.ReadLine(catAx.majorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetTopBorder(new BorderInfo(true));
					}
				}
				if (catAx.minorGridlines != null)
				{
					if (catAx.minorGridlines.spPr != null)
					{
						axis.GetFormat().SetBottomBorder(ChartXmlConverter.ReadLine(catAx.minorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetBottomBorder(new BorderInfo(true));
					}
				}
				ChartXmlConverter.ApplyTextAndFill(catAx.txPr, catAx.spPr, styleSheet, axis.GetFormat());
			}
		}

		/// <summary>
		/// A missing auto element means false, not the axis default.
		/// </summary>
		private static void ReadAutoFlag(CT_Boolean auto, ChartAxisInfo axis)
		{
			if (auto != null)
			{
				axis.SetIsAuto(auto.val);
			}
			else
			{
				axis.SetIsAuto(false);
			}
		}

		/// <summary>
		/// The label offset is copied as a short only when both the element and the axis exist.
		/// </summary>
		private static void ReadLabelOffset(CT_LblOffset offset, CategoryAxisInfo axis)
		{
			if (offset != null)
			{
				if (axis != null)
				{
					axis.SetLabelOffset((short)offset.val);
				}
			}
		}

		private static void ReadNumberFormat(CT_NumFmt numFmt, ChartAxisInfo axis)
		{
			if (numFmt != null)
			{
				if (axis != null)
				{
					// The format code is stored as given, together with the built-in ID that
					// BuiltInNumberFormat maps it to.
					axis.SetFormatId(BuiltInNumberFormat.GetId(numFmt.formatCode));
					axis.SetFormatCode(numFmt.formatCode);
				}
			}
		}

		/// <summary>
		/// An absent skip element means every label is shown, which is 1.
		/// </summary>
		private static uint GetTickSkip(CT_Skip skip)
		{
			uint num = 1u;
			if (skip != null)
			{
				num = skip.val;
			}
			return num;
		}

		/// <summary>
		/// Maps the axis crossing choice: autoZero becomes Auto, max becomes AtMaximum, and an
		/// explicit number becomes Custom with that value. min and any other value leave both refs
		/// unchanged.
		/// </summary>
		private static void ReadCrossing(object crossing, ref AxisLocation location, ref double crossValue)
		{
			if (crossing is CT_Crosses)
			{
				CT_Crosses cTCrosses = (CT_Crosses)crossing;
				ST_Crosses val = cTCrosses.val;
				switch (val)
				{
				case ST_Crosses.autoZero:
					location = AxisLocation.Auto;
					break;
				case ST_Crosses.max:
					location = AxisLocation.AtMaximum;
					break;
				case ST_Crosses.min:
					break;
				default:
					break;
				}
			}
			else if (crossing is CT_Double)
			{
				CT_Double cTDouble = (CT_Double)crossing;
				crossValue = cTDouble.val;
				location = AxisLocation.Custom;
			}
		}

		/// <summary>
		/// Works like ReadCategoryAxis but marks the axis as a date axis. Major and minor units and
		/// scaling are applied only when the base time unit is days or unspecified, so axes based
		/// on months or years keep their defaults. Labels are always set to unit 1 with automatic
		/// spacing.
		/// </summary>
		private static void ReadDateAxis(CT_DateAx dateAx, CT_OfficeStyleSheet styleSheet, out CategoryAxisInfo axis, out ChartTextInfo title)
		{
			axis = null;
			title = null;
			if (dateAx != null)
			{
				if (dateAx.title != null)
				{
					title = new ChartTextInfo();
					title.SetText(ChartXmlConverter.DefaultAxisTitle);
					FontStyle fontStyle;
					ChartXmlConverter.ReadTitle(dateAx.title, styleSheet, title, 10f, out fontStyle);
					if (title.GetFont() == null)
					{
						if (ChartXmlConverter.CurrentFont != null)
						{
							title.SetFont((fontStyle == FontStyle.Regular) ? ChartXmlConverter.CurrentFont : ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentFont.Name, ChartXmlConverter.CurrentFont.Size, fontStyle));
						}
						else
						{
							title.SetFont(ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentText, 10f, fontStyle));
						}
					}
					if (title.GetColor() == Color.Empty)
					{
						title.SetColor(ChartXmlConverter.CurrentColor);
					}
				}
				axis = new CategoryAxisInfo();
				axis.SetIsDate(true);
				axis.SetId((dateAx.axId != null) ? ((int)dateAx.axId.val) : -1);
				axis.SetCrossAxisId((dateAx.crossAx != null) ? ((int)dateAx.crossAx.val) : -1);
				axis.SetFormat(new CellStyleInfo());
				if (dateAx.delete != null && dateAx.delete.val)
				{
					axis.SetVisible(false);
				}
				if (dateAx.Item != null)
				{
				double num = axis.GetCrossValue();
					AxisLocation p = axis.GetLocation();
					ChartXmlConverter.ReadCrossing(dateAx.Item, ref p, ref num);
					axis.SetCrossValue(num);
					axis.SetLocation(p);
				}
				if (dateAx.baseTimeUnit == null || (dateAx.baseTimeUnit != null && dateAx.baseTimeUnit.val == ST_TimeUnit.days))
				{
					ChartXmlConverter.ReadUnits(dateAx.majorUnit, dateAx.minorUnit, axis);
				}
				ChartXmlConverter.ReadAutoFlag(dateAx.auto, axis);
				if (dateAx.baseTimeUnit == null || (dateAx.baseTimeUnit != null && dateAx.baseTimeUnit.val == ST_TimeUnit.days))
				{
					ChartXmlConverter.ApplyScaling(dateAx.scaling, axis);
				}
				ChartXmlConverter.ReadLabelOffset(dateAx.lblOffset, axis);
				ChartXmlConverter.ReadNumberFormat(dateAx.numFmt, axis);
				axis.SetLabelUnit(1.0);
				axis.SetAutoLabelUnit(true);
				axis.GetFormat().SetWrap(ChartXmlConverter.HasTickMark(dateAx.majorTickMark));
				axis.GetFormat().SetShrinkToFit(ChartXmlConverter.HasTickMark(dateAx.minorTickMark));
				axis.GetFormat().SetLocked(ChartXmlConverter.AreTickLabelsVisible(dateAx.tickLblPos));
				axis.GetFormat().SetLeftBorder(ChartXmlConverter.ReadLine(dateAx.spPr, styleSheet));
				if (dateAx.majorGridlines != null)
				{
					if (dateAx.majorGridlines.spPr != null)
					{
						axis.GetFormat().SetTopBorder(ChartXmlConverter.ReadLine(dateAx.majorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetTopBorder(new BorderInfo(true));
					}
				}
				if (dateAx.minorGridlines != null)
				{
					if (dateAx.minorGridlines.spPr != null)
					{
						axis.GetFormat().SetBottomBorder(ChartXmlConverter.ReadLine(dateAx.minorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetBottomBorder(new BorderInfo(true));
					}
				}
				ChartXmlConverter.ApplyTextAndFill(dateAx.txPr, dateAx.spPr, styleSheet, axis.GetFormat());
			}
		}

		/// <summary>
		/// Builds a ValueAxisInfo from valAx with the same title fallbacks and CellStyleInfo
		/// encoding as the category reader, and also reads major and minor units and display units.
		/// </summary>
		private static void ReadValueAxis(CT_ValAx valAx, CT_OfficeStyleSheet styleSheet, out ValueAxisInfo axis, out ChartTextInfo title)
		{
			axis = null;
			title = null;
			if (valAx != null)
			{
				if (valAx.title != null)
				{
					title = new ChartTextInfo();
					title.SetText(ChartXmlConverter.DefaultAxisTitle);
					FontStyle fontStyle;
					ChartXmlConverter.ReadTitle(valAx.title, styleSheet, title, 10f, out fontStyle);
					if (title.GetFont() == null)
					{
						if (ChartXmlConverter.CurrentFont != null)
						{
							title.SetFont((fontStyle == FontStyle.Regular) ? ChartXmlConverter.CurrentFont : ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentFont.Name, ChartXmlConverter.CurrentFont.Size, fontStyle));
						}
						else
						{
							title.SetFont(ChartXmlConverter.CreateFont(ChartXmlConverter.CurrentText, 10f, fontStyle));
						}
					}
				Color color = title.GetColor();
				if (color == Color.Empty)
				{
						title.SetColor(ChartXmlConverter.CurrentColor);
					}
				}
				axis = new ValueAxisInfo();
				axis.SetId((valAx.axId != null) ? ((int)valAx.axId.val) : -1);
				axis.SetCrossAxisId((valAx.crossAx != null) ? ((int)valAx.crossAx.val) : -1);
				if (valAx.delete != null && valAx.delete.val)
				{
					axis.SetVisible(false);
				}
				if (valAx.Item != null)
				{
				double num = axis.GetCrossValue();
					AxisLocation p = axis.GetLocation();
					ChartXmlConverter.ReadCrossing(valAx.Item, ref p, ref num);
					axis.SetCrossValue(num);
					axis.SetLocation(p);
				}
				axis.SetFormat(new CellStyleInfo());
				ChartXmlConverter.ApplyScaling(valAx.scaling, axis);
				ChartXmlConverter.ReadUnits(valAx.majorUnit, valAx.minorUnit, axis);
				ChartXmlConverter.ApplyDisplayUnits(valAx.dispUnits, axis);
				ChartXmlConverter.ReadNumberFormat(valAx.numFmt, axis);
				// A missing majorTickMark counts as having major tick marks.
				if (valAx.majorTickMark != null)
				{
					axis.GetFormat().SetWrap(ChartXmlConverter.HasTickMark(valAx.majorTickMark));
				}
				else
				{
					axis.GetFormat().SetWrap(true);
				}
				axis.GetFormat().SetShrinkToFit(ChartXmlConverter.HasTickMark(valAx.minorTickMark));
				axis.GetFormat().SetLocked(ChartXmlConverter.AreTickLabelsVisible(valAx.tickLblPos));
				// crossBetween midCat sets TickBetween to false and any other value sets it to
				// true; without the element, the axis default stays.
				if (valAx.crossBetween != null)
				{
					axis.SetTickBetween(valAx.crossBetween.val != ST_CrossBetween.midCat);
				}
				axis.GetFormat().SetLeftBorder(ChartXmlConverter.ReadLine(valAx.spPr, styleSheet));
				if (valAx.majorGridlines != null)
				{
					if (valAx.majorGridlines.spPr != null)
					{
						axis.GetFormat().SetTopBorder(ChartXmlConverter.ReadLine(valAx.majorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetTopBorder(new BorderInfo(true));
					}
				}
				if (valAx.minorGridlines != null)
				{
					if (valAx.minorGridlines.spPr != null)
					{
						axis.GetFormat().SetBottomBorder(ChartXmlConverter.ReadLine(valAx.minorGridlines.spPr, styleSheet));
					}
					else
					{
						axis.GetFormat().SetBottomBorder(new BorderInfo(true));
					}
				}
				ChartXmlConverter.ApplyTextAndFill(valAx.txPr, valAx.spPr, styleSheet, axis.GetFormat());
			}
		}

		/// <summary>
		/// Each unit that is present turns its Auto flag off and sets the value; a missing unit
		/// leaves both unchanged.
		/// </summary>
		private static void ReadUnits(CT_AxisUnit majorUnit, CT_AxisUnit minorUnit, ChartAxisInfo axis)
		{
			if (majorUnit != null)
			{
				axis.SetAutoMajor(false);
				axis.SetMajor(majorUnit.val);
			}
			if (minorUnit != null)
			{
				axis.SetAutoMinor(false);
				axis.SetMinor(minorUnit.val);
			}
		}
	}
