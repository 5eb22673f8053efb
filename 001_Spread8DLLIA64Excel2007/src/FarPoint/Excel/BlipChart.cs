using FarPoint.Excel.EntityClassLibrary.DrawingML;

namespace FarPoint.Excel
{
    /// <summary>A chart of a drawing part: its name, its chart part (c:chartSpace) and the graphic frame's a:graphic that refers to it.</summary>
    public class BlipChart
    {
        public string Name { get; set; }

        public CT_ChartSpace ChartSpace { get; set; }

        public CT_GraphicalObject GraphicalObject { get; set; }
    }
}
