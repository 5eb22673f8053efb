using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns values along a linear trend.
	/// </summary>
	/// <remarks>
	/// The <see cref="TrendFunctionInfo"/> returns values along a linear trend. It fits a linear trend by using 
	/// the least squares method. To learn more about the least squares method, search the Index for 
	/// least squares method in online Help.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Trend"), FpCategory("Statistical")]
	public class TrendFunctionInfo : FunctionInfo
	{
		private class KnownValuesArray : CalcArray
		{
			private double[,] resultArray;

			public KnownValuesArray(double[,] resultArray)
			{
				this.resultArray = resultArray;
			}

			public override int RowCount
			{
				get
				{
					return resultArray.GetLength(0);
				}
			}

			public override int ColumnCount
			{
				get
				{
					return resultArray.GetLength(1);
				}
			}

			public override object GetValue(int row, int column)
			{
				return resultArray[row, column];
			}
		}

		private class SequenceArray : CalcArray
		{
			private int rowCount;
			private int columnCount;

			public SequenceArray(int rowCount, int columnCount)
			{
				this.rowCount = rowCount;
				this.columnCount = columnCount;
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
				return (double)(row * columnCount + column + 1);
			}
		}

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public override string Name
		{
			get
			{
				return "TREND";
			}
		}

		/// <summary>
		/// Gets the minimum number of arguments.
		/// </summary>
		public override int MinArgs
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Gets the maximum number of arguments.
		/// </summary>
		public override int MaxArgs
		{
			get
			{
				return 4;
			}
		}

		/// <summary>
		/// The array arguments take ranges.
		/// </summary>
		public override bool AcceptsReference(int i)
		{
			return i < 3;
		}

		/// <summary>
		/// The optional arguments may be left empty.
		/// </summary>
		public override bool AcceptsMissingArgument(int i)
		{
			return i > 0;
		}

		/// <summary>
		/// Returns the values of the least-squares line (GROWTH: exponential curve) through the known points at
		/// the new x; known x default to 1, 2, 3, ..., new x to the known x.
		/// </summary>
		public override object Evaluate(object[] args)
		{
			double[,] values;
			object error = MatrixMath.Trend(args, new SequenceArray(CalcHelper.GetRowCount(args[0]), CalcHelper.GetColumnCount(args[0])), false, out values);
			return error ?? new KnownValuesArray(values);
		}
	}
}
