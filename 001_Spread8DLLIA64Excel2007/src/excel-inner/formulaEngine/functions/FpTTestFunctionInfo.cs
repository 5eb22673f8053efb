using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the on the Student's t test.
	/// </summary>
	/// <remarks>
	/// The <see cref="TTestFunctionInfo"/> returns the probability associated with a Student's t test.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("TTest"), FpCategory("Statistical")]
	public class TTestFunctionInfo : FunctionInfo
	{
		private class ValueRowArray : CalcArray
		{
			private object[] array;

			public ValueRowArray(object[] values)
			{
				this.array = values;
			}

			public override int RowCount
			{
				get
				{
					return 1;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return array.Length;
				}
			}

			public override object GetValue(int row, int column)
			{
				return array[column];
			}
		}
	}
}
