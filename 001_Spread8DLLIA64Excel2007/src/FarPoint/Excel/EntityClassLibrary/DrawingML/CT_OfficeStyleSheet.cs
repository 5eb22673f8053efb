/*
 * Root type for a theme document: XmlRoot lets XmlSerializer read or write a standalone theme
 * element directly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    [XmlRoot("theme", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable=false)]
    public class CT_OfficeStyleSheet
    {
        [XmlElement("themeElements")]
        public CT_BaseStyles themeElements { get; set; }
        /// <summary>
        /// Theme children other than themeElements land here as raw XML.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("name")]
        public string name { get; set; }
    }
}
