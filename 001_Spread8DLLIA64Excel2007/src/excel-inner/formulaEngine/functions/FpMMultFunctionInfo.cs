using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Calculate the matrix product of two arrays.
	/// </summary>
	/// <remarks>
	/// The <see cref="MMultFunctionInfo"/> calculate the matrix product of two arrays.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("MMult"), FpCategory("Mathematical")]
	public class MMultFunctionInfo : FunctionInfo
	{
		private class MMultResultArray : CalcArray
		{
			private double[,] value;

			public MMultResultArray(double[,] value)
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
