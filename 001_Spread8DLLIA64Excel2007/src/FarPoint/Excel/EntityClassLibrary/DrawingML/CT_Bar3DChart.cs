/*
 * Maps the 3-D bar chart type: direction, grouping, colors, series, labels, gap width and gap
 * depth, bar shape, then axis ids, in that element order. Arrays become repeated elements without
 * a wrapper, and members left null are not written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Bar3DChart
    {
        [XmlElement("barDir")]
        public CT_BarDir barDir { get; set; }
        [XmlElement("grouping")]
        public CT_BarGrouping grouping { get; set; }
        [XmlElement("varyColors")]
        public CT_Boolean varyColors { get; set; }
        [XmlElement("ser")]
        public CT_BarSer[] ser { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        [XmlElement("gapWidth")]
        public CT_GapAmount gapWidth { get; set; }
        [XmlElement("gapDepth")]
        public CT_GapAmount gapDepth { get; set; }
        [XmlElement("shape")]
        public CT_Shape shape { get; set; }
        [XmlElement("axId")]
        public CT_UnsignedInt[] axId { get; set; }
    }
}
