/*
 * A scatter chart group: style, color variation, scatter series, labels and the axis ids it uses.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_ScatterChart
    {
        /// <summary>
        /// A new CT_ScatterStyle starts at marker.
        /// </summary>
        [XmlElement("scatterStyle")]
        public CT_ScatterStyle scatterStyle { get; set; }
        [XmlElement("varyColors")]
        public CT_Boolean varyColors { get; set; }
        [XmlElement("ser")]
        public CT_ScatterSer[] ser { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        /// <summary>
        /// Repeated axId elements fill this array with no wrapper.
        /// </summary>
        [XmlElement("axId")]
        public CT_UnsignedInt[] axId { get; set; }
    }
}
