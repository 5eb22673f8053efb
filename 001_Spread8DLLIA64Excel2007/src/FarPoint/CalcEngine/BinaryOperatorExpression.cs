using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides calculation expression of a binary operator.
	/// </summary>
    [Serializable]
    public class BinaryOperatorExpression : Expression, IArgumentExpressionSupport
	{
		BinaryOperatorInfo oper;
		Expression arg0,arg1;

        /// <summary>
        /// Creates an instance of the <see cref="FarPoint.CalcEngine.BinaryOperatorExpression"/> class.
        /// </summary>
        /// <param name="oper"><see cref="FarPoint.CalcEngine.BinaryOperatorInfo"/></param>
        /// <param name="arg0"><see cref="FarPoint.CalcEngine.Expression"/> contained in the operator.</param>
        /// <param name="arg1"><see cref="FarPoint.CalcEngine.Expression"/> contained in the operator.</param>
		public BinaryOperatorExpression(BinaryOperatorInfo oper, Expression arg0, Expression arg1)
		{
			if( oper == null     ) throw new ArgumentNullException();
			if( arg0 == null     ) throw new ArgumentNullException();
			if( arg1 == null     ) throw new ArgumentNullException();
			
			this.oper = oper;
			this.arg0 = arg0;
			this.arg1 = arg1;
		}

		public BinaryOperatorInfo Operator
		{
			get { return this.oper; }
		}

		public Expression Arg0
		{
			get { return this.arg0; }
		}

		public Expression Arg1
		{
			get { return this.arg1; }
		}
        IEnumerable<Expression> IArgumentExpressionSupport.Arguments
        {
            get
            {
                yield return this.arg0;
                yield return this.arg1;
            }
        }
        Expression IArgumentExpressionSupport.ReplaceArguments(Expression[] arguments)
        {
            if (arguments != null)
            {

                if (arguments.Length > 1)
                    return new BinaryOperatorExpression(this.oper, arguments[0], arguments[1]);
            }
            throw new ArgumentException();
        }
	}
}
