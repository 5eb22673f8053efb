namespace FarPoint.CalcEngine.Functions
{
    /// <summary>
    /// State of the bracketing root search of <see cref="FinancialMath"/> (RATE and the like).
    /// </summary>
    internal struct RootSearch
    {
        /// <summary>Lower bound of the search.</summary>
        internal double Lower;
        /// <summary>Upper bound of the search.</summary>
        internal double Upper;
        /// <summary>Tolerance.</summary>
        internal double Tolerance;
        /// <summary>Whether a point with a positive value was found.</summary>
        internal bool HasPositive;
        /// <summary>The x of the positive point.</summary>
        internal double PositiveRate;
        /// <summary>The value at the positive point.</summary>
        internal double PositiveValue;
        /// <summary>Whether a point with a negative value was found.</summary>
        internal bool HasNegative;
        /// <summary>The x of the negative point.</summary>
        internal double NegativeRate;
        /// <summary>The value at the negative point.</summary>
        internal double NegativeValue;
        /// <summary>The root found.</summary>
        internal double Root;
    }
}
