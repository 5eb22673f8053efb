/*
 * A 2D point as long x and y attributes, both always written.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_Point2D
    {
        [XmlAttribute("x")]
        public long x { get; set; }
        [XmlAttribute("y")]
        public long y { get; set; }
    }
}
