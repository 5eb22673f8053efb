/*
 * Maps the bubble chart type: colors, series, labels, 3-D bubbles, bubble scale, negative bubbles
 * and what size represents, then axis ids. ser and axId become repeated elements without a
 * wrapper; null members are left out.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_BubbleChart
    {
        [XmlElement("varyColors")]
        public CT_Boolean varyColors { get; set; }
        [XmlElement("ser")]
        public CT_BubbleSer[] ser { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        [XmlElement("bubble3D")]
        public CT_Boolean bubble3D { get; set; }
        [XmlElement("bubbleScale")]
        public CT_BubbleScale bubbleScale { get; set; }
        [XmlElement("showNegBubbles")]
        public CT_Boolean showNegBubbles { get; set; }
        [XmlElement("sizeRepresents")]
        public CT_SizeRepresents sizeRepresents { get; set; }
        [XmlElement("axId")]
        public CT_UnsignedInt[] axId { get; set; }
    }
}
