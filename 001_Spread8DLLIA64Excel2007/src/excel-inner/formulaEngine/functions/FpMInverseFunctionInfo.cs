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
		public override string Name { get { return "MINVERSE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }
		public override bool AcceptsReference(int i)
		{
			return true;
		}
		public override object Evaluate(object[] args)
		{
			return CalcMath.Evaluate(args, () =>
			{
				double[,] matrix = CalcMath.Matrix(args[0]);
				CalcMath.Check(matrix.GetLength(0) == matrix.GetLength(1), CalcError.Value);
				double determinant;
				double[,] inverse = CalcMath.Invert(matrix, out determinant);
				CalcMath.Check(inverse != null);
				return new MInverseResultArray(inverse);
			});
		}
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
