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

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public override string Name
		{
			get
			{
				return "MMULT";
			}
		}

		/// <summary>
		/// Gets the minimum number of arguments.
		/// </summary>
		public override int MinArgs
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Gets the maximum number of arguments.
		/// </summary>
		public override int MaxArgs
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Both arguments are arrays or ranges.
		/// </summary>
		public override bool AcceptsReference(int i)
		{
			return true;
		}

		/// <summary>
		/// Returns the matrix product of two arrays; #VALUE! when the first has not as many columns as the
		/// second has rows, or an element is not a number.
		/// </summary>
		public override object Evaluate(object[] args)
		{
			int rows = CalcHelper.GetRowCount(args[0]);
			int inner = CalcHelper.GetColumnCount(args[0]);
			int columns = CalcHelper.GetColumnCount(args[1]);
			if (inner != CalcHelper.GetRowCount(args[1]))
			{
				return CalcError.Value;
			}
			double[,] result = new double[rows, columns];
			for (int row = 0; row < rows; row++)
			{
				for (int column = 0; column < columns; column++)
				{
					for (int k = 0; k < inner; k++)
					{
						double x = 0.0;
						double y = 0.0;
						if (!CalcConvert.TryConvert(CalcHelper.GetValueFromArray(args[0], row, k), ref x) || !CalcConvert.TryConvert(CalcHelper.GetValueFromArray(args[1], k, column), ref y))
						{
							return CalcError.Value;
						}
						result[row, column] += x * y;
					}
				}
			}
			return new MMultResultArray(result);
		}
	}
}
