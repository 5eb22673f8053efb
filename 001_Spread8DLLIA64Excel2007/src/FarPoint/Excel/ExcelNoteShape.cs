using System; 
using System.CodeDom.Compiler;  
using System.Runtime;  
 
namespace FarPoint.Excel
{
    /// <summary>
    /// This class stores the properties of Excel Note shape
    /// </summary>
    
    public class ExcelNoteShape: ExcelShape
    {
        int row; 
        int column;
        bool show;

        /// <summary>
        /// Gets or Sets the Show property
        /// </summary>
        public bool Show
        {
            get
            {
                return show;
            }
            set
            {
                show = value;
            }
        }
        /// <summary>
        /// Returns the 0 based Row Index of the Note Shape
        /// </summary>
        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }

        /// <summary>
        /// Returns the 0 based Column index of the note shape
        /// </summary>
        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        public ExcelNoteShape()
        {
        }
    }
}
