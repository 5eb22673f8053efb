namespace FarPoint.Excel
{
	/// <summary>
	/// The kind of plot area a chart draws its series in.
	/// </summary>
	public enum PlotAreaType
	{
		EmptyPlotArea,
		YPlotArea,
		XYPlotArea,
		XYZPlotArea,
		PiePlotArea,
		DoughnutPlotArea,
		RadarPlotArea
	}
}
