/*
 * Presents a copy of a two-dimensional object array as a CalcArray sized by the array's own two
 * dimensions.
 */
using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Expression for an array.
	/// </summary>
	public partial class ArrayExpression : ConstantExpression
	{
		private class ClonedObjectArray : CalcArray
		{
			private object[,] valueArray;

			public ClonedObjectArray (object[,] value)
			{
				// Clone copies only the array shell, so later writes to the caller's array are not
				// seen here.
				this.valueArray = (object[,]) value.Clone();
			}

            public override int RowCount
			{
				get
				{
					return valueArray.GetLength(0);
				}
			}

            public override int ColumnCount
			{
				get
				{
					return valueArray.GetLength(1);
				}
			}

			public override object GetValue(int row, int column)
			{
				return valueArray[row, column];
			}
		}
	}
}
