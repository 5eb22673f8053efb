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
			private int width;
			private int height;

			public LogEstSequenceArray(int width, int height)
			{
				this.width = width;
				this.height = height;
			}

			public override int RowCount
			{
				get
				{
					return width;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return height;
				}
			}

			public override object GetValue(int row, int column)
			{
                return (double)(row * height + column + 1);
            }
		}
	}
}
