/*
 * Models a VML fill element: the fill type and on flag are typed enums, colours and opacity stay
 * as plain strings, and catch-all arrays keep any other child elements and attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_Fill
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("type")]
        public ST_FillType1 type { get; set; }
        /// <summary>
        /// An enum property cannot be null, so XmlSerializer writes type only while this flag is
        /// true and sets the flag when reading finds the attribute.
        /// </summary>
        [XmlIgnore]
        public bool typeSpecified { get; set; }
        [XmlAttribute("on")]
        public ST_TrueFalse on { get; set; }
        [XmlIgnore]
        public bool onSpecified { get; set; }
        [XmlAttribute("color")]
        public string color { get; set; }
        [XmlAttribute("opacity")]
        public string opacity { get; set; }
        [XmlAttribute("color2")]
        public string color2 { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
