/*
 * Groups optional font, number format, fill, alignment, protection and border child elements. Each
 * is omitted when null, so an instance carries only the parts that have been set.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_Dxf
    {
        [XmlElement("font")]
        public CT_Font font { get; set; }
        [XmlElement("numFmt")]
        public CT_NumFmt numFmt { get; set; }
        [XmlElement("fill")]
        public CT_Fill fill { get; set; }
        [XmlElement("alignment")]
        public CT_CellAlignment alignment { get; set; }
        [XmlElement("protection")]
        public CT_CellProtection protection { get; set; }
        [XmlElement("border")]
        public CT_Border border { get; set; }
    }
}
