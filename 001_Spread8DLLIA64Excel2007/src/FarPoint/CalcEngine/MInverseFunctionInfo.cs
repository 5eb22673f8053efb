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

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public override string Name
		{
			get
			{
				return "MINVERSE";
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
				return 1;
			}
		}

		/// <summary>
		/// The array arguments take ranges.
		/// </summary>
		public override bool AcceptsReference(int i)
		{
			return true;
		}

		/// <summary>
		/// Returns the inverse of a square matrix; #VALUE! when it is not square or holds no number, #NUM! when singular.
		/// </summary>
		public override object Evaluate(object[] args)
		{
			double[,] matrix;
			CalcError error = MatrixMath.ToMatrix(args[0], out matrix);
			double[,] inverse = error == null && matrix.GetLength(0) == matrix.GetLength(1) ? MatrixMath.Inverse(matrix) : null;
			if (inverse == null)
			{
				return error ?? (matrix.GetLength(0) != matrix.GetLength(1) ? CalcError.Value : CalcError.Number);
			}
			return new MInverseResultArray(inverse);
		}
	}
}
