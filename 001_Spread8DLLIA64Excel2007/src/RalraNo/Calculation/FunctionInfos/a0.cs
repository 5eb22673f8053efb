using System;

namespace FarPoint.CalcEngine
{
    internal static class a0
    {
        /// <summary>
        /// Returns the integral part of a number (truncation toward zero).
        /// </summary>
        internal static double b(double value)
        {
            return Math.Truncate(value);
        }
    }
}
