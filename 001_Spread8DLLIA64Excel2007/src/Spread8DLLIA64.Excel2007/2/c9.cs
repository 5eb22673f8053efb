namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class ChartLegendInfo
    {
        private bool _bVisible = true;
        private c _layout;
        private ap _color;
        private bool _bOverlay;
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

        [SpecialName]
        public c GetLayout()
        {
            if (this._layout == null)
            {
                this._layout = new c();
            }
            return this._layout;
        }

        [SpecialName]
        public void SetLayout(c value)
        {
            this._layout = value;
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

        [SpecialName]
        public ap GetColor()
        {
            return this._color;
        }

        [SpecialName]
        public void SetColor(ap value)
        {
            this._color = value;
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
