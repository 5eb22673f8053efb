namespace FarPoint.Excel
{
	/// <summary>
	/// Line patterns, with the values of MS-XLS LineFormat.lns.
	/// </summary>
	public enum LineStyle
	{
		Solid = 0,
		Dash = 1,
		Dot = 2,
		Dash_dot = 3,
		Dash_dot_dot = 4,
		None = 5
	}
}
