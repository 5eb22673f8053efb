namespace FarPoint.CalcEngine
{
	/// <summary>
	/// Provide a method to create and return a value of instance of <see cref="FarPoint.CalcEngine.DoubleExpression"/>.
	/// </summary>
	public class DoubleExpressionFactory
	{
		/// <summary>
		/// Creates the <see cref="FarPoint.CalcEngine.DoubleExpression"/> object that has the specified value.
		/// </summary>
		/// <param name="value">The value of new <see cref="FarPoint.CalcEngine.DoubleExpression"/></param>
		/// <returns>New <see cref="FarPoint.CalcEngine.DoubleExpression"/> object.</returns>
		public DoubleExpression CreateDoubleExpression( double value )
		{
			return new DoubleExpression( value );
		}
	}
}
