/*
 * Describes one cell border: its line style, whether it is visible, and whether it is diagonal.
 * Visibility is true unless the constructor is given false. The diagonal flag can be read and set
 * only within the assembly.
 */
namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class BorderInfo
    {
        /// <summary>
        /// Holds the enum's default value until SetBorderLine is called.
        /// </summary>
        private BorderLine _borderLine;
        private bool _bDiagonal;
        private bool _bVisible = true;

        public BorderInfo()
        {
        }

        public BorderInfo(bool visible)
        {
            this._bVisible = visible;
        }

        [SpecialName]
        public bool GetVisible()
        {
            return this._bVisible;
        }

        [SpecialName]
        public void SetVisible(bool value)
        {
            this._bVisible = value;
        }

        [SpecialName]
        public BorderLine GetBorderLine()
        {
            return this._borderLine;
        }

        [SpecialName]
        public void SetBorderLine(BorderLine value)
        {
            this._borderLine = value;
        }

        [SpecialName]
        internal bool GetDiagonal()
        {
            return this._bDiagonal;
        }

        [SpecialName]
        internal void SetDiagonal(bool value)
        {
            this._bDiagonal = value;
        }
    }
}
