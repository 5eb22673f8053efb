/*
 * Gives a point in chart user shapes as x and y doubles, written as child elements.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_Marker", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
    public class CT_Marker2
    {
        /// <summary>
        /// Neither coordinate has a Specified flag, so both are always written, even when they are
        /// 0.
        /// </summary>
        [XmlElement("x")]
        public double x { get; set; }
        [XmlElement("y")]
        public double y { get; set; }
    }
}
