/*
 * Holds the non-visual drawing properties of a worksheet graphic frame and keeps any other
 * children as raw XML nodes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_GraphicalObjectFrameNonVisual
    {
        [XmlElement("cNvPr")]
        public CT_NonVisualDrawingProps cNvPr { get; set; }
        [XmlAnyElement]
        public XmlElement[] any { get; set; }
    }
}
