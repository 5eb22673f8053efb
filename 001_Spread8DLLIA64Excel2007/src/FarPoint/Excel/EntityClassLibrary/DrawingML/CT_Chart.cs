/*
 * Maps the chart element: title, 3-D view, floor and walls, plot area, legend, and how hidden and
 * blank data are shown. Elements are written in declaration order and null members are skipped.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chart")]
    public class CT_Chart
    {
        [XmlElement("title")]
        public CT_Title title { get; set; }
        [XmlElement("autoTitleDeleted")]
        public CT_Boolean autoTitleDeleted { get; set; }
        [XmlElement("view3D")]
        public CT_View3D view3D { get; set; }
        [XmlElement("floor")]
        public CT_Surface floor { get; set; }
        [XmlElement("sideWall")]
        public CT_Surface sideWall { get; set; }
        [XmlElement("backWall")]
        public CT_Surface backWall { get; set; }
        [XmlElement("plotArea")]
        public CT_PlotArea plotArea { get; set; }
        [XmlElement("legend")]
        public CT_Legend legend { get; set; }
        [XmlElement("plotVisOnly")]
        public CT_Boolean plotVisOnly { get; set; }
        [XmlElement("dispBlanksAs")]
        public CT_DispBlanksAs dispBlanksAs { get; set; }
    }
}
