namespace FarPoint.CalcEngine
{
    internal static class e4
    {
        /// <summary>
        /// Returns whether the i-th argument was given (present and not a missing argument).
        /// </summary>
        internal static bool a(object[] args, int i)
        {
            return i < args.Length && !(args[i] is CalcMissingArgument);
        }
    }
}
