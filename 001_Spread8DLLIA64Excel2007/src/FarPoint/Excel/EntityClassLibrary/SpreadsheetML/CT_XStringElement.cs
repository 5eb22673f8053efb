/*
 * Holds an element's text in Value and the xml:space attribute in space; XmlSerializer writes
 * space only when it is not null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_XStringElement
    {
        [XmlText]
        public string Value { get; set; }
        [XmlAttribute("space", Namespace="http://www.w3.org/XML/1998/namespace")]
        public string space { get; set; }
    }
}
