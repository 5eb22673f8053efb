namespace FarPoint.Excel
{
	/// <summary>
	/// Legend positions, with the values of MS-XLS Legend.wType.
	/// </summary>
	public enum LegendPosition
	{
		Bottom = 0,
		TopRight = 1,
		Top = 2,
		Right = 3,
		Left = 4
	}
}
