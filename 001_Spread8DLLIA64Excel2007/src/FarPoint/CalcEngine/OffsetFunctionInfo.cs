/*
 * Evaluates OFFSET by building a CalcReference that shares the source reference's cells but
 * reports a shifted origin and size. The shift amounts are added to the source's Row and Column,
 * and a negative height or width grows the area up or left from that point. The result is checked
 * against fixed bounds before it is returned.
 */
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
		public override string Name { get { return "OFFSET"; } }
		public override int MinArgs { get { return 3; } }
		public override int MaxArgs { get { return 5; } }

		public override bool AcceptsReference(int i)
		{
			return i == 0;
		}

		public override bool AcceptsMissingArgument(int i)
		{
			return i >= 3;
		}

		public override bool IsVolatile()
		{
			return true;
		}

		public override object Evaluate(object[] args)
		{
			object error = FunctionHelper.Error(args);
			if (error != null)
			{
				return error;
			}
			CalcReference source = args[0] as CalcReference;
			if (source == null)
			{
				return CalcError.Value;
			}
			try
			{
				int row = source.Row + FunctionHelper.ToInt(args[1]);
				int column = source.Column + FunctionHelper.ToInt(args[2]);
				int height = ArgumentHelper.IsGiven(args, 3) ? FunctionHelper.ToInt(args[3]) : source.RowCount;
				int width = ArgumentHelper.IsGiven(args, 4) ? FunctionHelper.ToInt(args[4]) : source.ColumnCount;
				// A negative size ends at the shifted cell: from row 10 with height -3, row
				// becomes 10 + min(-2, 0) = 8 and height becomes 3, covering rows 8 to 10.
				row += Math.Min(height + 1, 0);
				column += Math.Min(width + 1, 0);
				height = Math.Abs(height);
				width = Math.Abs(width);
				// A zero size gives #REF!, as does an area that would start before row or column 0
				// or run past 1048576 rows or 16384 columns.
				if (height == 0 || width == 0 || row < 0 || column < 0 || row + height > 1048576 || column + width > 16384)
				{
					return CalcError.Reference;
				}
				return new OffsetReference(source, row, column, height, width);
			}
			catch (InvalidCastException)
			{
				return CalcError.Value;
			}
		}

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

			public override int Row
			{
				get
				{
					return row;
				}
			}
			
			public override int RowCount
			{
                get { return rowCount; }
			}

			public override int Column
			{
				get
				{
					return column;
				}
			}

            public override int ColumnCount
            {
                get { return columnCount; }
            }

			/// <summary>
			/// Indexes go to the source unchanged, so callers must pass absolute cells, as
			/// CalcConvert.ReferenceArray does by adding Row and Column.
			/// </summary>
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
