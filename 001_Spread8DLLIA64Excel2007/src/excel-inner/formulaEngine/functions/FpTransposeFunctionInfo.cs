using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the transpose of an array.
	/// </summary>
	/// <remarks>
	/// The <see cref="TransposeFunctionInfo"/> returns the transpose of a array.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Transpose"), FpCategory("LookupandReference")]
	public class TransposeFunctionInfo : FunctionInfo
	{
		private class TransposedArray : CalcArray
		{
			private object array;

			public TransposedArray(object array)
			{
				this.array = array;
			}

			public override int RowCount
			{
				get
				{
					return CalcHelper.GetRowCount(array);
				}
			}

			public override int ColumnCount
			{
				get
				{
                    return CalcHelper.GetColumnCount(array);
				}
			}

			public override object GetValue(int row, int column)
			{
				return CalcHelper.GetValueFromArray(array, column, row);
			}
		}
	}
}
