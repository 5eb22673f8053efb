namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Provide a method to create and return a value of instance of <see cref="FarPoint.CalcEngine.ErrorExpression"/>.
	/// </summary>
	public class ErrorExpressionFactory
	{
		/// <summary>
		/// Creates the <see cref="FarPoint.CalcEngine.ErrorExpression"/> object that has the specified value.
		/// </summary>
		/// <param name="value">The value of new <see cref="FarPoint.CalcEngine.ErrorExpression"/></param>
		/// <returns>New <see cref="FarPoint.CalcEngine.ErrorExpression"/> object.</returns>
		public ErrorExpression CreateErrorExpression( CalcError value )
		{
			return new ErrorExpression( value );
		}
	}
}
