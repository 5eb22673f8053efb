using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of an unary operator.
	/// </summary>
    [Serializable]
    public class UnaryOperatorExpression : Expression, IArgumentExpressionSupport
	{
		UnaryOperatorInfo oper;
		Expression		  arg;

		/// <summary>
		/// Creates of the instance of <see cref="FarPoint.CalcEngine.UnaryOperatorExpression"/> class.
		/// </summary>
		/// <param name="oper"><see cref="FarPoint.CalcEngine.UnaryOperatorInfo"/></param>
		/// <param name="arg"><see cref="FarPoint.CalcEngine.Expression"/> contained in the operator.</param>
		public UnaryOperatorExpression(UnaryOperatorInfo oper, Expression arg)
		{
            if (oper == null) throw new ArgumentNullException();
            if (arg == null) throw new ArgumentNullException();
			
			this.oper = oper;
			this.arg  = arg;
		}

		public UnaryOperatorInfo Operator
		{
			get { return this.oper;}
		}

		public Expression Arg
		{
			get { return this.arg;}
		}
        IEnumerable<Expression> IArgumentExpressionSupport.Arguments
        {
            get
            {
                yield return this.arg;
            }
        }
        Expression IArgumentExpressionSupport.ReplaceArguments(Expression[] arguments)
        {
            if (arguments != null)
            {

                if (arguments.Length > 0)
                    return new UnaryOperatorExpression(this.oper, arguments[0]);
            }
            throw new ArgumentException();
        }
	}
}
