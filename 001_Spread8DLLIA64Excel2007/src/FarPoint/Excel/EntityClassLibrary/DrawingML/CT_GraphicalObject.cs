/*
 * Wraps the graphicData element, which carries the actual content of a graphic frame.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
    public class CT_GraphicalObject
    {
        [XmlElement("graphicData")]
        public CT_GraphicalObjectData graphicData { get; set; }
    }
}
