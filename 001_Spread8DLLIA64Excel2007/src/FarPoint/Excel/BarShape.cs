namespace FarPoint.Excel
{
	/// <summary>
	/// The shape of the bars of a 3-D bar chart.
	/// </summary>
	public enum BarShape
	{
		Box,
		Cylinder,
		FullPyramid,
		PartialPyramid,
		FullCone,
		PartialCone
	}
}
