namespace FarPoint.Excel
{
	/// <summary>
	/// Data point markers, with the values of MS-XLS MarkerFormat.imk; AutoMarker leaves the choice to the chart.
	/// </summary>
	public enum MarkerType
	{
		AutoMarker = -1,
		None = 0,
		Square = 1,
		Diamond_shaped = 2,
		Triangular = 3,
		Square_X = 4,
		Square_Asterisk = 5,
		ShortBar = 6,
		DowJones = ShortBar,
		LongBar = 7,
		Circular = 8,
		Square_PlusSign = 9
	}
}
