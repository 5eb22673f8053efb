/*
 * Groups one shape layout and one shape type, followed by an array of shape and shapetype pairs,
 * each child matched by the element name given on its property.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingVML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="urn:schemas-microsoft-com:vml")]
    public class CT_VMLDrawing
    {
        [XmlElement("shapeLayout")]
        public CT_ShapeLayout shapeLayout { get; set; }
        [XmlElement("shapeType")]
        public CT_Shapetype shapeType { get; set; }
        [XmlElement("shapeWithType")]
        public CT_ShapeWithTyle[] shapeWithType { get; set; }
    }
}
