/*
 * Carries a font name in the val attribute, which is left out when null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_FontName
    {
        [XmlAttribute("val")]
        public string val { get; set; }
    }
}
