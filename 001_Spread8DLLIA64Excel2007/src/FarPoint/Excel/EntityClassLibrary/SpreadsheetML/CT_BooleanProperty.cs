/*
 * Boolean property element whose val attribute defaults to true. The constructor presets true, so
 * an element without val reads as true, and a true value is left out of the output.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_BooleanProperty
    {
        public CT_BooleanProperty()
        {
            this.val = true;
        }
        [XmlAttribute("val")]
        [System.ComponentModel.DefaultValue(true)]
        public bool val { get; set; }
    }
}
