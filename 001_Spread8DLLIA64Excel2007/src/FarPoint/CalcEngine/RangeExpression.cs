/*
 * Holds a rectangular cell range as a start row and column with row and column counts, plus two
 * flags, all set once in the constructor and exposed read-only through the reference-expression
 * overrides.
 */
using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of a range of cells.
	/// </summary>
    [Serializable]
    public class RangeExpression : ReferenceExpression
	{
		/// <summary>
		/// No value is checked, so zero or negative counts are stored as given.
		/// </summary>
		int 		row;
		int			column;
		int			rowCount;
		int			columnCount;
		bool		rowRelative;
		bool		columnRelative;

		/// <summary>
		/// Passes false for both flags, so RowRelative and ColumnRelative report false.
		/// </summary>
		public RangeExpression(int row, int column, int rowCount, int columnCount) 
			: this(row,column,rowCount,columnCount,false,false)
		{
		}

		public RangeExpression(int row, int column, int rowCount, int columnCount, bool rowRelative, bool columnRelative)
		{
			this.row = row;
			this.column = column;
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.rowRelative = rowRelative;
			this.columnRelative = columnRelative;
		}

		public override int Row
		{	
			get { return row;}
		}

		public override int Column
		{
			get { return column;}
		}
	
		public override int RowCount
		{
			get { return rowCount;}
		}

		public override int ColumnCount
		{
			get { return columnCount;}
		}
        public override bool RowRelative
		{
			get{ return rowRelative;}
		}
		
		public override bool ColumnRelative
		{
			get{ return columnRelative;}
		}
	}
}
