using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Calculates how often values occur within a range of values. 
	/// </summary>
	/// <remarks>
	/// The <see cref="FrequencyFunctionInfo"/> calculates how often values occur within a range of values. 
	/// When you want to count how many times the values fall in a range, use FREQUENCY.
	/// FREQUENCY returns an array and must be entered as an array formula.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Frequency"), FpCategory("Statistical")]
	public class FrequencyFunctionInfo : FunctionInfo
	{
		private class FrequencyArray : CalcArray
		{
			private double[] values;

			public FrequencyArray(double[] values)
			{
				this.values = values;
			}

			public override int RowCount
			{
				get
				{
					return values.Length;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return 1;
				}
			}

			public override object GetValue(int row, int column)
			{
				return values[row];
			}
		}
	}
}
