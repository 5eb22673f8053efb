/*
 * Pairs a numeric format id, always written, with its format code string, which is left out when
 * null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_NumFmt
    {
        [XmlAttribute("numFmtId")]
        public uint numFmtId { get; set; }
        [XmlAttribute("formatCode")]
        public string formatCode { get; set; }
    }
}
