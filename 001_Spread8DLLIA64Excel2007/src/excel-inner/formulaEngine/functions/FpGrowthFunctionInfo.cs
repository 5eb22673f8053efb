using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Calculates predicted exponential growth by using existing data.
	/// </summary>
	/// <remarks>
	/// The <see cref="GrowthFunctionInfo"/> calculates predicted exponential growth by using existing data.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Growth"), FpCategory("Statistical")]
	public class GrowthFunctionInfo : FunctionInfo
	{
		private class KnownGrowthArray : CalcArray
		{
			private double[,] resultArray;

			public KnownGrowthArray(double[,] resultArray)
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

		private class GrowthSequenceArray : CalcArray
		{
			private int width;
			private int height;

			public GrowthSequenceArray(int width, int height)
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
