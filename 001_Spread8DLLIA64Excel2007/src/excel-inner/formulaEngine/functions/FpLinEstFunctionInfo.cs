using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the parameters of a linear trend.
	/// </summary>
	/// <remarks>
	/// The <see cref="LinEstFunctionInfo"/> returns the parameters of a linear trend.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("LinEst"), FpCategory("Statistical")]
	public class LinEstFunctionInfo : FunctionInfo
	{
		private class LinEstValuesArray : CalcArray
		{
			private object[,] resultArray;

			public LinEstValuesArray(object[,] resultArray)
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

		private class LinEstSequenceArray : CalcArray
		{
			private int width;
			private int height;

			public LinEstSequenceArray(int width, int height)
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
