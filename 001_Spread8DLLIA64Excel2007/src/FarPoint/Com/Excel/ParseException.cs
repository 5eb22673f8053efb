namespace FarPoint.Com.Excel
{
    using System;

    /// <summary>
    /// The exception thrown by <see cref="Parser"/> when a formula text can't be parsed.
    /// </summary>
    [Serializable]
    internal class ParseException : Exception
    {
        private int offset;

        public ParseException(string message, int offset)
            : base(message)
        {
            this.offset = offset;
        }

        /// <summary>
        /// Gets the offset in the formula text where the error was found.
        /// </summary>
        public int Offset
        {
            get { return offset; }
        }
    }
}
