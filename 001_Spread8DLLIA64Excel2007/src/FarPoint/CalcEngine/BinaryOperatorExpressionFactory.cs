namespace FarPoint.CalcEngine
{
	///<summary>
	/// Provides a factory class for <see cref="FarPoint.CalcEngine.BinaryOperatorExpression"/> objects.
	///</summary>
	public class BinaryOperatorExpressionFactory
	{
		///<summary>
		/// <overloads>
		/// Create the <see cref="FarPoint.CalcEngine.BinaryOperatorExpression"/> class.
		/// </overloads>
		///</summary>
		///<param name="oper">Binary operator.</param>
		///<param name="arg0">Left operand expression.</param>
		///<param name="arg1">Right operand expression.</param>
		public BinaryOperatorExpression CreateBinaryOperatorExpression( BinaryOperatorInfo oper, Expression arg0, Expression arg1 )
		{
			return new BinaryOperatorExpression( oper, arg0, arg1 );
		}
	}
}
