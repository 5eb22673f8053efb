/*
 * Describes a graphic frame placed on a worksheet drawing: non-visual properties, a transform, the
 * graphic and an optional macro attribute.
 */
using System;
using System.Xml.Serialization;

namespace FarPoint.Excel.EntityClassLibrary.DrawingML
{
    [Serializable, CLSCompliant(false), XmlType(Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
    public class CT_GraphicalObjectFrame
    {
        [XmlElement("nvGraphicFramePr")]
        public CT_GraphicalObjectFrameNonVisual nvGraphicFramePr { get; set; }
        [XmlElement("xfrm")]
        public CT_Transform2D xfrm { get; set; }
        /// <summary>
        /// The graphic element is taken from the DrawingML main namespace, while the rest of this
        /// type sits in spreadsheetDrawing. It shares CT_GraphicalObject with the chart-drawing
        /// frame.
        /// </summary>
        [XmlElement("graphic", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
        public CT_GraphicalObject graphic { get; set; }
        [XmlAttribute("macro")]
        public string macro { get; set; }
    }
}
