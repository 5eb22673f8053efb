using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a abstract class of <see cref="ExternalCellExpression"/> and <see cref="ExternalRangeExpression"/>.
	/// </summary>
    [Serializable]
    public abstract class ExternalReferenceExpression : Expression
	{
		public abstract object Source
		{
			get;
		}

		public abstract int Row
		{
			get;
		}

		public abstract int Column
		{
			get;
		}

		public abstract int RowCount
		{
			get;
		}

		public abstract int ColumnCount
		{
			get;
		}

		public abstract bool RowRelative
		{
			get;
		}

		public abstract bool ColumnRelative
		{
			get;
		}
	}
}
