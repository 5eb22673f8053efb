namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class PatternFillInfo
    {
        private bool _bAuto = true;
        private FarPoint.Excel.Pattern _pattern;
        private ap _color;

        [SpecialName]
        public bool GetAuto()
        {
            return this._bAuto;
        }

        [SpecialName]
        public void SetAuto(bool value)
        {
            this._bAuto = value;
        }

        [SpecialName]
        public ap GetColor()
        {
            if (this._color == null)
            {
                this._color = new ap();
            }
            return this._color;
        }

        [SpecialName]
        public void SetColor(ap value)
        {
            this._color = value;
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
    }
}
