namespace FarPoint.CalcEngine
{
    internal static class ArgumentHelper
    {
        /// <summary>
        /// Returns whether the i-th argument was given (present and not a missing argument).
        /// </summary>
        internal static bool IsGiven(object[] args, int i)
        {
            return i < args.Length && !(args[i] is CalcMissingArgument);
        }
    }
}
