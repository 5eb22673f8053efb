namespace FarPoint.CalcEngine.Functions
{
    /// <summary>
    /// State of the bracketing root search of <see cref="FinancialMath"/> (RATE and the like).
    /// </summary>
    internal struct v
    {
        /// <summary>Lower bound of the search.</summary>
        internal double a;
        /// <summary>Upper bound of the search.</summary>
        internal double b;
        /// <summary>Tolerance.</summary>
        internal double c;
        /// <summary>Whether a point with a positive value was found.</summary>
        internal bool d;
        /// <summary>The x of the positive point.</summary>
        internal double e;
        /// <summary>The value at the positive point.</summary>
        internal double f;
        /// <summary>Whether a point with a negative value was found.</summary>
        internal bool g;
        /// <summary>The x of the negative point.</summary>
        internal double h;
        /// <summary>The value at the negative point.</summary>
        internal double i;
        /// <summary>The root found.</summary>
        internal double j;
    }
}
