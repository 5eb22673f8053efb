/*
 * Maps the root chartSpace element of a chart part: date system, language, rounded corners, the
 * chart, shape and text properties, then user shapes by relationship id. Unknown children are kept
 * as raw XmlElement and written back before userShapes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    [XmlRoot("chartSpace", Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart", IsNullable=false)]
    public class CT_ChartSpace
    {
        [XmlElement("date1904")]
        public CT_Boolean date1904 { get; set; }
        [XmlElement("lang")]
        public CT_TextLanguageID lang { get; set; }
        [XmlElement("roundedCorners")]
        public CT_Boolean roundedCorners { get; set; }
        [XmlElement("chart")]
        public CT_Chart chart { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
        [XmlElement("txPr")]
        public CT_TextBody txPr { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlElement("userShapes")]
        public CT_RelId userShapes { get; set; }
    }
}
