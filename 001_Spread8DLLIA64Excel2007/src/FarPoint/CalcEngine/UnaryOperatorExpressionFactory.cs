namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.UnaryOperatorExpression"/> objects.
	///</summary>
	public class UnaryOperatorExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.UnaryOperatorExpression"/> class.
		/// </overloads>
		///</summary>
		///<param name="oper">Unary operator.</param>
		///<param name="arg">Operand expression.</param>
		public UnaryOperatorExpression CreateUnaryOperatorExpression( UnaryOperatorInfo oper, Expression arg )
		{
			return new UnaryOperatorExpression( oper, arg );
		}
	}
}
