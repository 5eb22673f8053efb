/*
 * Describes the formatting of one data point in a chart series. idx selects the point, and the
 * other elements override its marker, bubble3D, explosion and shape properties.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_DPt
    {
        /// <summary>
        /// Any property left null is omitted when writing, so only the overridden aspects of the
        /// point appear in the output.
        /// </summary>
        [XmlElement("idx")]
        public CT_UnsignedInt idx { get; set; }
        [XmlElement("invertIfNegative")]
        public CT_Boolean invertIfNegative { get; set; }
        [XmlElement("marker")]
        public CT_Marker marker { get; set; }
        [XmlElement("bubble3D")]
        public CT_Boolean bubble3D { get; set; }
        [XmlElement("explosion")]
        public CT_UnsignedInt explosion { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
    }
}
