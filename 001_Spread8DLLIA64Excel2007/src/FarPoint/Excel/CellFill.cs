using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
    /// <summary>
    /// A fill of styles.xml (ECMA-376 18.8.20) as <see cref="ExcelXMLIO"/> reads it: its pattern, its background
    /// colour and its foreground colour (for a solid fill, the colour of the cell).
    /// </summary>
    internal class CellFill
    {
        private ST_PatternType pattern = ST_PatternType.none;
        private Color background = Color.Empty;
        private Color foreground = Color.Empty;

        /// <summary>The pattern.</summary>
        public void SetPattern(ST_PatternType patternType)
        {
            this.pattern = patternType;
        }

        /// <summary>The background colour (bgColor).</summary>
        public void SetBackground(Color color)
        {
            this.background = color;
        }

        /// <summary>The foreground colour (fgColor), already shaded for the pattern.</summary>
        public void SetForeground(Color color)
        {
            this.foreground = color;
        }

        /// <summary>
        /// The colour the cell shows: the foreground colour of a pattern that has one, else the background colour;
        /// empty when there is no pattern.
        /// </summary>
        public Color GetColor()
        {
            if (this.pattern == ST_PatternType.none)
                return Color.Empty;
            return this.foreground.IsEmpty ? this.background : this.foreground;
        }
    }
}
