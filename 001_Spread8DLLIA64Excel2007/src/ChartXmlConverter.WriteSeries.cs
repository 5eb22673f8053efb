/*
 * Builds DrawingML chart objects for radar charts, plus the shared pieces that series need: data
 * labels, markers, per-point overrides, axis id arrays, and category or value sources. A source is
 * either a formula reference with an optional cached copy of its values, or literal inline data.
 * AddRadarChart creates the chart, sets its style and axis ids, then FillRadarSeries turns each
 * SeriesCache into a series through CreateRadarSeries, which calls the source, marker, label and
 * data-point builders. Label blocks are two parallel lists, item objects and ItemsChoiceType2
 * element names, that must stay aligned index by index. Axis ids are fixed offsets added to a
 * base, so the same base always yields the same ids.
 */
using System;
using System.Collections.Generic;

internal partial class ChartXmlConverter
{
	/// <summary>
	/// Builds a label block that writes only the flags that are true; false flags produce no
	/// element at all. The result is never null, even when every flag is false. Items and element
	/// names are appended in pairs, so index i of Items is the element named at index i of
	/// ItemsElementName. The order is numFmt (if any), txPr, separator (if any), then category,
	/// series, value and bubble-size flags.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls CreateDataLabels(bool showCategoryName, bool showSeriesName, bool showValue, bool showBubbleSize, string separator, FarPoint.Excel.TextVerticalType textDirection, int rotationAngle, string numberFormat)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls res = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls();
		List<object> items = new List<object>();
		List<FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2> elementNames = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2>();
		// AddNumberFormat appends to both lists or to neither, so alignment holds whether or not a
		// format is given.
		AddNumberFormat(items, elementNames, numberFormat);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody item = CreateRotatedTextBody(textDirection, rotationAngle);
		items.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item2 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.txPr;
		elementNames.Add(item2);
		// A null or empty separator adds no element and no item.
		if (!string.IsNullOrEmpty(separator))
		{
			items.Add(separator);
			FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item4 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.separator;
			elementNames.Add(item4);
		}
		// Here the element name is added before its item, unlike the txPr pair above; both happen
		// in the same branch, so the two lists stay the same length.
		if (showCategoryName)
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item5 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showCatName;
			elementNames.Add(item5);
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean categoryFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
			categoryFlag.val = true;
			items.Add(categoryFlag);
		}
		if (showSeriesName)
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item6 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showSerName;
			elementNames.Add(item6);
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean seriesFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
			seriesFlag.val = true;
			items.Add(seriesFlag);
		}
		if (showValue)
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item3 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showVal;
			elementNames.Add(item3);
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean valueFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
			valueFlag.val = true;
			items.Add(valueFlag);
		}
		if (showBubbleSize)
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item7 = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showBubbleSize;
			elementNames.Add(item7);
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean bubbleFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
			bubbleFlag.val = true;
			items.Add(bubbleFlag);
		}
		res.Items = items.ToArray();
		res.ItemsElementName = elementNames.ToArray();
		return res;
	}

	/// <summary>
	/// Appends one radar chart to charts, tied to the category and value axis ids derived from
	/// axisIdBase.
	/// </summary>
	private static void AddRadarChart(int axisIdBase, FarPoint.Excel.SeriesType seriesType, bool isSecondary, List<object> charts, List<FarPoint.Excel.SeriesCache> seriesList)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart radarChart = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart();
		radarChart.radarStyle = CreateRadarStyle(seriesType);
		// A secondary chart on base 0 is moved to base 10 so its axis ids differ from the primary
		// ones; e.g. base 0 secondary gives 10+CategoryAxisId and 10+ValueAxisId. A nonzero base
		// is used as given even for a secondary chart.
		if (isSecondary && axisIdBase == 0)
		{
			radarChart.axId = CreateAxisIds(axisIdBase + 10);
		}
		else
		{
			radarChart.axId = CreateAxisIds(axisIdBase);
		}
		FillRadarSeries(radarChart, seriesList);
		charts.Add(radarChart);
	}

	/// <summary>
	/// Maps the three radar series types to a radar style; any other type leaves val as the
	/// constructor set it.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarStyle CreateRadarStyle(FarPoint.Excel.SeriesType seriesType)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarStyle radarStyle = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarStyle();
		if (seriesType == FarPoint.Excel.SeriesType.Radar)
		{
			radarStyle.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_RadarStyle.standard;
		}
		else if (seriesType == FarPoint.Excel.SeriesType.RadarMaker)
		{
			radarStyle.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_RadarStyle.marker;
		}
		else if (seriesType == FarPoint.Excel.SeriesType.FillRadar)
		{
			radarStyle.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_RadarStyle.filled;
		}
		return radarStyle;
	}

	/// <summary>
	/// A null list leaves ser untouched, while an empty list, or one holding only nulls, gives an
	/// empty array. Null entries are skipped.
	/// </summary>
	private static void FillRadarSeries(FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarChart radarChart, List<FarPoint.Excel.SeriesCache> seriesList)
	{
		if (seriesList != null)
		{
			List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer> seriesItems = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer>();
			foreach (FarPoint.Excel.SeriesCache item in seriesList)
			{
				if (item != null)
				{
					// varyColors is replaced for every non-null series, so the chart ends up with
					// the VaryColors of the last non-null series in the list.
					radarChart.varyColors = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
					radarChart.varyColors.val = item.VaryColors;
					FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer radarSeries = CreateRadarSeries(item);
					if (radarSeries != null)
					{
						seriesItems.Add(radarSeries);
					}
				}
			}
			radarChart.ser = seriesItems.ToArray();
		}
	}

	/// <summary>
	/// Returns null only for a null series. The name, category and value sources each choose a
	/// formula reference when a formula is present and literal data otherwise. Markers, labels and
	/// per-point overrides are then added.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer CreateRadarSeries(FarPoint.Excel.SeriesCache series)
	{
		if (series == null)
		{
			return null;
		}
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer radarSeries = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_RadarSer();
		// idx and order both come from SeriesIndex, so series are drawn in index order; a negative
		// index wraps as described at CreateUnsignedInt.
		radarSeries.idx = CreateUnsignedInt(series.SeriesIndex);
		radarSeries.order = CreateUnsignedInt(series.SeriesIndex);
		// tx is set when either the name or the formula is non-empty, which matches what
		// CreateSeriesText needs to produce content.
		if (!string.IsNullOrEmpty(series.SeriesName) || !string.IsNullOrEmpty(series.SeriesNameFormula))
		{
			radarSeries.tx = CreateSeriesText(series.SeriesName, series.SeriesNameFormula);
		}
		// With no category formula, CreateCategoryLiteral returns null for a null or empty list,
		// so cat is then left null.
		if (!string.IsNullOrEmpty(series.CategotyFormula))
		{
			radarSeries.cat = CreateCategoryReference(series.CategotyFormula, series.CategoryValueList);
		}
		else
		{
			radarSeries.cat = CreateCategoryLiteral(series.CategoryValueList);
		}
		// The same choice applies to values: with no formula and no values, val stays null.
		if (!string.IsNullOrEmpty(series.ValueFormula))
		{
			radarSeries.val = CreateValueReference(series.ValueFormula, series.ValueList, series.NumberFormat);
		}
		else
		{
			radarSeries.val = CreateNumberLiteral(series.ValueList, series.NumberFormat);
		}
		radarSeries.spPr = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties();
		ApplyPattern(radarSeries.spPr, series.SeriesPattern);
		// Only Radar and RadarMaker get markers; FillRadar series get none.
		if (series.SeriesType == FarPoint.Excel.SeriesType.Radar || series.SeriesType == FarPoint.Excel.SeriesType.RadarMaker)
		{
			// CreateMarker returns null for AutoMarker, in which case no marker element is written
			// and the marker border and fill are skipped.
			radarSeries.marker = CreateMarker(series.SeriesPattern.LineMarker, series.SeriesPattern.MarkSize);
			if (radarSeries.marker != null)
			{
				radarSeries.marker.spPr = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties();
				ApplyBorder(radarSeries.marker.spPr, series.SeriesPattern.MarkerBorder);
				ApplyFill(radarSeries.marker.spPr, series.SeriesPattern.MarkerFill);
			}
		}
		// Returns null when category name, series name and value are all off, so dLbls is then
		// omitted.
		radarSeries.dLbls = CreateSeriesDataLabels(series.ShowCatogryNameOnLabels, series.ShowSeriesNameOnLabels, series.ShowValuesOnLabels, series.LabelSeparator, series.SeriesType, series.LabelTextDirection, series.LabelTextRotationAngle, series.LabelNumberFormat);
		if (series.DataPointPattern != null && series.DataPointPattern.Count > 0)
		{
			radarSeries.dPt = CreateDataPoints(series.DataPointPattern);
		}
		return radarSeries;
	}

	/// <summary>
	/// AutoMarker yields null, meaning no marker element. None yields a marker whose symbol is none
	/// and which has no size. Every other type gets a size and a mapped symbol.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Marker CreateMarker(FarPoint.Excel.MarkerType markerType, int markerSize)
	{
		if (markerType == FarPoint.Excel.MarkerType.AutoMarker)
		{
			return null;
		}
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Marker marker = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Marker();
		marker.symbol = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_MarkerStyle();
		if (markerType != FarPoint.Excel.MarkerType.None)
		{
			marker.size = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_MarkerSize();
			// The cast keeps only the low 8 bits, so a size of 300 becomes 44.
			marker.size.val = (byte)markerSize;
		}
		// A marker type not listed here still gets a size, but symbol.val keeps the value
		// CT_MarkerStyle was constructed with.
		switch (markerType)
		{
			case FarPoint.Excel.MarkerType.Square_Asterisk:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.star;
				break;
			}
			case FarPoint.Excel.MarkerType.None:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.none;
				break;
			}
			case FarPoint.Excel.MarkerType.Square:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.square;
				break;
			}
			case FarPoint.Excel.MarkerType.Diamond_shaped:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.diamond;
				break;
			}
			case FarPoint.Excel.MarkerType.Triangular:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.triangle;
				break;
			}
			case FarPoint.Excel.MarkerType.Square_X:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.x;
				break;
			}
			case FarPoint.Excel.MarkerType.ShortBar:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.dot;
				break;
			}
			case FarPoint.Excel.MarkerType.LongBar:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.dash;
				break;
			}
			case FarPoint.Excel.MarkerType.Circular:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.circle;
				break;
			}
			case FarPoint.Excel.MarkerType.Square_PlusSign:
			{
				marker.symbol.val = FarPoint.Excel.EntityClassLibrary.DrawingML.ST_MarkerStyle.plus;
				break;
			}
		}
		return marker;
	}

	/// <summary>
	/// Returns a single id: base plus ValueAxisId for a value axis, or base plus CategoryAxisId
	/// otherwise.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt CreateAxisId(int axisIdBase, bool isValueAxis)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt axisId = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		if (isValueAxis)
		{
			axisId.val = (uint)(axisIdBase + ValueAxisId);
		}
		else
		{
			axisId.val = (uint)(axisIdBase + CategoryAxisId);
		}
		return axisId;
	}

	/// <summary>
	/// Returns three ids in the order category, value, series, each offset by the same base.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt[] CreateThreeAxisIds(int axisIdBase)
	{
		List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt> axisIds = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt>();
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt item = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		item.val = (uint)(axisIdBase + CategoryAxisId);
		axisIds.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt item2 = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		item2.val = (uint)(axisIdBase + ValueAxisId);
		axisIds.Add(item2);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt item3 = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		item3.val = (uint)(axisIdBase + SeriesAxisId);
		axisIds.Add(item3);
		return axisIds.ToArray();
	}

	/// <summary>
	/// Returns two ids, category then value; e.g. base 10 gives [10+CategoryAxisId,
	/// 10+ValueAxisId].
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt[] CreateAxisIds(int axisIdBase)
	{
		List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt> axisIds = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt>();
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt item = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		item.val = (uint)(axisIdBase + CategoryAxisId);
		axisIds.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt item2 = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		item2.val = (uint)(axisIdBase + ValueAxisId);
		axisIds.Add(item2);
		return axisIds.ToArray();
	}

	/// <summary>
	/// Makes one CT_DPt per dictionary entry, using the key as the point index, in the dictionary's
	/// enumeration order. A null or empty dictionary gives null.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DPt[] CreateDataPoints(Dictionary<int, FarPoint.Excel.Pattern> patterns)
	{
		if (patterns != null && patterns.Count > 0)
		{
			List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DPt> dataPoints = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DPt>();
			foreach (KeyValuePair<int, FarPoint.Excel.Pattern> item in patterns)
			{
				FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DPt dataPoint = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DPt();
				dataPoint.idx = CreateUnsignedInt(item.Key);
				FarPoint.Excel.Pattern value = item.Value;
				dataPoint.spPr = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties();
				// A line pattern that has a border gets only that border; any other pattern is
				// applied in full.
				if (value.IsLinePattern && value.Border != null)
				{
					ApplyBorder(dataPoint.spPr, value.Border);
				}
				else
				{
					ApplyPattern(dataPoint.spPr, value);
				}
				// AutoMarker skips the marker entirely, so CreateMarker's null return is reached
				// here only through its own check.
				if (value.LineMarker != FarPoint.Excel.MarkerType.AutoMarker)
				{
					dataPoint.marker = CreateMarker(value.LineMarker, value.MarkSize);
					if (dataPoint.marker != null)
					{
						// Unlike CreateRadarSeries, marker shape properties are created only when
						// a border or fill exists, so a marker with neither has no spPr.
						if (value.MarkerBorder != null || value.MarkerFill != null)
						{
							dataPoint.marker.spPr = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_ShapeProperties();
							ApplyBorder(dataPoint.marker.spPr, value.MarkerBorder);
							ApplyFill(dataPoint.marker.spPr, value.MarkerFill);
						}
					}
				}
				if (value.FInvertNeg)
				{
					dataPoint.invertIfNegative = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
					dataPoint.invertIfNegative.val = true;
				}
				// PieExplode is a fraction scaled to a percentage: 0.25 becomes 25, and 0.125
				// becomes 12.5, which Math.Round rounds to even, giving 12. Zero or negative
				// values write no explosion.
				if (value.PieExplode > 0f)
				{
					dataPoint.explosion = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
					dataPoint.explosion.val = (uint)Math.Round((double)(value.PieExplode * 100f));
				}
				dataPoints.Add(dataPoint);
			}
			return dataPoints.ToArray();
		}
		return null;
	}

	/// <summary>
	/// Adds a numFmt item and its element name only when formatCode is non-empty.
	/// </summary>
	private static void AddNumberFormat(List<object> items, List<FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2> elementNames, string formatCode)
	{
		if (!string.IsNullOrEmpty(formatCode))
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumFmt numFmt = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumFmt();
			// sourceLinkedSpecified is set so the false sourceLinked value counts as present
			// rather than absent.
			numFmt.sourceLinkedSpecified = true;
			numFmt.sourceLinked = false;
			numFmt.formatCode = formatCode;
			items.Add(numFmt);
			elementNames.Add(FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.numFmt);
		}
	}

	/// <summary>
	/// Returns null only when category name, series name and value are all false. Otherwise it
	/// writes every flag explicitly, false ones included: legend key (false), category, series,
	/// value or bubble size, and percent (false). Each element name is appended together with its
	/// item, keeping the two lists aligned.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls CreateSeriesDataLabels(bool showCategoryName, bool showSeriesName, bool showValue, string separator, FarPoint.Excel.SeriesType seriesType, FarPoint.Excel.TextVerticalType textDirection, int rotationAngle, string numberFormat)
	{
		if (!showCategoryName)
		{
			// Category name alone is enough to produce labels; the inner test is reached only when
			// it is off.
			if (!showSeriesName && !showValue)
			{
				return null;
			}
		}
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls dataLabels = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_DLbls();
		List<object> items = new List<object>();
		List<FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2> elementNames = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2>();
		AddNumberFormat(items, elementNames, numberFormat);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_TextBody textBody = CreateRotatedTextBody(textDirection, rotationAngle);
		items.Add(textBody);
		FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2 item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.txPr;
		elementNames.Add(item);
		if (!string.IsNullOrEmpty(separator))
		{
			items.Add(separator);
			item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.separator;
			elementNames.Add(item);
		}
		// item is reused for each element name, and every reassignment is followed by an append to
		// both lists.
		item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showLegendKey;
		elementNames.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean legendKeyFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
		legendKeyFlag.val = false;
		items.Add(legendKeyFlag);
		item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showCatName;
		elementNames.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean categoryFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
		categoryFlag.val = showCategoryName;
		items.Add(categoryFlag);
		item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showSerName;
		elementNames.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean seriesFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
		seriesFlag.val = showSeriesName;
		items.Add(seriesFlag);
		// For bubble series the showValue flag is written as showBubbleSize instead of showVal;
		// e.g. showValue true on a Bubble series writes showBubbleSize true and no showVal
		// element.
		if (seriesType == FarPoint.Excel.SeriesType.Bubble)
		{
			item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showBubbleSize;
		}
		else
		{
			item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showVal;
		}
		elementNames.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean valueFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
		valueFlag.val = showValue;
		items.Add(valueFlag);
		item = FarPoint.Excel.EntityClassLibrary.DrawingML.ItemsChoiceType2.showPercent;
		elementNames.Add(item);
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean percentFlag = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_Boolean();
		percentFlag.val = false;
		items.Add(percentFlag);
		dataLabels.Items = items.ToArray();
		dataLabels.ItemsElementName = elementNames.ToArray();
		return dataLabels;
	}

	/// <summary>
	/// In an unchecked context a negative value wraps, so -1 becomes 4294967295.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt CreateUnsignedInt(int value)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt result = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
		result.val = (uint)value;
		return result;
	}

	/// <summary>
	/// When a formula is present it wins, and a non-empty name becomes its one-entry cache. Without
	/// a formula, the name is stored as a plain string. With neither, Item stays null.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SerTx CreateSeriesText(string name, string formula)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SerTx seriesText = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_SerTx();
		if (!string.IsNullOrEmpty(formula))
		{
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef strRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef();
			strRef.f = formula;
			if (!string.IsNullOrEmpty(name))
			{
				List<string> names = new List<string>();
				names.Add(name);
				strRef.strCache = CreateStringData(names);
			}
			seriesText.Item = strRef;
		}
		else
		{
			if (!string.IsNullOrEmpty(name))
			{
				seriesText.Item = name;
			}
		}
		return seriesText;
	}

	/// <summary>
	/// Creates a reference with no cache, or returns null when the formula is null or empty.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource CreateStringReference(string formula)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource dataSource = null;
		if (!string.IsNullOrEmpty(formula))
		{
			dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource();
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef strRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef();
			strRef.f = formula;
			dataSource.Item = strRef;
		}
		return dataSource;
	}

	/// <summary>
	/// Null or empty formula gives null. The cache is added only when values are present, so a
	/// formula with no values gives a bare reference.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource CreateCategoryReference(string formula, List<string> values)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource dataSource = null;
		if (!string.IsNullOrEmpty(formula))
		{
			dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource();
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef strRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrRef();
			strRef.f = formula;
			if (values != null && values.Count > 0)
			{
				strRef.strCache = CreateStringData(values);
			}
			dataSource.Item = strRef;
		}
		return dataSource;
	}

	/// <summary>
	/// Returns null for a null or empty list; otherwise ptCount equals the list length and the
	/// points follow in list order.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrData CreateStringData(List<string> values)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrData strData = null;
		if (values != null)
		{
			if (values.Count > 0)
			{
				strData = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrData();
				strData.ptCount = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
				strData.ptCount.val = (uint)values.Count;
				strData.pt = CreateStringPoints(values);
			}
		}
		return strData;
	}

	/// <summary>
	/// Numeric counterpart of CreateCategoryReference; formatCode reaches the output only through
	/// the cache, so it is dropped when there are no values.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource CreateNumericCategoryReference(string formula, List<double> values, string formatCode)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource dataSource = null;
		if (!string.IsNullOrEmpty(formula))
		{
			dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource();
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef numRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef();
			numRef.f = formula;
			if (values != null && values.Count > 0)
			{
				numRef.numCache = CreateNumData(values, formatCode);
			}
			dataSource.Item = numRef;
		}
		return dataSource;
	}

	/// <summary>
	/// Returns null for a null or empty list; otherwise it wraps CreateNumData's result directly,
	/// with no formula.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource CreateNumericCategoryLiteral(List<double> values, string formatCode)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource dataSource = null;
		if (values != null)
		{
			if (values.Count > 0)
			{
				dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource();
				dataSource.Item = CreateNumData(values, formatCode);
			}
		}
		return dataSource;
	}

	/// <summary>
	/// Same point layout as CreateStringData, but wrapped in a data source with no formula; returns
	/// null when there are no values.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource CreateCategoryLiteral(List<string> values)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource dataSource = null;
		if (values != null)
		{
			if (values.Count > 0)
			{
				dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_AxDataSource();
				FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrData strData = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrData();
				strData.ptCount = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_UnsignedInt();
				strData.ptCount.val = (uint)values.Count;
				strData.pt = CreateStringPoints(values);
				dataSource.Item = strData;
			}
		}
		return dataSource;
	}

	/// <summary>
	/// Each string's list position becomes its idx, e.g. ["Q1","Q2"] gives idx 0 "Q1" and idx 1
	/// "Q2". A null list yields an empty array, and null entries are kept as null values.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrVal[] CreateStringPoints(List<string> values)
	{
		List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrVal> points = new List<FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrVal>();
		// The loop condition only guards against a null list; the real exit is the count check
		// below.
		for (int index = 0; values != null; index++)
		{
			if (index >= values.Count)
			{
				break;
			}
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrVal point = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_StrVal();
			point.idx = (uint)index;
			point.v = values[index];
			points.Add(point);
		}
		return points.ToArray();
	}

	/// <summary>
	/// Unlike CreateValueReference, the cache here holds only the format code and no points, and it
	/// is created only when a format is given.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource CreateNumberReference(string formula, string formatCode)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource dataSource = null;
		if (!string.IsNullOrEmpty(formula))
		{
			dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource();
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef numRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef();
			numRef.f = formula;
			if (!string.IsNullOrEmpty(formatCode))
			{
				numRef.numCache = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumData();
				numRef.numCache.formatCode = formatCode;
			}
			dataSource.Item = numRef;
		}
		return dataSource;
	}

	/// <summary>
	/// Returns null for a null or empty list, which leaves a series' val unset.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource CreateNumberLiteral(List<double> values, string formatCode)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource dataSource = null;
		if (values != null)
		{
			if (values.Count > 0)
			{
				dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource();
				dataSource.Item = CreateNumData(values, formatCode);
			}
		}
		return dataSource;
	}

	/// <summary>
	/// Null or empty formula gives null. formatCode is used only inside the cache, so with no
	/// values the reference carries no format.
	/// </summary>
	private static FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource CreateValueReference(string formula, List<double> values, string formatCode)
	{
		FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource dataSource = null;
		if (!string.IsNullOrEmpty(formula))
		{
			dataSource = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumDataSource();
			FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef numRef = new FarPoint.Excel.EntityClassLibrary.DrawingML.CT_NumRef();
			numRef.f = formula;
			if (values != null && values.Count > 0)
			{
				numRef.numCache = CreateNumData(values, formatCode);
			}
			dataSource.Item = numRef;
		}
		return dataSource;
	}
}
