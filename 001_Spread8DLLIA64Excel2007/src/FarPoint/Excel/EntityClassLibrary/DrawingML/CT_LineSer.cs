/*
 * Describes one series of a line chart: index and order, name, formatting, marker, per-point
 * overrides, data labels, category and value data, and smoothing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_LineSer
    {
        [XmlElement("idx")]
        public CT_UnsignedInt idx { get; set; }
        [XmlElement("order")]
        public CT_UnsignedInt order { get; set; }
        [XmlElement("tx")]
        public CT_SerTx tx { get; set; }
        [XmlElement("spPr")]
        public CT_ShapeProperties spPr { get; set; }
        [XmlElement("marker")]
        public CT_Marker marker { get; set; }
        /// <summary>
        /// Each CT_DPt entry overrides the formatting of the data point that its own idx selects.
        /// Points that are not listed keep the series formatting.
        /// </summary>
        [XmlElement("dPt")]
        public CT_DPt[] dPt { get; set; }
        [XmlElement("dLbls")]
        public CT_DLbls dLbls { get; set; }
        /// <summary>
        /// Children that are not mapped to any member are collected here on reading, so unknown
        /// extensions are preserved when the series is written back.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlElement("cat")]
        public CT_AxDataSource cat { get; set; }
        /// <summary>
        /// The value data uses the element name val and holds the numbers that are plotted, paired
        /// with the category data in cat.
        /// </summary>
        [XmlElement("val")]
        public CT_NumDataSource val { get; set; }
        [XmlElement("smooth")]
        public CT_Boolean smooth { get; set; }
    }
}
