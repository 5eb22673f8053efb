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
		public override string Name { get { return "TREND"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsReference(int i)
		{
			return i < 3;
		}
		public override bool AcceptsMissingArgument(int i)
		{
			return i >= 1;
		}
		public override object Evaluate(object[] args)
		{
			return CalcMath.Evaluate(args, () =>
			{
				object knownX = e4.a(args, 1) ? args[1] : new SequenceArray(CalcHelper.GetRowCount(args[0]), CalcHelper.GetColumnCount(args[0]));
				CalcMath.Fit fit = new CalcMath.Fit(args[0], knownX, !e4.a(args, 3) || FunctionHelper.ToBool(args[3]), false);
				return new KnownValuesArray(fit.Predict(e4.a(args, 2) ? args[2] : knownX, false));
			});
		}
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
