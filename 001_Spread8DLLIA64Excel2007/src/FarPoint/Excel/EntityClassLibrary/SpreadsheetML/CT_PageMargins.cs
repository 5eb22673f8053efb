/*
 * Holds six page margins as double attributes; none has a default or a Specified flag, so all six
 * are written every time, zeros included, and an absent one reads as 0.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.SpreadsheetML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class CT_PageMargins
    {
        [XmlAttribute("left")]
        public double left { get; set; }
        [XmlAttribute("right")]
        public double right { get; set; }
        [XmlAttribute("top")]
        public double top { get; set; }
        [XmlAttribute("bottom")]
        public double bottom { get; set; }
        [XmlAttribute("header")]
        public double header { get; set; }
        [XmlAttribute("footer")]
        public double footer { get; set; }
    }
}
