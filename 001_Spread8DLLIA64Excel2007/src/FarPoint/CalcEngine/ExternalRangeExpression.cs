using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of an external range of cells.
	/// </summary>
    [Serializable]
    public class ExternalRangeExpression : ExternalReferenceExpression
	{
		object		source;
		int			row;
		int			column;
		int			rowCount;
		int			columnCount;
		bool		rowRelative;
		bool		columnRelative;

		/// <summary>
		/// Create a new instance of <see cref="FarPoint.CalcEngine.ExternalRangeExpression"/> class.
		/// <remarks>
		/// The user must pass in a <see cref="FarPoint.Windows.Spread.Worksheet"/> to the source field.
		/// <example>
		/// [This example shows how to create a worksheet and reference a range in the worksheet.]
		/// <code>
		///		FarPoint.Windows.Spread.Worksheet worksheet = new FarPoint.Windows.Spread.Worksheet();
		///		ExternalRangeExpression expression = new ExternalRangeExpression(worksheet, 2,4,10,10);
		/// </code>
		/// </example>
		/// </remarks>
		/// </summary>
		/// <param name="source"><see cref="FarPoint.Windows.Spread.Worksheet"/> object.</param>
		/// <param name="row">Range row.</param>
		/// <param name="column">Range column.</param>
		/// <param name="rowCount">Range row count.</param>
		/// <param name="columnCount">Range column count.</param>
		public ExternalRangeExpression(object source,int row,int column,int rowCount,int columnCount) :
			this(source,row,column,rowCount,columnCount,false,false)
		{
		}

		public ExternalRangeExpression(object source,int row,int column,int rowCount,int columnCount,bool rowRelative,bool columnRelative)
		{
			this.source = source;		
			this.row = row;
			this.column = column;
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.rowRelative = rowRelative;
			this.columnRelative = columnRelative;
		}

		public override object Source
		{
			get { return source;}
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
