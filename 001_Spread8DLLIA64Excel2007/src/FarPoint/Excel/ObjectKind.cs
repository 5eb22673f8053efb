namespace FarPoint.Excel
{
	/// <summary>
	/// The kind of chart object a StartBlock/EndBlock or StartObject/EndObject pair encloses (MS-XLS 2.4.253, 2.4.254).
	/// </summary>
	public enum ObjectKind : ushort
	{
		AxisGroup = 0x0000,
		AttachedLabel = 0x0002,
		Axis = 0x0004,
		ChartGroup = 0x0005,
		Dat = 0x0006,
		Frame = 0x0007,
		Legend = 0x0009,
		LegendException = 0x000A,
		Series = 0x000C,
		Sheet = 0x000D,
		DataFormat = 0x000E,
		DropBar = 0x000F,
		AttachedLabelRule = 0x0010
	}
}
