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
			private int width;
			private int height;

			public SequenceArray(int width, int height)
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
