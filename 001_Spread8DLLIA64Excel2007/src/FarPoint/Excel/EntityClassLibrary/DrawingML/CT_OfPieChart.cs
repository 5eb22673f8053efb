/*
 * Models an of-pie chart group: its type, color variation, pie series, labels, gap width and
 * series lines.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_OfPieChart
    {
        [XmlElement("ofPieType")]
        public CT_OfPieType ofPieType { get; set; }
        [XmlElement("varyColors")]
        public CT_Boolean varyColors { get; set; }
        [XmlElement("ser")]
        public CT_PieSer[] ser { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        [XmlElement("gapWidth")]
        public CT_GapAmount gapWidth { get; set; }
        /// <summary>
        /// Catches any child element not matched by the named members, so unknown content is kept
        /// rather than dropped.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        /// <summary>
        /// Repeated serLines elements fill this array with no wrapper element.
        /// </summary>
        [XmlElement("serLines")]
        public CT_ChartLines[] serLines { get; set; }
    }
}
