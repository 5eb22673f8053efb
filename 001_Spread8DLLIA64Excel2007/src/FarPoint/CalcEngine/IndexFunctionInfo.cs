/*
 * Evaluates INDEX, turning one-based row and column numbers into one element of the first argument
 * or, when either is zero, a window over a whole row or column of it.
 */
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
		public override string Name { get { return "INDEX"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 4; } }

		public override bool AcceptsReference(int i)
		{
			return i == 0;
		}

		public override bool AcceptsMissingArgument(int i)
		{
			return i >= 1;
		}

		public override object Evaluate(object[] args)
		{
			object error = FunctionHelper.Error(args);
			if (error != null)
			{
				return error;
			}
			try
			{
				int rows = CalcHelper.GetRowCount(args[0]);
				int columns = CalcHelper.GetColumnCount(args[0]);
				int row = ArgumentHelper.IsGiven(args, 1) ? FunctionHelper.ToInt(args[1]) : 0;
				int column = ArgumentHelper.IsGiven(args, 2) ? FunctionHelper.ToInt(args[2]) : 0;
				// Only area 1 is handled; any other given area number gives #REF!.
				if (ArgumentHelper.IsGiven(args, 3) && FunctionHelper.ToInt(args[3]) != 1)
				{
					return CalcError.Reference;
				}
				// With a one-row array and no column argument, the lone index selects a column:
				// for {10,20,30} and 2 the result is element (1, 2), which is 20.
				if (rows == 1 && !ArgumentHelper.IsGiven(args, 2))
				{
					column = row;
					row = 1;
				}
				// A zero on a side of length one counts as 1, so an element is returned instead of
				// a one-cell window.
				row = row == 0 && rows == 1 ? 1 : row;
				column = column == 0 && columns == 1 ? 1 : column;
				if (row < 0 || column < 0)
				{
					return CalcError.Value;
				}
				if (row > rows || column > columns)
				{
					return CalcError.Reference;
				}
				if (row > 0 && column > 0)
				{
					return CalcHelper.GetValueFromArray(args[0], row - 1, column - 1);
				}
				// A zero row or column keeps that whole dimension: for a 3-by-4 array with row 0
				// and column 2 the window starts at (0, 1) and is 3 rows by 1 column.
				return new IndexArray(args[0], Math.Max(row - 1, 0), Math.Max(column - 1, 0), row == 0 ? rows : 1, column == 0 ? columns : 1);
			}
			catch (InvalidCastException)
			{
				return CalcError.Value;
			}
		}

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
