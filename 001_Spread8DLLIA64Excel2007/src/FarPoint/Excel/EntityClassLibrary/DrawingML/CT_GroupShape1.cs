/*
 * Models a group of shapes in a worksheet drawing. It mirrors the chart-drawing group type but
 * uses the spreadsheetDrawing shape, frame, connector and picture types.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    /// <summary>
    /// TypeName reuses the schema name CT_GroupShape under the spreadsheetDrawing namespace, which
    /// keeps it apart from the chart-drawing class that has the same schema name.
    /// </summary>
    [Serializable, CLSCompliant(false), XmlType(TypeName="CT_GroupShape", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_GroupShape1
    {
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
        [XmlElement("sp", typeof(CT_Shape1))]
        [XmlElement("grpSp", typeof(CT_GroupShape1))]
        [XmlElement("graphicFrame", typeof(CT_GraphicalObjectFrame))]
        [XmlElement("cxnSp", typeof(CT_Connector1))]
        [XmlElement("pic", typeof(CT_Picture1))]
        public object[] Items { get; set; }
    }
}
