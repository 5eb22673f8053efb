namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Provide a method to create and return a value of instance of <see cref="FarPoint.CalcEngine.BooleanExpression"/>.
	/// </summary>
	public class BooleanExpressionFactory
	{
		/// <summary>
		/// Creates the <see cref="FarPoint.CalcEngine.BooleanExpression"/> object that has the specified value.
		/// </summary>
		/// <param name="value">The value of new <see cref="FarPoint.CalcEngine.BooleanExpression"/></param>
		/// <returns>New <see cref="FarPoint.CalcEngine.BooleanExpression"/> object.</returns>
		public BooleanExpression CreateBooleanExpression( bool value )
		{
			return new BooleanExpression( value );
		}
	}
}
