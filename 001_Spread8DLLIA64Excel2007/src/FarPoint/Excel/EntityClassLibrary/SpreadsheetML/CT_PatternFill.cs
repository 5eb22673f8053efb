/*
 * Describes a pattern fill by optional foreground and background colors and an optional pattern
 * type.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PatternFill
    {
        [XmlElement("fgColor")]
        public CT_Color fgColor { get; set; }
        [XmlElement("bgColor")]
        public CT_Color bgColor { get; set; }
        [XmlAttribute("patternType")]
        public ST_PatternType patternType { get; set; }
        /// <summary>
        /// patternType is written only when this is true; otherwise the attribute is left out
        /// whatever the enum holds.
        /// </summary>
        [XmlIgnore]
        public bool patternTypeSpecified { get; set; }
    }
}
