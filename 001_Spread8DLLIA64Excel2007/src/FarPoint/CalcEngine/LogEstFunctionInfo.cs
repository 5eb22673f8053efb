using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the parameters of an exponential trend.
	/// </summary>
	/// <remarks>
	/// The <see cref="LogEstFunctionInfo"/> returns the parameters of an exponential trend.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("LogEst"), FpCategory("Statistical")]
	public class LogEstFunctionInfo : FunctionInfo
	{
		private class LogEstValuesArray : CalcArray
		{
			private object[,] resultArray;

			public LogEstValuesArray(object[,] resultArray)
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

		private class LogEstSequenceArray : CalcArray
		{
			private int rowCount;
			private int columnCount;

			public LogEstSequenceArray(int rowCount, int columnCount)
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
				return "LOGEST";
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
			return i < 2;
		}

		/// <summary>
		/// The optional arguments may be left empty.
		/// </summary>
		public override bool AcceptsMissingArgument(int i)
		{
			return i > 0;
		}

		/// <summary>
		/// Returns the least-squares line (LOGEST: exponential curve) through the known points, with its
		/// statistics when asked; known x default to 1, 2, 3, ...
		/// </summary>
		public override object Evaluate(object[] args)
		{
			object result = MatrixMath.Estimate(args, new LogEstSequenceArray(CalcHelper.GetRowCount(args[0]), CalcHelper.GetColumnCount(args[0])), true);
			return result is object[,] ? new LogEstValuesArray((object[,])result) : result;
		}
	}
}
