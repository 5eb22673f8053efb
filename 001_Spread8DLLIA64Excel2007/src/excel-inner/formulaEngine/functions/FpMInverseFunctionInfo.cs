using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the inverse matrix product.
	/// </summary>
	/// <remarks>
	/// The <see cref="MInverseFunctionInfo"/> returns the matrix inverse of an array.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("MInverse"), FpCategory("Mathematical")]
	public class MInverseFunctionInfo : FunctionInfo
	{
		private class MInverseResultArray : CalcArray
		{
			private double[,] value;

			public MInverseResultArray(double[,] value)
			{
				this.value = value;
			}

			public override int RowCount
			{
				get
				{
					return value.GetLength(0);
				}
			}

			public override int ColumnCount
			{
				get
				{
					return value.GetLength(1);
				}
			}

			public override object GetValue(int row, int column)
			{
				return value[row,column];
			}
		}
	}
}
