/*
 * Expression-tree nodes for formulas, built from an abstract base. A parentheses node wraps one
 * child and exposes it through IArgumentExpressionSupport, so a tree can be rewritten by reading
 * Arguments and calling ReplaceArguments, which returns a new node. Constant nodes store their
 * value in an object field set in the constructor: Value returns that object, and a typed property
 * casts it back. Reference nodes describe an origin, a row and column extent, and whether each
 * coordinate is relative; CellExpression fixes the extent at one cell.
 */
using System;
using System.Collections.Generic;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents a node in an expression tree.
    /// </summary>
    [Serializable()]
    public abstract class Expression
    {
        // Constructors
        protected Expression()
        {
        }
    }

    /// <summary>
    /// Representes an expression with parentheses.
    /// </summary>
    [Serializable()]
    public class ParenthesesExpression : Expression, IArgumentExpressionSupport
    {
        /// <summary>
        /// The single child. The constructor rejects null, so Arguments yields exactly one non-null
        /// element.
        /// </summary>
        private Expression arg;
      
        // Constructors
        public ParenthesesExpression(Expression arg)
        {
            if (arg == null)
            {
                throw new ArgumentNullException();
            }

            this.arg = arg;
        }
        
        // Properties

        public Expression Arg
        {
            get { return arg; }
        }

        // IArgumentExpressionSupport Members

        IEnumerable<Expression> IArgumentExpressionSupport.Arguments
        {
            get { yield return this.arg; }
        }

        /// <summary>
        /// Builds a new node from arguments[0] and ignores any extra elements, leaving this node
        /// unchanged. A null first element still fails, because the constructor throws
        /// ArgumentNullException.
        /// </summary>
        Expression IArgumentExpressionSupport.ReplaceArguments(Expression[] arguments)
        {
            // An empty array leaves no child to wrap, so it is rejected in the same way as a null
            // array.
            if (arguments == null || arguments.Length < 1)
            {
                throw new ArgumentException();
            }

            return new ParenthesesExpression(arguments[0]);
        }
    }

    /// <summary>
    /// Represents a constant node in an expression tree.
    /// </summary>
    [Serializable()]
    public abstract class ConstantExpression : Expression
    {
        // Constructors
        protected ConstantExpression()
        {
        }
      
    }

    /// <summary>
    /// Representes a boolean constant in an expression tree.
    /// </summary>
    [Serializable()]
    public class BooleanExpression : ConstantExpression
    {
        /// <summary>
        /// Holds the bool boxed once, so Value returns the same object on every call and
        /// BooleanValue unboxes it.
        /// </summary>
        private object value;
      
        // Constructors
        public BooleanExpression(bool value)
        {
            this.value = value;
        }

        // Properties
        public object Value
        {
            get { return value; }
        }

        public bool BooleanValue
        {
            // The cast cannot fail, because the constructor is the only code shown that writes
            // this field and it stores a bool.
            get { return (bool)this.value; }
        }
      
    }

    /// <summary>
    /// Representes double floating-point constant in an expression tree.
    /// </summary>
    [Serializable()]
    public class DoubleExpression : ConstantExpression
    {
        /// <summary>
        /// Holds the double boxed once, as BooleanExpression does; DoubleValue unboxes it.
        /// </summary>
        private object value;
      
        // Constructors
        public DoubleExpression(double value)
        {
            this.value = value;
        }

        // Properties
        public object Value
        {
            get { return value; }
        }

        public double DoubleValue
        {
            get { return (double)this.value; }
        }
      
    }
  
    /// <summary>
    /// Representes a string constant in an expression tree.
    /// </summary>
    [Serializable()]
    public class StringExpression : ConstantExpression
    {
        private object value;
      
        // Constructors
        public StringExpression(string value)
        {
            // Rejecting null here means StringValue never returns null, though an empty string is
            // accepted.
            if (value == null)
            {
                throw new ArgumentNullException();
            }
          
            this.value = value;
        }

        // Properties
        public object Value
        {
            get { return value; }
        }

        public string StringValue
        {
            get { return (string)this.value; }
        }
      
    }

    /// <summary>
    /// Represents an error constant in an expression tree.
    /// </summary>
    [Serializable()]
    public class ErrorExpression : ConstantExpression
    {
        private object value;
      
        // Constructors
        public ErrorExpression(CalcError value)
        {
            // Null is rejected, so ErrorValue always returns a CalcError instance.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            this.value = value;
        }

        // Properties
        public object Value
        {
            get { return value; }
        }

        public CalcError ErrorValue
        {
            get { return (CalcError) this.value; }
        }
      
    }

    /// <summary>
    /// Represents an array constant in an expression tree.
    /// </summary>
    [Serializable()]
    public partial class ArrayExpression : ConstantExpression
    {
        private object value;
      
        // Constructors
        public ArrayExpression(object[,] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException();
            }

            // Stores a ClonedObjectArray wrapper instead of the raw array. ArrayValue casts the
            // field to CalcArray, so the wrapper must be a CalcArray or that property throws
            // InvalidCastException.
            this.value = new ClonedObjectArray(values);
        }
        
        // Properties
        public object Value
        {
            get { return value; }
        }

        public CalcArray ArrayValue
        {
            get { return (CalcArray)this.value; }
        }
    }

    /// <summary>
    /// Represents a "missing argument" constant in an expression tree.
    /// </summary>
    [Serializable()]
    public class MissingArgumentExpression : ConstantExpression
    {
        private object value;
      
        // Constructors
        public MissingArgumentExpression()
        {
            // Each node creates its own CalcMissingArgument, so two nodes never share one
            // instance.
            this.value = new CalcMissingArgument();
        }

        // Properties
        public object Value
        {
            get { return value; }
        }

        public CalcMissingArgument MissingArgumentValue
        {
            get { return (CalcMissingArgument)this.value; }
        }
      
    }
    
    /// <summary>
    /// Represents a reference node in an expression tree.
    /// </summary>
    [Serializable()]
    public abstract class ReferenceExpression : Expression
    {
        // Constructors
        protected ReferenceExpression()
        {
        }

        // Properties
        public abstract int Row { get; }
        public abstract int Column { get; }
       
        /// <summary>
        /// Row and Column give the top-left origin, and these counts give the size of the block
        /// covered. For example, Row 2, Column 3, RowCount 4 and ColumnCount 1 spans rows 2 to 5 of
        /// column 3.
        /// </summary>
        public abstract int RowCount { get; }
        public abstract int ColumnCount { get; }

        /// <summary>
        /// Each coordinate carries its own relative flag, so a reference can be relative in one
        /// direction and absolute in the other.
        /// </summary>
        public abstract bool RowRelative { get; }
        public abstract bool ColumnRelative { get; }
    }

    /// <summary>
    /// Represents a cell reference (single cell) node in an expression tree.
    /// </summary>
    [Serializable()]
    public class CellExpression : ReferenceExpression
    {
        private int row;
        private int col;
        private bool rowRelative;
        private bool colRelative;
      
        // Constructors
        public CellExpression(int row, int column)
            : this(row, column, false, false)
        {
        }
      
        /// <summary>
        /// The two-argument constructor delegates here with both flags false, so
        /// CellExpression(row, column) is absolute in both directions.
        /// </summary>
        public CellExpression(int row, int column, bool rowRelative, bool columnRelative)
        {
            // Values are stored without bounds checks, so negative or out-of-range indexes are
            // kept as given.
            this.row = row;
            this.col = column;
            this.rowRelative = rowRelative;
            this.colRelative = columnRelative;
        }

        // Properties
        public override int Row
        {
            get { return row; }
        }
      
        public override int Column
        {
            get { return col; }
        }

      
        /// <summary>
        /// A cell reference always covers a single cell, so the extent is fixed at 1 by 1 whatever
        /// the row and column.
        /// </summary>
        public override int RowCount
        {
            get { return 1; }
        }

        public override int ColumnCount
        {
            get { return 1; }
        }

        public override bool RowRelative
        {
            get { return this.rowRelative; }
        }

        public override bool ColumnRelative
        {
            get { return this.colRelative; }
        }

    }
}
