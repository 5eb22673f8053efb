using System;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of an external cell.
	/// </summary>
    [Serializable]
    public class ExternalCellExpression : ExternalReferenceExpression
	{
		object		source;
		int			row;
		int			column;
		bool		rowRelative;
		bool		columnRelative;

		/// <summary>
		/// Create a new instance of <see cref="FarPoint.CalcEngine.ExternalCellExpression"/> class.
		/// <remarks>
		/// The user must pass in a <see cref="FarPoint.Windows.Spread.Worksheet"/> to the source field.
		/// <example>
		/// [This example shows how to create a worksheet and reference a cell in the worksheet.]
		/// <code>
		///		FarPoint.Windows.Spread.Worksheet worksheet = new FarPoint.Windows.Spread.Worksheet();
		///		ExternalCellExpression expression = new ExternalCellExpression(worksheet, 2,4);
		/// </code>
		/// </example>
		/// </remarks>
		/// </summary>
		/// <param name="source"><see cref="FarPoint.Windows.Spread.Worksheet"/> object.</param>
		/// <param name="row">Cell row.</param>
		/// <param name="column">Cell column.</param>
		public ExternalCellExpression(object source,int row,int column)
			: this(source,row,column,false,false)
		{
		}

		public ExternalCellExpression(object source,int row,int column,bool rowRelative,bool columnRelative)
		{
			this.source = source;		
			this.row = row;
			this.column = column;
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
			get { return 1;}
		}

		public override int ColumnCount
		{
			get { return 1;}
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
