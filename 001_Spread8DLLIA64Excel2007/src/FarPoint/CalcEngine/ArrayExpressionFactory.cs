namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Provide a method to create and return a value of instance of <see cref="FarPoint.CalcEngine.ArrayExpression"/>.
	/// </summary>
	public class ArrayExpressionFactory
	{
		/// <summary>
		/// Creates the <see cref="FarPoint.CalcEngine.ArrayExpression"/> object that has the specified values.
		/// </summary>
		/// <param name="values">The values of new <see cref="FarPoint.CalcEngine.ArrayExpression"/></param>
		/// <returns>New <see cref="FarPoint.CalcEngine.ArrayExpression"/> object.</returns>
		public ArrayExpression CreateArrayExpression( object[,] values )
		{
			return new ArrayExpression( values );
		}
	}
}
