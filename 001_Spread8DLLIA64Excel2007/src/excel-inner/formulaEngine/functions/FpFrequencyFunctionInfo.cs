using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Calculates how often values occur within a range of values. 
	/// </summary>
	/// <remarks>
	/// The <see cref="FrequencyFunctionInfo"/> calculates how often values occur within a range of values. 
	/// When you want to count how many times the values fall in a range, use FREQUENCY.
	/// FREQUENCY returns an array and must be entered as an array formula.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Frequency"), FpCategory("Statistical")]
	public class FrequencyFunctionInfo : FunctionInfo
	{
		public override string Name { get { return "FREQUENCY"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		public override bool AcceptsReference(int i)
		{
			return true;
		}
		public override object Evaluate(object[] args)
		{
			return CalcMath.Evaluate(args, () =>
			{
				List<double> data = CalcMath.Numbers(args[0]), bins = CalcMath.Numbers(args[1]);
				double[] counts = new double[bins.Count + 1];
				foreach (double x in data)
				{
					int slot = bins.Count;
					for (int i = 0; i < bins.Count; i++)
					{
						slot = x <= bins[i] && (slot == bins.Count || bins[i] < bins[slot]) ? i : slot;
					}
					counts[slot]++;
				}
				return new FrequencyArray(counts);
			});
		}
		private class FrequencyArray : CalcArray
		{
			private double[] values;

			public FrequencyArray(double[] values)
			{
				this.values = values;
			}

			public override int RowCount
			{
				get
				{
					return values.Length;
				}
			}

			public override int ColumnCount
			{
				get
				{
					return 1;
				}
			}

			public override object GetValue(int row, int column)
			{
				return values[row];
			}
		}
	}
}
