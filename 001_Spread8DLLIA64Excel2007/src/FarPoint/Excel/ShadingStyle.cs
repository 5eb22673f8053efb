namespace FarPoint.Excel
{
	/// <summary>
	/// Gradient fill directions.
	/// </summary>
	public enum ShadingStyle
	{
		None,
		Horizontal,
		Vertical,
		DiagonalUp,
		DiagonalDown,
		FromCorner,
		FromCenter
	}
}
