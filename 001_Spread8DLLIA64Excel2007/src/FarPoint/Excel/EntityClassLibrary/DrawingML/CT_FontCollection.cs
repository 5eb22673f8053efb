/*
 * Groups the latin, ea and cs fonts of a theme font collection. Any other children are kept as raw
 * nodes so they survive a read and write cycle.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_FontCollection
    {
        [XmlElement("latin")]
        public CT_TextFont latin { get; set; }
        [XmlElement("ea")]
        public CT_TextFont ea { get; set; }
        [XmlElement("cs")]
        public CT_TextFont cs { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
