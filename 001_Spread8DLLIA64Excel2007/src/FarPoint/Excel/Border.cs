using System.Drawing;
using FarPoint.Excel.EntityClassLibrary.SpreadsheetML;

namespace FarPoint.Excel
{
    /// <summary>
    /// The four sides of a cell border as a workbook's styles give them.
    /// </summary>
    public class Border
    {
        private BorderSide left = new BorderSide();
        private BorderSide top = new BorderSide();
        private BorderSide right = new BorderSide();
        private BorderSide bottom = new BorderSide();

        public BorderSide Left
        {
            get { return left; }
            set { left = value; }
        }

        public BorderSide Top
        {
            get { return top; }
            set { top = value; }
        }

        public BorderSide Right
        {
            get { return right; }
            set { right = value; }
        }

        public BorderSide Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        /// <summary>
        /// One side: its colour and its style (an ST_BorderStyle value); set once a style was given.
        /// </summary>
        public class BorderSide
        {
            private Color color;
            private int style;
            private bool isSet;

            public Color Color
            {
                get { return color; }
                set { color = value; }
            }

            public int Style
            {
                get { return style; }
                set
                {
                    style = value;
                    isSet = true;
                }
            }

            public bool IsSet
            {
                get { return isSet; }
            }

            internal void SetStyle(ST_BorderStyle borderStyle)
            {
                Style = (int)borderStyle;
            }
        }
    }
}
