/*
 * One comment: its rich text in a text element, plus ref and authorId attributes. authorId has no
 * default and is always written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Comment
    {
        [XmlElement("text")]
        public CT_Rst text { get; set; }
        [XmlAttribute("ref")]
        public string @ref { get; set; }
        [XmlAttribute("authorId")]
        public uint authorId { get; set; }
    }
}
