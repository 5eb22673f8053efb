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
		public override string Name { get { return "LINEST"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsReference(int i)
		{
			return i < 2;
		}
		public override bool AcceptsMissingArgument(int i)
		{
			return i >= 1;
		}
		public override object Evaluate(object[] args)
		{
			return CalcMath.Evaluate(args, () =>
			{
				object knownX = e4.a(args, 1) ? args[1] : new LinEstSequenceArray(CalcHelper.GetRowCount(args[0]), CalcHelper.GetColumnCount(args[0]));
				CalcMath.Fit fit = new CalcMath.Fit(args[0], knownX, !e4.a(args, 2) || FunctionHelper.ToBool(args[2]), false);
				return new LinEstValuesArray(fit.Table(e4.a(args, 3) && FunctionHelper.ToBool(args[3]), false));
			});
		}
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
