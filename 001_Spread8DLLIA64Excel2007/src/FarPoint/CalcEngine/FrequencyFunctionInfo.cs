using System;
using System.Collections.Generic;
using System.Linq;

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

		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public override string Name
		{
			get
			{
				return "FREQUENCY";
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
		/// The array arguments take ranges.
		/// </summary>
		public override bool AcceptsReference(int i)
		{
			return true;
		}

		/// <summary>
		/// Counts the numbers of the data in each bin: above the next lower bin value and up to the bin value, with a
		/// last count for the numbers above every bin.
		/// </summary>
		public override object Evaluate(object[] args)
		{
			List<double> data = new List<double>();
			List<double> bins = new List<double>();
			CalcError error = CalcHelper.CollectNumbers(new object[] { args[0] }, data, false) ?? CalcHelper.CollectNumbers(new object[] { args[1] }, bins, false);
			if (error != null)
			{
				return error;
			}
			double[] counts = new double[bins.Count + 1];
			foreach (double value in data)
			{
				int bin = Enumerable.Range(0, bins.Count).Where(i => bins[i] >= value).OrderBy(i => bins[i]).DefaultIfEmpty(bins.Count).First();
				counts[bin]++;
			}
			return new FrequencyArray(counts);
		}
	}
}
