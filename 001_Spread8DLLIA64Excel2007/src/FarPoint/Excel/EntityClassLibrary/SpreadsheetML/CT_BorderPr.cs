/*
 * One border side: an optional color element and a style attribute that defaults to none. The
 * constructor presets none, so a missing style reads as none, and a none value is not written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_BorderPr
    {
        public CT_BorderPr()
        {
            this.style = ST_BorderStyle.none;
        }
        [XmlElement("color")]
        public CT_Color color { get; set; }
        [XmlAttribute("style")]
        [System.ComponentModel.DefaultValue(ST_BorderStyle.none)]
        public ST_BorderStyle style { get; set; }
    }
}
