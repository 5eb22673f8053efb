namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.FunctionExpression"/> objects.
	///</summary>
	public class FunctionExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.FunctionExpression"/> class.
		/// </overloads>
		///</summary>
		///<param name="func">Function to call.</param>
		///<param name="args">Argument expressions of the function.</param>
		public FunctionExpression CreateFunctionExpression( FunctionInfo func,Expression[] args )
		{
			return new FunctionExpression( func, args );
		}
	}
}
