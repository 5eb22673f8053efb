/*
 * Keeps this element's content unparsed: child elements and attributes are stored as raw XML in
 * the two arrays and written back as read.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_ConditionalFormatting
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
