/*
 * Adds a z-index to the ExcelShape base, with ChartName simply reading and writing the inherited
 * Name. ZIndex stores any value unchecked and starts at zero.
 */
namespace FarPoint.Excel
{
    public class ExcelChartShape: ExcelShape
    {
        /// <summary>
        /// Holds the zindex value of the shape
        /// </summary>
        int zIndex;

        public string ChartName
        {
            get 
            {
                 return Name;
            }
            set 
            {
                Name = value;
            }
        }

        public int ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                zIndex = value;
            }
        }

        public ExcelChartShape()
        {
        }
    }
}
