/*
 * Holds a chart fill's pattern, an automatic flag that starts true, and a layout, each through a
 * get and set method pair.
 */
namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class PatternFillInfo
    {
        private bool _bAuto = true;
        private FarPoint.Excel.Pattern _pattern;
        private ChartLayoutInfo _layout;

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
        public ChartLayoutInfo GetLayout()
        {
            // The layout is created on first read, so GetLayout never returns null, even after
            // SetLayout(null).
            if (this._layout == null)
            {
                this._layout = new ChartLayoutInfo();
            }
            return this._layout;
        }

        [SpecialName]
        public void SetLayout(ChartLayoutInfo value)
        {
            this._layout = value;
        }

        [SpecialName]
        public FarPoint.Excel.Pattern GetPattern()
        {
            // Null until SetPattern assigns one; unlike the layout, no default is created.
            return this._pattern;
        }

        [SpecialName]
        public void SetPattern(FarPoint.Excel.Pattern value)
        {
            this._pattern = value;
        }
    }
}
