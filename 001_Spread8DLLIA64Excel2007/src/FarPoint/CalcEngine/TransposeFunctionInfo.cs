/*
 * Evaluates TRANSPOSE as a view that swaps the row and column of each read on the argument, and
 * passes an error argument back unchanged.
 */
using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Returns the transpose of an array.
	/// </summary>
	/// <remarks>
	/// The <see cref="TransposeFunctionInfo"/> returns the transpose of a array.
	/// </remarks>
	[Serializable()]
	[ExcelFunction("Transpose"), FpCategory("LookupandReference")]
	public class TransposeFunctionInfo : FunctionInfo
	{
		public override string Name { get { return "TRANSPOSE"; } }
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }

		public override bool AcceptsReference(int i)
		{
			return true;
		}

		public override object Evaluate(object[] args)
		{
			if (args[0] is CalcError)
			{
				return args[0];
			}
			return new TransposedArray(args[0]);
		}

		private class TransposedArray : CalcArray
		{
			private object array;

			public TransposedArray(object array)
			{
				this.array = array;
			}

			public override int RowCount
			{
				get
				{
					return CalcHelper.GetColumnCount(array);
				}
			}

			public override int ColumnCount
			{
				get
				{
                    return CalcHelper.GetRowCount(array);
				}
			}

			public override object GetValue(int row, int column)
			{
				// Indexes are swapped on every read and no copy is taken: for a 2-by-3 argument
				// the view is 3 by 2, and GetValue(2, 1) reads source (1, 2).
				return CalcHelper.GetValueFromArray(array, column, row);
			}
		}
	}
}
