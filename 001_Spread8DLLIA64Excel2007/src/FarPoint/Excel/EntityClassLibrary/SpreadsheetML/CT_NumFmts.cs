/*
 * Lists number formats as repeated numFmt elements, with an optional count attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_NumFmts
    {
        [XmlElement("numFmt")]
        public CT_NumFmt[] numFmt { get; set; }
        [XmlAttribute("count")]
        public uint count { get; set; }
        /// <summary>
        /// count is written only when this is true; reading sets it true when the attribute is
        /// present.
        /// </summary>
        [XmlIgnore]
        public bool countSpecified { get; set; }
    }
}
