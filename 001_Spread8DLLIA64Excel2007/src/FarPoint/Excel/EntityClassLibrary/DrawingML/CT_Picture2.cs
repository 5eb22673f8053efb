/*
 * Chart-drawing picture kept as raw XML; it shares the CT_Picture schema name with CT_Picture1 but
 * lives in another namespace.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Picture", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
    public class CT_Picture2
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlAnyAttribute]
        public XmlAttribute[] anyattr { get; set; }
    }
}
