using System;

namespace FarPoint.CalcEngine
{
    /// <summary>
    /// Represents an operator that can be used to modify operand values.
    /// </summary>
    [Serializable]
    public abstract class OperatorInfo
    {
        #region Properties

        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public abstract string Name { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Returns the name of the operator object (used for debugging).
        /// </summary>
        /// <returns>The name of the operator.</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }

    /// <summary>
    /// Represents an operator that only has one operand.
    /// </summary>
    [Serializable]
    public abstract class UnaryOperatorInfo : OperatorInfo
    {
        #region Methods
        /// <summary>
        /// Evaluates the current operator using a given argument.
        /// </summary>
        /// <param name="arg">The operator argument.</param>
        /// <returns>The value obtained by applying the operator to the given argument.</returns>
        public abstract object Evaluate(object arg);
        #endregion

        #region Built-in unary operators
        /// <summary>
        /// Defines a unary operator that negates its argument.
        /// </summary>
        public static readonly UnaryOperatorInfo NegateOperator = new NegateOperatorInfo();

        /// <summary>
        /// Defines a unary operator that returns its argument unmodified.
        /// </summary>
        public static readonly UnaryOperatorInfo PlusOperator = new PlusOperatorInfo();

        /// <summary>
        /// Defines a unary operator percentage operator that divides its argument by 100.
        /// </summary>
        public static readonly UnaryOperatorInfo PercentOperator = new PercentOperatorInfo();
        #endregion
    }

    /// <summary>
    /// Represents an operator that has two operands.
    /// </summary>
    [Serializable]
    public abstract class BinaryOperatorInfo : OperatorInfo
    {
        #region Methods
        /// <summary>
        /// Evaluates the current operator using two given arguments.
        /// </summary>
        /// <param name="arg0">The first argument.</param>
        /// <param name="arg1">The second argument.</param>
        /// <returns>The value obtained by applying the operator to the two arguments.</returns>
        public abstract object Evaluate(object arg0, object arg1);
        #endregion

        #region Built-in binary operators
        /// <summary>
        /// Defines a binary operator that adds two arguments.
        /// </summary>
        public static readonly BinaryOperatorInfo AddOperator = new AddOperatorInfo();

        /// <summary>
        /// Defines a binary operator that subtracts two arguments.
        /// </summary>
        public static readonly BinaryOperatorInfo SubtractOperator = new SubtractOperatorInfo();

        /// <summary>
        /// Defines a binary operator that multiplies two arguments.
        /// </summary>
        public static readonly BinaryOperatorInfo MultiplyOperator = new MultiplyOperatorInfo();

        /// <summary>
        /// Defines a binary operator that divides two arguments.
        /// </summary>
        public static readonly BinaryOperatorInfo DivideOperator = new DivideOperatorInfo();

        /// <summary>
        /// Defines a binary operator that elevates its first argument to the power of the second argument.
        /// </summary>
        public static readonly BinaryOperatorInfo ExponentOperator = new ExponentOperatorInfo();

        /// <summary>
        /// Defines a binary operator that concatenates its two arguments.
        /// </summary>
        public static readonly BinaryOperatorInfo ConcatenateOperator = new ConcatenateOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that compares two values for equality.
        /// </summary>
        public static readonly BinaryOperatorInfo EqualOperator = new EqualOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that compares two values for inequality.
        /// </summary>
        public static readonly BinaryOperatorInfo NotEqualOperator = new NotEqualOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that checks whether its first operand is smaller than the second.
        /// </summary>
        public static readonly BinaryOperatorInfo LessThanOperator = new LessThanOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that checks whether its first operand is greater than the second.
        /// </summary>
        public static readonly BinaryOperatorInfo GreaterThanOperator = new GreaterThanOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that checks whether its first operand is less than or equal to the second.
        /// </summary>
        public static readonly BinaryOperatorInfo LessThanOrEqualOperator = new LessThanOrEqualOperatorInfo();

        /// <summary>
        /// Defines an comparison operator that checks whether its first operand is greater than or equal to the second.
        /// </summary>
        public static readonly BinaryOperatorInfo GreaterThanOrEqualOperator = new GreaterThanOrEqualOperatorInfo();

        /// <summary>
        /// Defines an operator for creating union of two expressions
        /// </summary>
        public static readonly BinaryOperatorInfo UnionOperator = new UnionOperatorInfo();

        /// <summary>
        /// Defines an operator which returns the intersection of two expressions
        /// </summary>
        public static readonly BinaryOperatorInfo IntersectOperator = new IntersectOperatorInfo();
        #endregion
    }

    /// <summary>
    /// Represents a union operator which returns the union of two references.
    /// </summary>
    [Serializable]
    public class UnionOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Always returns CalcError.Reference
        /// </summary>
        /// <param name="arg0">First argument.</param>
        /// <param name="arg1">Second argument.</param>
        /// <returns>Returns an object that represents the operator result.</returns>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcError.Reference;
        }

        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return ","; }
        }
    }

    /// <summary>
    /// Represents an intersect operator which returns the intersection of two references.
    /// </summary>
    [Serializable]
    public class IntersectOperatorInfo : BinaryOperatorInfo
    {
        /// <summary>
        /// Always returns CalcError.Reference
        /// </summary>
        /// <param name="arg0">First argument.</param>
        /// <param name="arg1">Second argument.</param>
        /// <returns>Returns an object that represents the operator result.</returns>
        public override object Evaluate(object arg0, object arg1)
        {
            return CalcError.Reference;
        }

        /// <summary>
        /// Gets the name of the operator.
        /// </summary>
        public override string Name
        {
            get { return " "; }
        }
    }
}
