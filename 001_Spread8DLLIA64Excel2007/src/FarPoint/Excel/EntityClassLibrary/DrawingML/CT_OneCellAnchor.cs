/*
 * Anchors one drawing object at a starting cell marker with a fixed extent, plus client data.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_OneCellAnchor
    {
        [XmlElement("from")]
        public CT_Marker1 @from { get; set; }
        [XmlElement("ext")]
        public CT_PositiveSize2D ext { get; set; }
        /// <summary>
        /// Holds one of five object kinds; its runtime type picks the element name on write, e.g. a
        /// CT_Picture1 is written as pic.
        /// </summary>
        [XmlElement("sp", typeof(CT_Shape1))]
        [XmlElement("grpSp", typeof(CT_GroupShape1))]
        [XmlElement("graphicFrame", typeof(CT_GraphicalObjectFrame))]
        [XmlElement("cxnSp", typeof(CT_Connector1))]
        [XmlElement("pic", typeof(CT_Picture1))]
        public object Item { get; set; }
        [XmlElement("clientData")]
        public CT_AnchorClientData clientData { get; set; }
    }
}
