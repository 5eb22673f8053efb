using System;
using System.Collections.Generic;
using System.Linq;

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
		/// <summary>
		/// Gets the name of the function.
		/// </summary>
		public override string Name
		{
			get
			{
				return "TTEST";
			}
		}

		/// <summary>
		/// Gets the minimum number of arguments.
		/// </summary>
		public override int MinArgs
		{
			get
			{
				return 4;
			}
		}

		/// <summary>
		/// Gets the maximum number of arguments.
		/// </summary>
		public override int MaxArgs
		{
			get
			{
				return 4;
			}
		}

		/// <summary>
		/// The array arguments take ranges.
		/// </summary>
		public override bool AcceptsReference(int i)
		{
			return i < 2;
		}

		/// <summary>
		/// Returns the probability of Student's t-test: paired (type 1, arrays of one size), two samples of equal
		/// variance (2) or unequal variance (3, Welch's degrees of freedom), one or two tails.
		/// </summary>
		public override object Evaluate(object[] args)
		{
			List<double> first = new List<double>();
			List<double> second = new List<double>();
			double[] x = { 0.0, 0.0 };
			CalcError error = CalcHelper.ToNumbers(args, x, 2);
			int tails = (int)Math.Truncate(x[0]);
			int type = (int)Math.Truncate(x[1]);
			if (error == null && type == 1)
			{
				error = CalcHelper.CollectPairs(args[0], args[1], first, second);
				first = first.Select((v, i) => v - second[i]).ToList();
			}
			else
			{
				error = error ?? CalcHelper.CollectNumbers(new object[] { args[0] }, first, false) ?? CalcHelper.CollectNumbers(new object[] { args[1] }, second, false);
			}
			if (error != null || (tails != 1 && tails != 2) || type < 1 || type > 3)
			{
				return error ?? CalcError.Number;
			}
			if (first.Count < 2 || (type != 1 && second.Count < 2))
			{
				return CalcError.DivideByZero;
			}
			double t;
			double freedom;
			double v1 = (double)CalcHelper.Variance(first, true) / first.Count;
			if (type == 1)
			{
				t = first.Average() / Math.Sqrt(v1);
				freedom = first.Count - 1.0;
			}
			else if (type == 2)
			{
				freedom = first.Count + second.Count - 2.0;
				double pooled = ((first.Count - 1.0) * (double)CalcHelper.Variance(first, true) + (second.Count - 1.0) * (double)CalcHelper.Variance(second, true)) / freedom;
				t = (first.Average() - second.Average()) / Math.Sqrt(pooled * (1.0 / first.Count + 1.0 / second.Count));
			}
			else
			{
				double v2 = (double)CalcHelper.Variance(second, true) / second.Count;
				t = (first.Average() - second.Average()) / Math.Sqrt(v1 + v2);
				freedom = (v1 + v2) * (v1 + v2) / (v1 * v1 / (first.Count - 1.0) + v2 * v2 / (second.Count - 1.0));
			}
			return CalcHelper.Result(tails * 0.5 * Distributions.BetaI(freedom / (freedom + t * t), freedom / 2.0, 0.5));
		}
	}
}
