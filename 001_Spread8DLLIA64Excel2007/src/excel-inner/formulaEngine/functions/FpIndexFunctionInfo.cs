using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns an element value or an array of element.
	/// </summary>
	[Serializable()]
	[ExcelFunction("Index"), FpCategory("LookupandReference")]
	public class IndexFunctionInfo : FunctionInfo
	{
		private class IndexArray : CalcArray
		{
			private object array;
			private int row;
			private int column;
			private int rowCount;
			private int columnCount;

			public IndexArray(object array, int row, int column, int rowCount, int colCount)
			{
				this.array = array;
				this.row = row;
				this.column = column;
				this.rowCount = rowCount;
				this.columnCount = colCount;
			}

			public override int RowCount
			{
				get
				{
					return rowCount;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return columnCount;
				}
			}

			public override object GetValue(int row, int column)
			{
				return CalcHelper.GetValueFromArray(array, this.row + row, this.column + column);
			}
		}
	}
}
