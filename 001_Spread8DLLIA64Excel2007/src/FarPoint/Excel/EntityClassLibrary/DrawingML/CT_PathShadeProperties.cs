/*
 * Path shade settings: an optional path attribute plus raw child elements.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_PathShadeProperties
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("path")]
        public ST_PathShadeType path { get; set; }
        /// <summary>
        /// path is written only when this is true; reading sets it when the attribute is present.
        /// </summary>
        [XmlIgnore]
        public bool pathSpecified { get; set; }
    }
}
