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
		public override string Name { get { return "GROWTH"; } }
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
				object knownX = e4.a(args, 1) ? args[1] : new GrowthSequenceArray(CalcHelper.GetRowCount(args[0]), CalcHelper.GetColumnCount(args[0]));
				CalcMath.Fit fit = new CalcMath.Fit(args[0], knownX, !e4.a(args, 3) || FunctionHelper.ToBool(args[3]), true);
				return new KnownGrowthArray(fit.Predict(e4.a(args, 2) ? args[2] : knownX, true));
			});
		}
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
