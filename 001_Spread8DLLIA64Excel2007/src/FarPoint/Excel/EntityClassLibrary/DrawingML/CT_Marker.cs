/*
 * Describes a chart series marker by symbol, size and shape properties. Each is omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Marker
    {
        [XmlElement("symbol")]
        public CT_MarkerStyle symbol { get; set; }
        [XmlElement("size")]
        public CT_MarkerSize size { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
    }
}
