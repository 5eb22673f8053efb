/*
 * Keeps the rotation and vertical-text attributes of a text body, and holds every child element as
 * raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_TextBodyProperties
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAttribute("rot")]
        public int rot { get; set; }
        /// <summary>
        /// XmlSerializer pairs this flag with rot. rot is written only when the flag is true, and
        /// reading a rot attribute sets the flag. For example, rot = 0 with the flag set still
        /// writes rot="0".
        /// </summary>
        [XmlIgnore]
        public bool rotSpecified { get; set; }
        [XmlAttribute("vert")]
        public ST_TextVerticalType vert { get; set; }
        /// <summary>
        /// vert follows the same pattern. With the flag false, vert is not written even if it has
        /// been set; an unset vert holds horz, the zero member.
        /// </summary>
        [XmlIgnore]
        public bool vertSpecified { get; set; }
    }
}
