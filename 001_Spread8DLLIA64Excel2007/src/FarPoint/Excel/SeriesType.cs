/*
 * Lists the chart types a series can take, from None through area, bar, line, pie, doughnut,
 * radar, scatter, bubble, stock and surface variants.
 */
namespace FarPoint.Excel
{
	/// <summary>
	/// The chart type of a series.
	/// </summary>
	public enum SeriesType
	{
		None,
		Area,
		StackedArea,
		StackedArea100,
		Bar,
		ClusteredBar,
		StackedBar,
		StackedBar100,
		Line,
		StackedLine,
		StackedLine100,
		Pie,
		ExplodedPie,
		PieOfPie,
		BarOfPie,
		Doughnut,
		Radar,
		RadarMaker,
		FillRadar,
		Scatter,
		ScatterLine,
		ScatterSmoothLine,
		Bubble,
		HLCStock,
		OHLCStock,
		VOHLCStock,
		Surface,
		SurfaceWireFrame
	}
}
