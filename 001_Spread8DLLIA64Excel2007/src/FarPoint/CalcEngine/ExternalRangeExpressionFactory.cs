namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.ExternalRangeExpression"/> objects.
	///</summary>
	public class ExternalRangeExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.ExternalRangeExpression"/> class.
		/// </overloads>
		/// <example>
		/// [This example shows how to use the CreateExternalRangeExpression method.]
		/// <code lang="CS">
		/// ExternalRangeExpression externalRangeExpression1 = new ExternalRangeExpressionFactory().CreateExternalRangeExpression(worksheet,0,0,10,10);
		/// </code>
		/// </example>
		///</summary>
		/// <param name="source">External sheet object.</param>
		///<param name="row">Range row.</param>
		///<param name="column">Range column.</param>
		///<param name="rowCount">Range row count.</param>
		///<param name="columnCount">Range column count.</param>
		public ExternalRangeExpression CreateExternalRangeExpression(object source,int row, int column, int rowCount, int columnCount)
		{
			return new ExternalRangeExpression( source,row, column, rowCount, columnCount );
		}
        ///<summary>
        /// <overloads>
        /// Create the <see cref="FarPoint.CalcEngine.ExternalRangeExpression"/> class.
        /// </overloads>
        /// <example>
        /// [This example shows how to use the ExternalCreateRangeExpression method.]
        /// <code lang="CS">
        ///	ExternalRangeExpression externalRangeExpression1 = new ExternalRangeExpressionFactory().ExternalCreateRangeExpression(worksheet,0,0,10,10, false, true);
        /// </code>
        /// </example>
        ///</summary>
        /// <param name="source">External sheet object.</param>
        ///<param name="row">Range row.</param>
        ///<param name="column">Range column.</param>
        ///<param name="rowCount">Range row count.</param>
        ///<param name="columnCount">Range column count.</param>
        ///<param name="rowRelative">Whether the row is relative.</param>
        ///<param name="columnRelative">Whether the column is relative.</param>
        public ExternalRangeExpression ExternalCreateRangeExpression(object source,int row, int column, int rowCount, int columnCount, bool rowRelative, bool columnRelative)
		{
			return new ExternalRangeExpression( source,row, column, rowCount, columnCount, rowRelative, columnRelative );
		}
	}
}
