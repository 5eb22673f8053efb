namespace FarPoint.Excel
{
	/// <summary>
	/// Vertical text kinds, named as DrawingML's ST_TextVerticalType.
	/// </summary>
	public enum TextVerticalType
	{
		horz,
		Horizontal = horz,
		vert,
		vert270,
		wordArtVert,
		eaVert,
		mongolianVert,
		wordArtVertRtl
	}
}
