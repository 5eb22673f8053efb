/*
 * Holds one chartDrawing absolute-size anchor for XmlSerializer: a from marker, an ext size, and
 * one drawing object in Item. Item is a choice whose runtime type picks the element written, so a
 * CT_Picture2 becomes pic, and a type outside the five listed fails to serialize.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")]
    public class CT_AbsSizeAnchor
    {
        [XmlElement("from")]
        public CT_Marker2 @from { get; set; }
        [XmlElement("ext")]
        public CT_PositiveSize2D ext { get; set; }
        [XmlElement("sp", typeof(CT_Shape2))]
        [XmlElement("grpSp", typeof(CT_GroupShape))]
        [XmlElement("graphicFrame", typeof(CT_GraphicFrame))]
        [XmlElement("cxnSp", typeof(CT_Connector2))]
        [XmlElement("pic", typeof(CT_Picture2))]
        public object Item { get; set; }
    }
}
