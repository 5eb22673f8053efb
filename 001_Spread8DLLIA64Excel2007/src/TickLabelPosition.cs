/// <summary>
/// Where an axis draws its tick labels (ECMA-376 ST_TickLblPos).
/// </summary>
internal enum TickLabelPosition : int
{
	High = 0,
	Low = 1,
	NextTo = 2,
	None = 3,
}
