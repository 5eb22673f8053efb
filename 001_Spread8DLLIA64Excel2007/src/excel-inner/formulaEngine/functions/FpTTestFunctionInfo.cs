using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the on the Student's t test.
	/// </summary>
	/// <remarks>
	/// The <see cref="TTestFunctionInfo"/> returns the probability associated with a Student's t test.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("TTest"), FpCategory("Statistical")]
	public class TTestFunctionInfo : FunctionInfo
	{
		public override string Name { get { return "TTEST"; } }
		public override int MinArgs { get { return 4; } }
		public override int MaxArgs { get { return 4; } }
		public override bool AcceptsReference(int i)
		{
			return i < 2;
		}
		public override object Evaluate(object[] args)
		{
			return CalcMath.Evaluate(args, () =>
			{
				double tails = Math.Truncate(FunctionHelper.ToDouble(args[2])), type = Math.Truncate(FunctionHelper.ToDouble(args[3])), t, df;
				CalcMath.Check((tails == 1.0 || tails == 2.0) && type >= 1.0 && type <= 3.0);
				if (type == 1.0)
				{
					List<double> x = new List<double>(), y = new List<double>();
					CalcMath.Pairs(args[0], args[1], x, y);
					List<double> d = x.ConvertAll(v => 0.0);
					for (int i = 0; i < x.Count; i++)
					{
						d[i] = x[i] - y[i];
					}
					t = CalcMath.Mean(d) / Math.Sqrt(CalcMath.Variance(d, false) / d.Count);
					df = d.Count - 1;
				}
				else
				{
					List<double> first = CalcMath.Numbers(args[0]), second = CalcMath.Numbers(args[1]);
					double n1 = first.Count, n2 = second.Count, a = CalcMath.Variance(first, false) / n1, b = CalcMath.Variance(second, false) / n2;
					double pooled = ((n1 - 1.0) * a * n1 + (n2 - 1.0) * b * n2) / (n1 + n2 - 2.0) * (1.0 / n1 + 1.0 / n2);
					t = (CalcMath.Mean(first) - CalcMath.Mean(second)) / Math.Sqrt(type == 2.0 ? pooled : a + b);
					df = type == 2.0 ? n1 + n2 - 2.0 : (a + b) * (a + b) / (a * a / (n1 - 1.0) + b * b / (n2 - 1.0));
				}
				CalcMath.Check(!double.IsNaN(t) && !double.IsInfinity(t), CalcError.DivideByZero);
				return CalcMath.StudentTail(Math.Abs(t), df, (int)tails);
			});
		}
		private class ValueRowArray : CalcArray
		{
			private object[] array;

			public ValueRowArray(object[] values)
			{
				this.array = values;
			}

			public override int RowCount
			{
				get
				{
					return 1;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return array.Length;
				}
			}

			public override object GetValue(int row, int column)
			{
				return array[column];
			}
		}
	}
}
