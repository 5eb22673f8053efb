/*
 * Wraps an underline style in a val attribute; the constructor and DefaultValue both use single,
 * so XmlSerializer leaves val out when it is single and a missing val reads as single.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_UnderlineProperty
    {
        public CT_UnderlineProperty()
        {
            this.val = ST_UnderlineValues.single;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(ST_UnderlineValues.single)]
        public ST_UnderlineValues val { get; set; }
    }
}
