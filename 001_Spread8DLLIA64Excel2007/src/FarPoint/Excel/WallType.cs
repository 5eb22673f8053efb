namespace FarPoint.Excel
{
	/// <summary>
	/// The walls and floor of a 3-D chart.
	/// </summary>
	public enum WallType
	{
		Walls,
		FloorWall,
		BackWall,
		SideWall
	}
}
