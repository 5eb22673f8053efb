namespace FarPoint.Excel
{
	/// <summary>
	/// Where an axis crosses the other one: automatically, at a given value, or at the maximum.
	/// </summary>
	public enum AxisLocation
	{
		Auto = 0,
		Automatic = Auto,
		Custom = 1,
		AtMaximum = 2
	}
}
