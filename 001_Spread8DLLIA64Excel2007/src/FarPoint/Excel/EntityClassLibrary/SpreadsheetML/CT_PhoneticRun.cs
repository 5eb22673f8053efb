/*
 * Holds a phonetic text element t with start and end indexes sb and eb; both uint attributes are
 * always written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PhoneticRun
    {
        [XmlElement("t")]
        public string t { get; set; }
        [XmlAttribute("sb")]
        public uint sb { get; set; }
        [XmlAttribute("eb")]
        public uint eb { get; set; }
    }
}
