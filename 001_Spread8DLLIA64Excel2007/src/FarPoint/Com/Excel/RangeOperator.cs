namespace FarPoint.Com.Excel
{
    using FarPoint.CalcEngine;
    using System;

    /// <summary>
    /// Represents the ":" between the two corners of a range that a <see cref="RangeExpression"/> can't hold, as their
    /// rows or columns differ in being relative ($A$1:A1); Unparse writes it back as read. Like the union and
    /// intersection operators it gives #REF! for values.
    /// </summary>
    [Serializable]
    internal class RangeOperator : BinaryOperatorInfo
    {
        public override string Name
        {
            get { return ":"; }
        }

        public override object Evaluate(object arg0, object arg1)
        {
            return CalcError.Reference;
        }
    }
}
