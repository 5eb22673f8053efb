/*
 * Maps theme base styles: a color scheme, a font scheme, and any other child element kept as raw
 * XmlElement so it is not lost when read and written back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_BaseStyles
    {
        [XmlElement("clrScheme")]
        public CT_ColorScheme clrScheme { get; set; }
        [XmlElement("fontScheme")]
        public CT_FontScheme fontScheme { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
