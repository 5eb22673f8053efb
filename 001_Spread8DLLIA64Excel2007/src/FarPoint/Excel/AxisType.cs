namespace FarPoint.Excel
{
	/// <summary>
	/// Axis kinds, with the values of MS-XLS Axis.wType.
	/// </summary>
	public enum AxisType
	{
		CategoryAxis = 0,
		ValueAxis = 1,
		SeriesAxis = 2
	}
}
