/*
 * Describes a 3-D surface chart: a wireframe flag, the series, the axis ids, and any child
 * elements it does not model, which are kept as raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Surface3DChart
    {
        [XmlElement("wireframe")]
        public CT_Boolean wireframe { get; set; }
        [XmlElement("ser")]
        public CT_SurfaceSer[] ser { get; set; }
        /// <summary>
        /// Unknown children are captured wherever they appear on read. On write, declaration order
        /// puts them between ser and axId.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlElement("axId")]
        public CT_UnsignedInt[] axId { get; set; }
    }
}
