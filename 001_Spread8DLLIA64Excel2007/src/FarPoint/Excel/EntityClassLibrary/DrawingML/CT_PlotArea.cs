/*
 * Describes a chart plot area: its layout, the chart groups it draws, its axes and its shape
 * styling. Chart group and axis elements are read into two mixed-type arrays, where each element
 * name selects the C# type.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_PlotArea
    {
        [XmlElement("layout")]
        public CT_Layout layout { get; set; }
        /// <summary>
        /// Each listed element becomes one entry; a plot area holding barChart then lineChart gives
        /// Items of length 2, a CT_BarChart followed by a CT_LineChart.
        /// </summary>
        [XmlElement("areaChart", typeof(CT_AreaChart))]
        [XmlElement("area3DChart", typeof(CT_Area3DChart))]
        [XmlElement("lineChart", typeof(CT_LineChart))]
        [XmlElement("line3DChart", typeof(CT_Line3DChart))]
        [XmlElement("stockChart", typeof(CT_StockChart))]
        [XmlElement("radarChart", typeof(CT_RadarChart))]
        [XmlElement("scatterChart", typeof(CT_ScatterChart))]
        [XmlElement("pieChart", typeof(CT_PieChart))]
        [XmlElement("pie3DChart", typeof(CT_Pie3DChart))]
        [XmlElement("doughnutChart", typeof(CT_DoughnutChart))]
        [XmlElement("barChart", typeof(CT_BarChart))]
        [XmlElement("bar3DChart", typeof(CT_Bar3DChart))]
        [XmlElement("ofPieChart", typeof(CT_OfPieChart))]
        [XmlElement("surfaceChart", typeof(CT_SurfaceChart))]
        [XmlElement("surface3DChart", typeof(CT_Surface3DChart))]
        [XmlElement("bubbleChart", typeof(CT_BubbleChart))]
        public object[] Items { get; set; }
        /// <summary>
        /// Axes fill this array the same way, e.g. catAx then valAx give a CT_CatAx and a CT_ValAx.
        /// </summary>
        [XmlElement("valAx", typeof(CT_ValAx))]
        [XmlElement("catAx", typeof(CT_CatAx))]
        [XmlElement("dateAx", typeof(CT_DateAx))]
        [XmlElement("serAx", typeof(CT_SerAx))]
        public object[] Items1 { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
    }
}
