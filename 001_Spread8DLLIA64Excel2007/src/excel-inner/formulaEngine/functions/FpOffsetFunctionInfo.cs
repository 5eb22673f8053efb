using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns a reference offset from a given reference.
	/// </summary>
	[Serializable()]
	[ExcelFunction("Offset"), FpCategory("LookupandReference")]
	public class OffsetFunctionInfo : FunctionInfo
	{
		private class OffsetReference : CalcReference
		{
			private CalcReference source;
			private int row;
			private int column;
			private int rowCount;
			private int columnCount;

			public OffsetReference(CalcReference source, int offsetRow, int offsetColumn, int rowCount, int columnCount)
			{
				this.source = source;
				this.row = offsetRow;
				this.column = offsetColumn;
				this.rowCount = rowCount;
				this.columnCount = columnCount;
			}

			public override int RowOffset
			{
				get
				{
					return row;
				}
			}
			
			public override int RowSpan
			{
                get { return rowCount; }
			}

			public override int ColumnOffset
			{
				get
				{
					return column;
				}
			}

            public override int ColumnSpan
            {
                get { return columnCount; }
            }

			public override object GetValue(int row, int column)
			{
				return source.GetValue(row, column);
			}

			public override bool IsSubtotal(int row, int column)
			{
				return source.IsSubtotal(row, column);
			}

			public override CalcReference GetSource()
			{
				return source;
			}
		}
	}
}
