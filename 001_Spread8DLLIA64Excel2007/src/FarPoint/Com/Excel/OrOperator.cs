namespace FarPoint.Com.Excel
{
    using FarPoint.CalcEngine;
    using System;

    /// <summary>
    /// Represents the "|" operator of the formula text, the logical OR of its operands; Unparse writes it as OR(...).
    /// </summary>
    [Serializable]
    internal class OrOperator : BinaryOperatorInfo
    {
        public override string Name
        {
            get { return "|"; }
        }

        public override object Evaluate(object arg0, object arg1)
        {
            return CalcHelper.Logical(new object[] { arg0, arg1 }, true);
        }
    }
}
