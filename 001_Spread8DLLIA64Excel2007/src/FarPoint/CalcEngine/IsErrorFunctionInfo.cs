/*
 * Returns true for any CalcError argument, #N/A included, and false for everything else.
 * AcceptsError lets errors arrive as values instead of ending the call.
 */
namespace FarPoint.CalcEngine
{
    using System;

    [Serializable]
    [ExcelFunction("IsError"), FpCategory("Information")]
    public class IsErrorFunctionInfo : FunctionInfo
    {
        public override object Evaluate(object[] args)
        {
            return (args[0] is CalcError);
        }

        /// <summary>
        /// Without this, an error argument would not be seen as data, and ISERROR could not return
        /// true for it.
        /// </summary>
        public override bool AcceptsError(int i)
        {
            return true;
        }

        public override string Name
        {
            get
            {
                return "ISERROR";
            }
        }

        public override int MinArgs
        {
            get
            {
                return 1;
            }
        }

        public override int MaxArgs
        {
            get
            {
                return 1;
            }
        }
    }
}
