namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.ExternalCellExpression"/> objects.
	///</summary>
	public class ExternalCellExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.ExternalCellExpression"/> class.
		/// </overloads>
		/// <example>
		/// [This example shows how to use the CreateExternalCellExpression method.]
		/// <code lang="CS">
		/// ExternalCellExpression externalCellExpression1 = new ExternalCellExpressionFactory().CreateExternalCellExpression(worksheet,0,0);
		/// </code>
		/// </example>
		///</summary>
		/// <param name="source">External sheet object.</param>
		///<param name="row">Cell row.</param>
		///<param name="column">Cell column.</param>
		public ExternalCellExpression CreateExternalCellExpression(object source,int row, int column)
		{
			return new ExternalCellExpression( source,row, column );
		}
        ///<summary>
        /// <overloads>
        /// Create the <see cref="FarPoint.CalcEngine.ExternalCellExpression"/> class.
        /// </overloads>
        /// <example>
        /// [This example shows how to use the CreateExternalCellExpression method.]
        /// <code lang="CS">
        /// ExternalCellExpression externalCellExpression1 = new ExternalCellExpressionFactory().CreateExternalCellExpression(worksheet, 0,0, false, true);
        /// </code>
        /// </example>
        ///</summary>
        /// <param name="source">External sheet object.</param>
        ///<param name="row">Cell row.</param>
        ///<param name="column">Cell column.</param>
        ///<param name="rowRelative">Whether the row is relative.</param>
        ///<param name="columnRelative">Whether the column is relative.</param>
        public ExternalCellExpression CreateExternalCellExpression(object source,int row,int column,bool rowRelative,bool columnRelative)
		{
			return new ExternalCellExpression( source,row, column, rowRelative, columnRelative );
		}
	}
}
