/*
 * Describes a gradient fill: its list of colour stops, an optional linear or path shading, and any
 * other children kept as raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_GradientFillProperties
    {
        /// <summary>
        /// The stops sit inside a gsLst wrapper, one gs element each. Because IsNullable is false,
        /// null entries are skipped rather than written as nil elements.
        /// </summary>
        [XmlArray("gsLst")]
        [XmlArrayItem("gs", IsNullable=false)]
        public CT_GradientStop[] gsLst { get; set; }
        /// <summary>
        /// lin and path are separate properties, and each one that is not null gets written.
        /// </summary>
        [XmlElement("lin")]
        public CT_LinearShadeProperties lin { get; set; }
        [XmlElement("path")]
        public CT_PathShadeProperties path { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
