/*
 * Carries a chart legend's settings (visibility, overlay, text, layout, position, pattern and
 * vertical flag) as Get/Set pairs over private fields, and creates the legend text on its first
 * read.
 */
namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class ChartLegendInfo
    {
        /// <summary>
        /// A new legend is visible, while overlay and vertical start false.
        /// </summary>
        private bool _bVisible = true;
        private ChartTextInfo _text;
        private ChartLayoutInfo _layout;
        private bool _bOverlay;
        /// <summary>
        /// Position and pattern hold their types' default values until set.
        /// </summary>
        private FarPoint.Excel.LegendPosition _position;
        private FarPoint.Excel.Pattern _pattern;
        private bool _bVertical;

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
        public bool GetOverlay()
        {
            return this._bOverlay;
        }

        [SpecialName]
        public void SetOverlay(bool value)
        {
            this._bOverlay = value;
        }

        /// <summary>
        /// Creates an empty ChartTextInfo on first read, so this getter never returns null and
        /// callers may change the returned object in place; after SetText(null), the next read
        /// makes a fresh one.
        /// </summary>
        [SpecialName]
        public ChartTextInfo GetText()
        {
            if (this._text == null)
            {
                this._text = new ChartTextInfo();
            }
            return this._text;
        }

        [SpecialName]
        public void SetText(ChartTextInfo value)
        {
            this._text = value;
        }

        [SpecialName]
        public FarPoint.Excel.Pattern GetPattern()
        {
            return this._pattern;
        }

        [SpecialName]
        public void SetPattern(FarPoint.Excel.Pattern value)
        {
            this._pattern = value;
        }

        /// <summary>
        /// Unlike GetText, this makes no default: it returns what SetLayout stored, or the type's
        /// default if SetLayout was never called.
        /// </summary>
        [SpecialName]
        public ChartLayoutInfo GetLayout()
        {
            return this._layout;
        }

        [SpecialName]
        public void SetLayout(ChartLayoutInfo value)
        {
            this._layout = value;
        }

        [SpecialName]
        public LegendPosition GetPosition()
        {
            return this._position;
        }

        [SpecialName]
        public void SetPosition(LegendPosition value)
        {
            this._position = value;
        }

        [SpecialName]
        public bool GetVertical()
        {
            return this._bVertical;
        }

        [SpecialName]
        public void SetVertical(bool value)
        {
            this._bVertical = value;
        }
    }
}
