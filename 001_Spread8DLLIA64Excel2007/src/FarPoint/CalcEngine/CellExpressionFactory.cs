namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.CellExpression"/> objects.
	///</summary>
	public class CellExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.CellExpression"/> class.
		/// </overloads>
		/// <example>
		/// [This example shows how to use the CreateCellExpression method.]
		/// <code lang="CS">
		/// CellExpression cellExpression1 = new CellExpressionFactory().CreateCellExpression(4,5);
		/// </code>
		/// </example>
		///</summary>
		///<param name="row">Cell row.</param>
		///<param name="column">Cell column.</param>
		///<returns>New <see cref="FarPoint.CalcEngine.CellExpression"/> object.</returns>
		public CellExpression CreateCellExpression( int row, int column )
		{
			return new CellExpression( row, column );
		}
        ///<summary>
        /// <overloads>
        /// Create the <see cref="FarPoint.CalcEngine.CellExpression"/> class.
        /// </overloads>
        /// <example>
        /// [This example shows how to use the CreateCellExpression method.]
        /// <code lang="CS">
        /// CellExpression cellExpression1 = new CellExpressionFactory().CreateCellExpression(4, 5, false, true);
        /// </code>
        /// </example>
        ///</summary>
        ///<param name="row">Cell row.</param>
        ///<param name="column">Cell column.</param>
        ///<param name="rowRelative">Whether the row is relative.</param>
        ///<param name="columnRelative">Whether the column is relative.</param>
        ///<returns>New <see cref="FarPoint.CalcEngine.CellExpression"/> object.</returns>
        public CellExpression CreateCellExpression(int row,int column,bool rowRelative,bool columnRelative)
		{
			return new CellExpression( row, column, rowRelative, columnRelative );
		}
	}
}
