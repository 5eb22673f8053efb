namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Provide a method to create and return a value of instance of <see cref="FarPoint.CalcEngine.ParenthesesExpression"/>.
	/// </summary>
	public class ParenthesesExpressionFactory
	{
		/// <summary>
		/// Creates the <see cref="FarPoint.CalcEngine.ParenthesesExpression"/> object that encloses the specified expression.
		/// </summary>
		/// <param name="arg">The expression enclosed by the new <see cref="FarPoint.CalcEngine.ParenthesesExpression"/></param>
		/// <returns>New <see cref="FarPoint.CalcEngine.ParenthesesExpression"/> object.</returns>
		public ParenthesesExpression CreateParenthesesExpression( Expression arg )
		{
			return new ParenthesesExpression( arg );
		}
	}
}
