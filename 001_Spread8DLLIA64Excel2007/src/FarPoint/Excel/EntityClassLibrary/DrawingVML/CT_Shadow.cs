/*
 * Models a VML shadow element: on, type and obscured are enums written only when their Specified
 * flags are true, while color, opacity and offset stay as unparsed strings.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_Shadow
    {
        [XmlAttribute("on")]
        public ST_TrueFalse on { get; set; }
        [XmlIgnore]
        public bool onSpecified { get; set; }
        [XmlAttribute("type")]
        public ST_ShadowType type { get; set; }
        [XmlIgnore]
        public bool typeSpecified { get; set; }
        [XmlAttribute("obscured")]
        public ST_TrueFalse obscured { get; set; }
        [XmlIgnore]
        public bool obscuredSpecified { get; set; }
        /// <summary>
        /// Kept as raw text, with no unit or colour parsing here; null values are left out when
        /// writing.
        /// </summary>
        [XmlAttribute("color")]
        public string color { get; set; }
        [XmlAttribute("opacity")]
        public string opacity { get; set; }
        [XmlAttribute("offset")]
        public string offset { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
