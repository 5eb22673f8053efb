using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
	/// <summary>
    /// Provides a calculation expression of a function.
	/// </summary>
    [Serializable]
    public class FunctionExpression : Expression, IArgumentExpressionSupport
	{
		// this.function == null => function name unresolved.
		string 				functionName;
		FunctionInfo 		function;
		Expression[] 		args;

		/// <summary>
		/// Create a instance of <see cref="FarPoint.CalcEngine.FunctionExpression"/>.
		/// <remarks>
		/// <c>FunctionName</c> is name of function.
		/// <c>Args</c> is an <c>Array</c> with an expression that is passed to the function when executing.
		/// <example>
		/// [This code example shows how to create a new instance of <see cref="FarPoint.CalcEngine.FunctionExpression"/> class.]
		/// <code>
		///   FunctionExpression expression = new FunctionExpression("Abs", new Expression[] { new DoubleExpression(100.75D) });
		/// </code>
		/// </example>
		/// </remarks>
		/// </summary>
		/// <param name="functionName"><c>String</c> Name of function.</param>
		/// <param name="args"><see cref="FarPoint.CalcEngine.Expression"/> Array run by the function.</param>
		public FunctionExpression(string functionName, Expression[] args)
		{     
			if( functionName == null ) throw new ArgumentNullException();
			if( args == null         ) throw new ArgumentNullException();
			
            this.functionName = functionName;
            this.function = null;
			this.args     = (Expression[])args.Clone();
		}

		public FunctionExpression(FunctionInfo functionInfo,Expression[] args)
		{
			if( functionInfo == null ) throw new ArgumentNullException();
			
			if( args == null ) throw new ArgumentNullException();
			
			if( args.Length < functionInfo.MinArgs ||
				functionInfo.MaxArgs < args.Length ) 
				throw new ArgumentException();

            this.functionName = null;
			this.function     = functionInfo;
			this.args         = (Expression[])args.Clone();
		}

		public string FunctionName
		{
			get { 
                if (this.function != null) return this.function.Name;
                return this.functionName;
            }
		}

		public FunctionInfo Function
		{
			get { return this.function;}
		}

		public int ArgCount
		{
			get { return this.args.Length; }
		}

        public Expression GetArg(int i)
        {
            return this.args[i];
        }

        IEnumerable<Expression> IArgumentExpressionSupport.Arguments
        {
            get
            {
                return this.args;
            }
        }

        Expression IArgumentExpressionSupport.ReplaceArguments(Expression[] arguments)
        {
            FunctionExpression expr = new FunctionExpression(this.function, arguments);
            expr.functionName = this.functionName;
            return expr;
        }
	}
}
