/*
 * Wraps a run's vertical alignment in a val attribute; with no DefaultValue, XmlSerializer writes
 * it every time.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_VerticalAlignFontProperty
    {
        [XmlAttribute("val")]
        public ST_VerticalAlignRun val { get; set; }
    }
}
