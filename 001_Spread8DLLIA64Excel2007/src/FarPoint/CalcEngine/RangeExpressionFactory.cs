namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.RangeExpression"/> objects.
	///</summary>
	public class RangeExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.RangeExpression"/> class.
		/// </overloads>
		/// <example>
		/// [This example shows how to use the CreateRangeExpression method.]
		/// <code lang="CS">
		/// RangeExpression rangeExpression1 = new RangeExpressionFactory().CreateRangeExpression(4,5,10,10);
		/// </code>
		/// </example>
		///</summary>
		///<param name="row">Range row.</param>
		///<param name="column">Range column.</param>
		///<param name="rowCount">Range row count.</param>
		///<param name="columnCount">Range column count.</param>
		///<returns>New <see cref="FarPoint.CalcEngine.RangeExpression"/> object.</returns>
		public RangeExpression CreateRangeExpression(int row, int column, int rowCount, int columnCount)
		{
			return new RangeExpression( row, column, rowCount, columnCount );
		}
        ///<summary>
        /// <overloads>
        /// Create the <see cref="FarPoint.CalcEngine.RangeExpression"/> class.
        /// </overloads>
        /// <example>
        /// [This example shows how to use the CreateRangeExpression method.]
        /// <code lang="CS">
        /// RangeExpression rangeExpression1 = new RangeExpressionFactory().CreateRangeExpression(4,5,10,10, false, true);
        /// </code>
        /// </example>
        ///</summary>
        ///<param name="row">Range row.</param>
        ///<param name="column">Range column.</param>
        ///<param name="rowCount">Range row count.</param>
        ///<param name="columnCount">Range column count.</param>
        ///<param name="rowRelative">Whether the row is relative.</param>
        ///<param name="columnRelative">Whether the column is relative.</param>
        ///<returns>New <see cref="FarPoint.CalcEngine.RangeExpression"/> object.</returns>
        public RangeExpression CreateRangeExpression(int row, int column, int rowCount, int columnCount, bool rowRelative, bool columnRelative)
		{
			return new RangeExpression( row, column, rowCount, columnCount, rowRelative, columnRelative );
		}
	}
}
